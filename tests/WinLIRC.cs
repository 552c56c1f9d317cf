// A loopback TcpListener standing in for the WinLIRC server, and the plug-in's settings file beside the test exe.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using MediaPortal.GUI.Library;
using WINLIRC_PLUGIN;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WinLIRC_Plugin.Tests
{
  /// <summary>
  /// Tests run one at a time because the plug-in's state is static and they all share one settings
  /// file.
  /// </summary>
  class WinLIRC : IDisposable
  {
    public static readonly string Folder = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "plugins", "process");
    /// <summary>
    /// Port 0 lets the system pick a free port, and Save writes it as PORT.
    /// </summary>
    public readonly TcpListener Listener = new TcpListener(IPAddress.Loopback, 0);
    readonly BlockingCollection<string> actions = new BlockingCollection<string>();
    TcpClient client;

    public WinLIRC()
    {
      NewProcess();
      Listener.Start();
      GUIGraphicsContext.OnNewAction += Received;
    }

    public int Port { get { return ((IPEndPoint)Listener.LocalEndpoint).Port; } }

    // What a new MediaPortal process starts with: the plug-in keeps all its state in static fields.
    public static void NewProcess()
    {
      Connection.configmode = false;
      Array.Clear(Connection.IRassign, 0, Connection.IRassign.Length);
      Array.Clear(Connection.MPassign, 0, Connection.MPassign.Length);
      Logging.enabled = false;
      Logging.Logpath = "";
      // These fields are private, so they are set by reflection. A leftover LastIR would make a
      // test's first press count as a repeat of the previous test's last.
      typeof(Connection).GetField("LastIR", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, "");
      typeof(Connection).GetField("lasttick", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 0L);
    }

    public void Save(string log, int repdelay, string only1st, params string[] cmds)
    {
      Directory.CreateDirectory(Folder);
      StringBuilder xml = new StringBuilder("<WINLIRC_PLUGIN_SETTINGS>\n");
      foreach (string cmd in cmds)
        xml.Append("  <CMD>" + cmd + "</CMD>\n");
      xml.Append("  <Setup>LOG|" + log + "</Setup>\n  <Setup>IP|127.0.0.1</Setup>\n  <Setup>PORT|" + Port + "</Setup>\n");
      xml.Append("  <Setup>REPDELAY|" + repdelay + "</Setup>\n  <Setup>ONLY1ST|" + only1st + "</Setup>\n</WINLIRC_PLUGIN_SETTINGS>\n");
      File.WriteAllText(Path.Combine(Folder, "WinLIRC_Plugin.xml"), xml.ToString());
    }

    public void Accept()
    {
      Task<TcpClient> accepted = Listener.AcceptTcpClientAsync();
      // Longer than connect's 5 s wait, so a slow connect is still accepted.
      Assert.True(accepted.Wait(6000), "the plug-in did not connect");
      client = accepted.Result;
      // Sends each line at once instead of combining it with the next.
      client.NoDelay = true;
    }

    // One IR event as WinLIRC sends it.
    public void Send(string button, string repeat = "00")
    {
      SendLine("0000000000eab154 " + repeat + " " + button + " myremote");
    }

    // One line from the server, then a pause so that each line arrives on its own.
    public void SendLine(string text)
    {
      byte[] line = Encoding.ASCII.GetBytes(text + "\n");
      client.GetStream().Write(line, 0, line.Length);
      // The plug-in parses each read as one event, so lines must not arrive together.
      Thread.Sleep(100);
    }

    void Received(MediaPortal.GUI.Library.Action action)
    {
      actions.Add(action.Type.ToString());
    }

    // The next action the plug-in handed to MediaPortal, or null when none comes in time.
    public string NextAction(int milliseconds = 2000)
    {
      string action;
      return actions.TryTake(out action, milliseconds) ? action : null;
    }

    // Waits up to two seconds for what the plug-in does on the socket's thread, running the window's messages meanwhile.
    public static bool Until(Func<bool> done)
    {
      for (int i = 0; i < 20 && !done(); i++)
      {
        // Lets wnd.Invoke calls from the socket thread run on this thread.
        Application.DoEvents();
        Thread.Sleep(100);
      }
      return done();
    }

    // True when the plug-in has closed its connection.
    public bool Closed()
    {
      // Read returns 0 once the plug-in closes. The timeout makes it throw after 2 s instead of
      // hanging.
      client.ReceiveTimeout = 2000;
      return client.GetStream().Read(new byte[1], 0, 1) == 0;
    }

    public void Dispose()
    {
      // The event is static, so without this a finished test's handler would keep collecting
      // actions.
      GUIGraphicsContext.OnNewAction -= Received;
      if (client != null)
        client.Close();
      Listener.Stop();
    }
  }
}
