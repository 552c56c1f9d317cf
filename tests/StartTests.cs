/*
 * Checks that a started plug-in raises actions only for mapped buttons whose action names exist.
 */
using MediaPortal.GUI.Library;
using WINLIRC_PLUGIN;
using Xunit;

namespace WinLIRC_Plugin.Tests
{
  public class StartTests
  {
    [Fact]
    public void StartSendsTheMappedActionOfEachButton()
    {
      using (WinLIRC winlirc = new WinLIRC())
      {
        // KEY_RED maps to ACTION_RED, which is not an ActionType name, and KEY_MENU has no
        // mapping, so neither gives an action, and neither does SIGHUP.
        winlirc.Save("False", 200, "False", "KEY_UP|ACTION_MOVE_UP", "KEY_OK|ACTION_SELECT_ITEM", "KEY_RED|ACTION_RED");
        IPlugin plugin = new Plugin();
        plugin.Start();
        winlirc.Accept();

        winlirc.Send("KEY_MENU");
        winlirc.Send("KEY_RED");
        winlirc.SendLine("SIGHUP");
        winlirc.Send("KEY_UP");
        winlirc.Send("KEY_OK");

        Assert.Equal("ACTION_MOVE_UP", winlirc.NextAction());
        Assert.Equal("ACTION_SELECT_ITEM", winlirc.NextAction());
        Assert.Null(winlirc.NextAction(300));
        plugin.Stop();
      }
    }
  }
}
