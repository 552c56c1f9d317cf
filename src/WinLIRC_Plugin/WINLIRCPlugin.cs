using System;
using MediaPortal.GUI.Library;
using MediaPortal.Configuration;
using System.Windows.Forms;

namespace WINLIRC_PLUGIN
{
  public class Plugin : GUIWindow, ISetupForm, IPlugin
  {
    public Plugin()
    {
    }

    #region IPlugin Members

    /// <summary>
    /// Connects synchronously. It returns only after connecting, or after up to 5 s when the server
    /// does not answer.
    /// </summary>
    public void Start()
    {
      Connection.connect();

      return;
    }

    public void Stop()
    {
        Logging.Log("STOP");
        Connection.Disconnect();
      
        return;
    }

        #region ISetupForm Members

        // Returns the name of the plugin which is shown in the plugin menu
        public string PluginName()
        {
            return "WinLIRC Receiver";
        }
 
        // Returns the description of the plugin is shown in the plugin menu
        public string Description()
        {
            return "V1.0.3 - Receives commands from WinLIRC and maps it to MP commands.\nWinLIRC-Server must be started before MP is started.\nBasing on code of Alex Sample"; 
        }
 
        // Returns the author of the plugin which is shown in the plugin menu
        public string Author()
        {
            return "Plugin by J.D. based on Alex Sample";
        }

        /// <summary>
        /// wnd and configmode are set before connect because LoadMPCommands fills wnd's list in
        /// config mode and received events are learned into it. Nothing here sets configmode back.
        /// </summary>
        public void ShowPlugin()
        {
            Logging.Log("Plugin configuration window started");
            Settings wnd      = new Settings();
            Connection.wnd = wnd;
            Connection.configmode = true;
            Connection.connect();
            wnd.Show();

        }

        // Indicates whether plugin can be enabled/disabled
        public bool CanEnable()
        {
            return true;
        }
 
         // Get windowid
         public int GetWindowId()
        {
            return 5678;

        }

        // Returns if the plugin should be enabled by default 
        public bool DefaultEnabled()
        {
            return true;
        }

        // Indicates if plugin has a setup dialog
        public bool HasSetup()
        {
            return true;
        }
      

        /// <summary>
        /// Same id as GetWindowId; the setter ignores its value.
        /// </summary>
        public override int GetID
        {
            get { return 5678; }
            set { }
        }

        // Returns home screen info for this plugin
        public bool GetHome(out string strButtonText, out string strButtonImage,
                            out string strButtonImageFocus, out string strPictureImage)
        {
            // No home-screen button. The out parameters must be assigned even when false is
            // returned.
            strButtonText = String.Empty;
            strButtonImage = String.Empty;
            strButtonImageFocus = String.Empty;
            strPictureImage = String.Empty;
            return false;
        }
        #endregion

    #endregion

  }

}
