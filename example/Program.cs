// Does MediaPortal's part for the plug-in: lists it, starts and stops it, or opens its settings window.
using System;
using System.IO;
using System.Windows.Forms;
using MediaPortal.GUI.Library;

namespace Example
{
  static class Program
  {
    [STAThread]
    static void Main(string[] args)
    {
      // One Plugin object is used through both host interfaces: ISetupForm for the listing and the
      // settings window, and IPlugin for starting and stopping.
      WINLIRC_PLUGIN.Plugin plugin = new WINLIRC_PLUGIN.Plugin();
      ISetupForm setup = plugin;
      IPlugin process = plugin;
      Console.WriteLine(setup.PluginName() + " - " + setup.Author());
      Console.WriteLine(setup.Description());
      // The tests read the settings file WinLIRC_Plugin.xml and the WinLIRC_Plugin_*.txt logs from
      // this plugins/process folder beside the exe, so it is created before anything runs.
      Directory.CreateDirectory(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "plugins", "process"));

      if (args.Length > 0 && args[0] == "setup")
      {
        setup.ShowPlugin();
        // Runs a message loop until the first open form closes, taking that form to be the
        // settings window ShowPlugin just opened.
        Application.Run(Application.OpenForms[0]);
        return;
      }

      // Prints each action the running plug-in raises, as the host would receive it.
      GUIGraphicsContext.OnNewAction += action => Console.WriteLine("Action: " + action.Type);
      process.Start();
      Console.WriteLine("Started. Press Enter to stop.");
      Console.ReadLine();
      process.Stop();
    }
  }
}
