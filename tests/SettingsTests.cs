/*
 * Tests the settings window that ShowPlugin opens, which connects to the server just as Start
 * does. The tests reach into the window's public controls, such as IRlist, repdelay, IR1stEvent
 * and lastir, and they click buttons by control name. Each IRlist row holds an action name as its
 * text and the IR button in SubItems[1]. Every test ends by clicking Closeconfig, which
 * disconnects and disposes the window.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using MediaPortal.GUI.Library;
using WINLIRC_PLUGIN;
using Xunit;

namespace WinLIRC_Plugin.Tests
{
  public class SettingsTests
  {
    /// <summary>
    /// Accept follows ShowPlugin because the window connects when it opens; the newest open form is
    /// taken to be that window.
    /// </summary>
    static Settings Open(WinLIRC winlirc)
    {
      ISetupForm plugin = new Plugin();
      plugin.ShowPlugin();
      winlirc.Accept();
      return (Settings)Application.OpenForms[Application.OpenForms.Count - 1];
    }

    /// <summary>
    /// Controls[name] searches only the form's direct children, and a name it does not find gives
    /// null here, so the cast then fails.
    /// </summary>
    static void Click(Settings form, string button)
    {
      ((Button)form.Controls[button]).PerformClick();
    }

    static ListViewItem Row(Settings form, string action)
    {
      // Single throws unless exactly one row has this action name, so a missing or duplicated row
      // fails the test.
      return form.IRlist.Items.Cast<ListViewItem>().Single(item => item.Text == action);
    }

    [Fact]
    public void OpenShowsEveryActionAndTheSavedSettings()
    {
      using (WinLIRC winlirc = new WinLIRC())
      {
        winlirc.Save("True", 300, "True", "KEY_UP|ACTION_MOVE_UP", "KEY_OK|ACTION_SELECT_ITEM");
        Settings form = Open(winlirc);

        // Every ActionType name must appear as a row, whatever the order.
        Assert.Equal(Enum.GetNames(typeof(MediaPortal.GUI.Library.Action.ActionType)).OrderBy(name => name),
                     form.IRlist.Items.Cast<ListViewItem>().Select(item => item.Text).OrderBy(name => name));
        Assert.Equal("127.0.0.1", form.IPbox.Text);
        Assert.Equal(winlirc.Port.ToString(), form.portbox.Text);
        Assert.Equal(300, form.repdelay.Value);
        Assert.True(form.EnLog.Checked);
        Assert.True(form.IR1stEvent.Checked);
        Assert.Equal("KEY_UP", Row(form, "ACTION_MOVE_UP").SubItems[1].Text);
        Assert.Equal("KEY_OK", Row(form, "ACTION_SELECT_ITEM").SubItems[1].Text);
        // An action with no mapping shows an empty IR cell, not a missing one.
        Assert.Equal("", Row(form, "ACTION_MOVE_DOWN").SubItems[1].Text);
        Click(form, "Closeconfig");
      }
    }

    [Fact]
    public void LearnWritesTheFirstEventOfAButtonIntoTheSelectedRow()
    {
      using (WinLIRC winlirc = new WinLIRC())
      {
        winlirc.Save("False", 200, "False");
        // With this set, touching a control from another thread throws, so learning passes only if
        // updates from the socket's thread reach the window through its own thread.
        Control.CheckForIllegalCrossThreadCalls = true; // as on Windows under a debugger
        Settings form = Open(winlirc);
        // Learn mode disables Save until Learn is clicked again.
        Click(form, "Button_Learn");
        Assert.False(form.Controls["Btn_Save"].Enabled);

        Row(form, "ACTION_PLAY").Selected = true;
        // SIGHUP is not an event line, so it must not be learned into the selected row.
        winlirc.SendLine("SIGHUP");
        winlirc.Send("KEY_PLAY");
        // Until pumps window messages, so updates the socket thread posted to the window get to
        // run.
        Assert.True(WinLIRC.Until(() => form.lastir.Text == "KEY_PLAY"));
        Assert.Equal("KEY_PLAY", Row(form, "ACTION_PLAY").SubItems[1].Text);

        // A repeat is not learned, and after the row is deselected a fresh KEY_STOP shows in
        // lastir but is written into no row.
        winlirc.Send("KEY_STOP", "01");
        Row(form, "ACTION_PLAY").Selected = false;
        winlirc.Send("KEY_STOP");
        Assert.True(WinLIRC.Until(() => form.lastir.Text == "KEY_STOP"));
        Assert.Equal("KEY_PLAY", Row(form, "ACTION_PLAY").SubItems[1].Text);
        Assert.DoesNotContain(form.IRlist.Items.Cast<ListViewItem>(), item => item.SubItems[1].Text == "KEY_STOP");

        Click(form, "Button_Learn");
        Assert.True(form.Controls["Btn_Save"].Enabled);
        Click(form, "Closeconfig");
      }
    }

    [Fact]
    public void DeleteClearsTheIRCommandOfTheSelectedRowOnly()
    {
      using (WinLIRC winlirc = new WinLIRC())
      {
        winlirc.Save("False", 200, "False", "KEY_UP|ACTION_MOVE_UP", "KEY_OK|ACTION_SELECT_ITEM");
        Settings form = Open(winlirc);

        Click(form, "delmpir");
        Assert.Equal("KEY_UP", Row(form, "ACTION_MOVE_UP").SubItems[1].Text);

        Row(form, "ACTION_MOVE_UP").Selected = true;
        Click(form, "delmpir");
        Assert.Equal("", Row(form, "ACTION_MOVE_UP").SubItems[1].Text);
        Assert.Equal("KEY_OK", Row(form, "ACTION_SELECT_ITEM").SubItems[1].Text);
        Click(form, "Closeconfig");
      }
    }

    [Fact]
    public void SaveWritesTheSettingsThatTheNextStartUses()
    {
      using (WinLIRC winlirc = new WinLIRC())
      {
        winlirc.Save("False", 200, "False");
        Settings form = Open(winlirc);
        // The IR cell is edited directly, and Save writes only rows that have a button, as
        // button|action.
        Row(form, "ACTION_PAUSE").SubItems[1].Text = "KEY_PAUSE";
        form.repdelay.Value = 100;
        form.IR1stEvent.Checked = true;
        Click(form, "Btn_Save");
        Click(form, "Closeconfig");

        XElement saved = XElement.Load(Path.Combine(WinLIRC.Folder, "WinLIRC_Plugin.xml"));
        Assert.Equal(new[] { "KEY_PAUSE|ACTION_PAUSE" }, saved.Elements("CMD").Select(cmd => cmd.Value));
        // Setup entries are written in a fixed order: LOG, IP, PORT, REPDELAY, ONLY1ST.
        Assert.Equal(new[] { "LOG|False", "IP|127.0.0.1", "PORT|" + winlirc.Port, "REPDELAY|100", "ONLY1ST|True" },
                     saved.Elements("Setup").Select(setup => setup.Value));

        // NewProcess clears the static mapping tables, so the later KEY_PAUSE action can only come
        // from the file that Save wrote.
        WinLIRC.NewProcess();
        IPlugin plugin = new Plugin();
        plugin.Start();
        winlirc.Accept();
        winlirc.Send("KEY_PAUSE");
        Assert.Equal("ACTION_PAUSE", winlirc.NextAction());
        plugin.Stop();
      }
    }

    [Fact]
    public void CloseDisconnectsAndClosesTheWindow()
    {
      using (WinLIRC winlirc = new WinLIRC())
      {
        winlirc.Save("False", 200, "False");
        Settings form = Open(winlirc);
        Click(form, "Closeconfig");
        Assert.True(winlirc.Closed());
        Assert.True(form.IsDisposed);
      }
    }
  }
}
