/*
 * Configuration form whose learn flag tells Connection.ReceiveCallback to write received IR names
 * into the selected row. Saving is disabled while learning is on; showing the form loads settings
 * from the XML file, and closing it disconnects.
 */
using System;
using System.Windows.Forms;

namespace WINLIRC_PLUGIN
{
    public partial class Settings : System.Windows.Forms.Form
    {
      public bool learn = false;

      public Settings()
      {
        InitializeComponent();
      }

      /// <summary>
      /// Toggles learning; Save is re-enabled only after learning is switched off.
      /// </summary>
      private void Button_Learn_Click(object sender, System.EventArgs e)
      {
       
        if (learn == true)
        {
          Btn_Save.Enabled = true;
          learn = false;
          Button_Learn.Text = "Learn (off)";
          return;
        }
        else
        {
          Btn_Save.Enabled = false;
          learn = true;
          Button_Learn.Text = "Learn (on)";
        }
      }

      private void Btn_Save_Click(object sender, System.EventArgs e)
      {
        Connection.SaveToXML();
      }

      private void Closeconfig_Click(object sender, System.EventArgs e)
      {
        Connection.Disconnect();
        Close();
      }

      private void Settings_Shown(object sender, EventArgs e)
      {
        Connection.LoadSettingsFromXML();
      }

      private void delmpir_Click(object sender, EventArgs e)
      {
        if (IRlist.SelectedItems.Count > 0)
        {
          ListViewItem item = IRlist.SelectedItems[0];
          if (item != null)
          {
            // An emptied IR column leaves the row out of the next SaveToXML.
            item.SubItems[1].Text = "";
          }

        }
      }
    }
}
