/*
 * Tests how the running plug-in turns WinLIRC event lines into MediaPortal actions. Each test
 * writes a settings file, starts a Plugin, and lets the loopback server accept the plug-in's
 * connection. It then sends event lines and reads the actions the plug-in raised from a queue that
 * OnNewAction fills. Save takes the log flag, the repeat delay in milliseconds, the
 * only-first-event flag, and then button|action mappings.
 */
using System;
using System.IO;
using System.Threading;
using MediaPortal.GUI.Library;
using WINLIRC_PLUGIN;
using Xunit;

namespace WinLIRC_Plugin.Tests
{
  public class ReceivingTests
  {
    /// <summary>
    /// Accept must come after Start, because Start opens the connection that Accept waits up to six
    /// seconds for.
    /// </summary>
    static IPlugin Start(WinLIRC winlirc)
    {
      IPlugin plugin = new Plugin();
      plugin.Start();
      winlirc.Accept();
      return plugin;
    }

    [Fact]
    public void RepeatDelayIgnoresRepeatsWithinTheDelayOnly()
    {
      using (WinLIRC winlirc = new WinLIRC())
      {
        winlirc.Save("False", 200, "False", "KEY_UP|ACTION_MOVE_UP", "KEY_DOWN|ACTION_MOVE_DOWN");
        IPlugin plugin = Start(winlirc);

        winlirc.Send("KEY_UP");
        // SendLine pauses 100 ms after each line, so this repeat comes about 100 ms after the
        // press, inside the 200 ms delay, and is dropped.
        winlirc.Send("KEY_UP", "01");
        Thread.Sleep(200);
        // This repeat comes about 400 ms after the press and 300 ms after repeat 01, past the 200
        // ms delay, so it gives the second ACTION_MOVE_UP.
        winlirc.Send("KEY_UP", "02");
        // A repeat count of 00 marks a new press, so KEY_DOWN maps whatever the delay is.
        winlirc.Send("KEY_DOWN");

        Assert.Equal("ACTION_MOVE_UP", winlirc.NextAction());
        Assert.Equal("ACTION_MOVE_UP", winlirc.NextAction());
        Assert.Equal("ACTION_MOVE_DOWN", winlirc.NextAction());
        // An empty 300 ms wait shows that no further action follows.
        Assert.Null(winlirc.NextAction(300));
        plugin.Stop();
      }
    }

    [Fact]
    public void OnlyFirstIREventIgnoresEveryRepeat()
    {
      using (WinLIRC winlirc = new WinLIRC())
      {
        // With a delay of 0 and only-first on, repeats 01 and 02 are dropped however far apart
        // they come, and only the two 00 presses pass.
        winlirc.Save("False", 0, "True", "KEY_UP|ACTION_MOVE_UP");
        IPlugin plugin = Start(winlirc);

        winlirc.Send("KEY_UP");
        winlirc.Send("KEY_UP", "01");
        winlirc.Send("KEY_UP", "02");
        winlirc.Send("KEY_UP");

        Assert.Equal("ACTION_MOVE_UP", winlirc.NextAction());
        Assert.Equal("ACTION_MOVE_UP", winlirc.NextAction());
        Assert.Null(winlirc.NextAction(300));
        plugin.Stop();
      }
    }

    [Fact]
    public void StopDisconnects()
    {
      using (WinLIRC winlirc = new WinLIRC())
      {
        winlirc.Save("False", 200, "False");
        Start(winlirc).Stop();
        // Closed waits up to two seconds for the stream to read 0 bytes, which is the end of the
        // connection.
        Assert.True(winlirc.Closed());
      }
    }

    [Fact]
    public void StartWritesTheLogOnlyWhenItIsEnabled()
    {
      using (WinLIRC winlirc = new WinLIRC())
      {
        winlirc.Save("True", 200, "False");
        // Old logs are deleted first so that Assert.Single sees only the log this start writes.
        foreach (string old in Directory.GetFiles(WinLIRC.Folder, "WinLIRC_Plugin_*.txt"))
          File.Delete(old);
        Start(winlirc).Stop();
        string[] logs = Directory.GetFiles(WinLIRC.Folder, "WinLIRC_Plugin_" + DateTime.Now.Year + "-" + DateTime.Now.Month + "-" + DateTime.Now.Day + "_*.txt");
        Assert.Contains("Setup PORT " + winlirc.Port, File.ReadAllText(Assert.Single(logs)));

        File.Delete(logs[0]);
        // NewProcess resets Logging.enabled and the other static fields, so the second start must
        // take logging off from the file and not keep the earlier true.
        WinLIRC.NewProcess();
        winlirc.Save("False", 200, "False");
        Start(winlirc).Stop();
        Assert.Empty(Directory.GetFiles(WinLIRC.Folder, "WinLIRC_Plugin_*.txt"));
      }
    }

    [Fact]
    public void StartWithoutServerReturnsAndSendsNothing()
    {
      using (WinLIRC winlirc = new WinLIRC())
      {
        winlirc.Save("False", 200, "False", "KEY_UP|ACTION_MOVE_UP");
        // With the listener stopped the connection is refused, and Start must still return and
        // raise no action.
        winlirc.Listener.Stop();
        new Plugin().Start();
        Assert.Null(winlirc.NextAction(300));
      }
    }
  }
}
