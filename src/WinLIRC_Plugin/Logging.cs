/*
 * Appends timestamped lines to a text file in the plugin folder when enabled is true. Each call
 * opens the file in append mode, which creates it if missing, writes one line and closes it again.
 * Every exception is swallowed, so logging never throws to its callers.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MediaPortal.GUI.Library;

namespace WINLIRC_PLUGIN
{
  public class Logging
  {

    public static bool enabled = false;
    public static string Logpath = "";

    public static void Log(string text)
    {
      try
      {
        if (enabled)
        {

          // The path is chosen once, from the time of the first logged line, so one run writes to
          // a single file.
          if (Logpath == "")
          {
            Logpath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Application.ExecutablePath), "plugins", "process", "WinLIRC_Plugin_" +DateTime.Now.Date.Year + "-" + DateTime.Now.Date.Month + "-" + DateTime.Now.Date.Day +"_"+ DateTime.Now.Hour + "-" + DateTime.Now.Minute + ".txt");
          }

          System.IO.FileStream fs = new System.IO.FileStream(Logpath,
              System.IO.FileMode.Append, System.IO.FileAccess.Write);
          System.IO.StreamWriter m_streamWriter = new System.IO.StreamWriter(fs);

          m_streamWriter.WriteLine("" + System.DateTime.Now.Date.Day + "." + System.DateTime.Now.Date.Month + "." + System.DateTime.Now.Date.Year + "  " + System.DateTime.Now.Hour + ":" + System.DateTime.Now.Minute + ":" + System.DateTime.Now.Second + " - " + text);
          m_streamWriter.Close();

        }
      }
      catch
      {
      }

    }


  }
}
