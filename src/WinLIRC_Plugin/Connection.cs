/*
 * Connects over TCP to a WinLIRC server at a configurable IP and port, reads its text lines
 * asynchronously, and turns the button name in each line into a MediaPortal action using
 * IR-to-action pairs read from the plugin's XML file. connect loads the action enum and the XML
 * setup, opens the socket and starts a receive chain in which each ReceiveCallback handles one
 * buffer and then re-arms itself. In config mode the same callback instead writes the received
 * button name into the selected row of the Settings window, and SaveToXML and LoadSettingsFromXML
 * move settings between that window and the file. All state is static and shared, so wnd and
 * configmode must be set before connect is called.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Xml;
using System.IO;
using System.Windows.Forms;
using System.Text;
using System.Timers;
using MediaPortal.GUI.Library;
using MediaPortal.Configuration;
using Action = MediaPortal.GUI.Library.Action;

namespace WINLIRC_PLUGIN
{

  /// <summary>
  /// Per-read state passed through BeginReceive; ReceiveCallback clears sb before each chunk, so it
  /// only ever holds the latest chunk, never a whole message.
  /// </summary>
  class StateObject
  {
    // Client socket.
    public Socket workSocket = null;
    // Size of receive buffer.
    public const int BufferSize = 256;
    // Receive buffer.
    public byte[] buffer = new byte[BufferSize];
    // Received data string.
    public StringBuilder sb = new StringBuilder();
  }



    internal class Connection
    {
      /// <summary>
      /// Config window that ReceiveCallback, LoadMPCommands, SaveToXML and LoadSettingsFromXML
      /// write to; when configmode is true it must be assigned before connect, or those calls fail
      /// on null.
      /// </summary>
      public static Settings wnd;
      public static bool configmode = false;
      /// <summary>
      /// When true, only lines whose second field is "00" yield a command; it is passed to
      /// GetCommandName as risingedge.
      /// </summary>
      public static bool only1stIR = false;


      private static int port = 8765;
      private static string IP = "127.0.0.1";
      private static Socket mClient = null;

      /// <summary>
      /// Minimum gap in milliseconds between two passes of the same repeated command, compared
      /// against Environment.TickCount differences.
      /// </summary>
      private static long repeatdelay = 200;
      private static long currenttick = 0;
      private static long lasttick = 0;
      /// <summary>
      /// Last parsed command and the tick of its last accepted pass, used only for repeat
      /// suppression in normal mode.
      /// </summary>
      private static string LastIR = "";

      /// <summary>
      /// Each step has its own try, so a failed Shutdown (for example on a socket that never
      /// connected, or on a null mClient) still reaches Close and the reset to null.
      /// </summary>
      public static void Disconnect()
      {
       
        try
        {
          Logging.Log("Shutdown Socket: #0301");
          mClient.Shutdown(SocketShutdown.Both);
        }
        catch (Exception)
        {
          Logging.Log("EXCEPTION: Shutdown Socket: #0311");
        }

        try
        {
          Logging.Log("Close Socket: #0302");
          mClient.Close();
        }
        catch (Exception)
        {
          Logging.Log("EXCEPTION: Close Socket: #0312");
        }

        mClient = null;

      }

      // ManualResetEvent instances signal completion.
      private static ManualResetEvent connectDone = new ManualResetEvent(false);
      private static ManualResetEvent sendDone = new ManualResetEvent(false);
      private static ManualResetEvent receiveDone = new ManualResetEvent(false);

      // The response from the remote device.
      private static String response = String.Empty;
      /// <summary>
      /// With XmlResolver set to null, loading does not resolve external resources referenced by
      /// the file.
      /// </summary>
      public static XmlDocument doc = new XmlDocument() { XmlResolver = null };
      /// <summary>
      /// Parallel arrays: slot i of IRassign holds an IR button name and the same slot of MPassign
      /// the ActionType name it maps to; slots follow the position of the CMD element, so a file
      /// with more than 250 CMD entries throws while loading.
      /// </summary>
      public static String[] MPassign = new String[250];
      public static String[] IRassign = new String[250];
      public static Array MPcommands;

      /// <summary>
      /// Reads every Setup element as "KEY|value" and, outside config mode, every CMD element as
      /// "IR|action"; conversion errors propagate to the caller, which in connect means its catch
      /// block.
      /// </summary>
      public static void LoadSetup()
      {
        if (System.IO.File.Exists(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "plugins", "process", "WinLIRC_Plugin.xml")))
        {
          doc.Load(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "plugins", "process", "WinLIRC_Plugin.xml"));

          XmlElement root = doc.DocumentElement;
          XmlNodeList Setup = root.GetElementsByTagName("Setup");
          String[] data;
          for (int y = 0; y < Setup.Count; y++)
          {
            // An element without a '|' leaves data with one item, so data[1] throws
            // IndexOutOfRangeException.
            data = Setup[y].InnerText.Split('|');

            if (data[0] == "LOG")
            {
              Logging.enabled = Convert.ToBoolean(data[1]);
            }
            if (data[0] == "IP")
            {
              IP = data[1];
            }
            if (data[0] == "PORT")
            {
              port = Convert.ToInt32(data[1]);
            }

            if (data[0] == "REPDELAY")
            {
              repeatdelay = Convert.ToInt32(data[1]);
            }

            if (data[0] == "ONLY1ST")
            {
              only1stIR = Convert.ToBoolean(data[1]);
            }
            
            Logging.Log("---> Setup " + data[0] + " " + data[1]);

          }

          // In config mode the pairs go into the list view instead, via LoadSettingsFromXML, so
          // the arrays stay empty.
          if (configmode == false)
          {
            XmlNodeList nodes = root.GetElementsByTagName("CMD");
            Logging.Log("Loading MP <-> IR settings from xml: #0214");
            Logging.Log("Commands in XML file: #0215");
            for (int i = 0; i < nodes.Count; i++)
            {
              data = nodes[i].InnerText.Split('|');
              // An entry with either side empty leaves slot i null; because i follows the node
              // index, later entries still land in their own slots.
              if (data[0] != "" & data[1] != "")
              {


                IRassign[i] = data[0];
                MPassign[i] = data[1];


              }
            }
          }
        }
      }

      public static void connect()
      {



        try
        {

          // Cleared first so the catch path and Disconnect never see the socket from an earlier
          // call.
          mClient = null;
          LoadMPCommands();
          LoadSetup();

          IPEndPoint endPoint = new IPEndPoint(IPAddress.Parse(IP), port);
          mClient = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
          // Reset so a Set left over from an earlier connect cannot end the wait below at once.
          connectDone.Reset();
          mClient.BeginConnect(endPoint, new AsyncCallback(ConnectCallback), mClient);
          // The wait ends after 5000 ms even if ConnectCallback never signals, so success is
          // judged only by Connected below.
          connectDone.WaitOne(5000, true);
          if (mClient.Connected == false)
          {
            Logging.Log("Could not connect #0100");
            return;
          }


          // Receive the response from the remote device.
          Receive(mClient);
          Logging.Log("MP is connected to WInLIRC #0101");

        }
        catch 
        {
          // Reached on any exception from loading, IPAddress.Parse of a bad IP or socket creation;
          // only the XML document is reloaded and no receive is started.
          Logging.Log("MP is not connected to WInLIRC");

          try
          {
            doc.Load(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "plugins", "process", "WinLIRC_Plugin.xml"));
          }
          catch
          {
            Logging.Log("Could not load xml file #0102");
          }
        }

      }

      /// <summary>
      /// If EndConnect throws, Set is skipped, so connect waits the full 5 seconds and then finds
      /// Connected false.
      /// </summary>
      private static void ConnectCallback(IAsyncResult ar)
      {
        try
        {
          // Retrieve the socket from the state object.
          Socket client = (Socket)ar.AsyncState;

          // Complete the connection.
          client.EndConnect(ar);
          connectDone.Set();
          // Signal that the connection has been made.
          Logging.Log("Connection established on Port " + port);
        }
        catch 
        {
         
        }
      }

      /// <summary>
      /// Starts only the first read; ReceiveCallback issues each following one, so at most one read
      /// is pending at a time.
      /// </summary>
      private static void Receive(Socket client)
      {
        try
        {
          // Create the state object.
          StateObject state = new StateObject();
          state.workSocket = client;

          // Begin receiving the data from the remote device.
          client.BeginReceive(state.buffer, 0, StateObject.BufferSize, SocketFlags.None,
              new AsyncCallback(ReceiveCallback), state);
        }
        catch (Exception e)
        {
          Logging.Log("EXCEPTION: Receive " + e.Message);
        }

      }

      /// <summary>
      /// Runs on a thread-pool thread, which is why UI changes below go through wnd.Invoke.
      /// </summary>
      private static void ReceiveCallback(IAsyncResult ar)
      {
        try
        {
          // Retrieve the state object and the client socket 
          // from the asynchronous state object.
          StateObject state = (StateObject)ar.AsyncState;
          Socket client = state.workSocket;
          // Returning here skips both EndReceive and the next BeginReceive, which ends the receive
          // chain.
          if (client.Connected == false)
            return;

          // Read data from the remote device.
          int bytesRead = client.EndReceive(ar);

          // Zero bytes means the server closed the connection; the chain is then not re-armed.
          if (bytesRead > 0)
          {
            // Each chunk is parsed on its own, so a line split across two reads is handled as two
            // separate pieces.
            state.sb.Remove(0, state.sb.Length);
            // There might be more data, so store the data received so far.
            state.sb.Append(Encoding.ASCII.GetString(state.buffer, 0, bytesRead));


            Logging.Log("Data: " + state.sb.ToString() + " #0104");
            Logging.Log("Command: " + GetCommandName(state.sb.ToString() + " #0105", false));

            if (configmode)
            {

              // Learning passes true as risingedge, so only first-press lines (second field "00")
              // are learned, and only while the window's learn flag is on.
              if ((GetCommandName(state.sb.ToString(), true) != "null") && wnd.learn == true)
              {
                // Invoke runs the delegate on the window's UI thread and blocks this thread until
                // it finishes.
                wnd.Invoke((MethodInvoker)delegate {
                wnd.lastir.Text = GetCommandName(state.sb.ToString(), true);
                if (wnd.IRlist.SelectedItems.Count > 0)
                {
                  ListViewItem item = wnd.IRlist.SelectedItems[0];
                  if (item != null)
                  {
                    Logging.Log("------------------> Assign new IR command #0135");
                    // SubItems[1] is the "IR Command" column; SaveToXML later writes each
                    // non-empty one as a CMD pair.
                    item.SubItems[1].Text = GetCommandName(state.sb.ToString(), true);
                    
                  }
                }
                });
              }
            }
            else
            {
              String IRCOMMAND = GetCommandName(state.sb.ToString(), only1stIR);
              String ActionToSend = GetCommandFromArray(IRCOMMAND);
              
              // A repeat passes only if more than repeatdelay ms have elapsed since the last
              // accepted pass. Example with repeatdelay 200 and lasttick 1000: at 1150,
              // 1150-1000-200 = -50, so it is dropped and lasttick stays 1000; at 1250 the result
              // is 50, so it passes and lasttick becomes 1250. A held button therefore fires about
              // once per repeatdelay.
              if (LastIR == IRCOMMAND)
              {
                currenttick = Environment.TickCount;

                if (currenttick - lasttick - repeatdelay > 0)
                {
                  Logging.Log("---> Repeatdelay adjust IR OK #0207 " + lasttick + " " + currenttick);
                  lasttick = currenttick;
                }
                else
                {
                  Logging.Log("---> Repeatdelay adjust Ignore IR #0208");
                  ActionToSend = "null";
                }

              }
              else
              {
                // A command that differs from the last one always passes immediately and restarts
                // the timing.
                LastIR = IRCOMMAND;
                lasttick = Environment.TickCount;
              }

                // IsDefined checks the exact, case-sensitive member name, so unmapped commands
                // ("null") and names that are not ActionType members are only logged.
                if (ActionToSend != "null" && System.Enum.IsDefined(typeof(Action.ActionType), ActionToSend))
                {
                  Action action = new Action((Action.ActionType)System.Enum.Parse(typeof(Action.ActionType), ActionToSend), 0, 0);
                  Logging.Log("-----> Send action to MP #0106");

                  GUIGraphicsContext.OnAction(action);
                }

                Logging.Log("Normal mode -> ActionToSend: " + ActionToSend + " #0107");

              
            }

            // Get the rest of the data.
            client.BeginReceive(state.buffer, 0, StateObject.BufferSize, SocketFlags.None,
                new AsyncCallback(ReceiveCallback), state);
          }
          else
          {
            // All the data has arrived; put it in response.
            if (state.sb.Length > 1)
            {
              response = state.sb.ToString();
            }
            // Signal that all bytes have been received.
            receiveDone.Set();
          }

        }
        catch (Exception e)
        {
          Logging.Log("EXCEPTION: ReceiveCallback " + e.Message);
        }
      }

      private static void SendCallback(IAsyncResult ar)
      {
        try
        {
          // Retrieve the socket from the state object.
          Socket client = (Socket)ar.AsyncState;

          // Complete sending the data to the remote device.
          client.EndSend(ar);

          // Signal that all bytes have been sent.
          sendDone.Set();
        }
        catch
        {
        }
      }

      /// <summary>
      /// Splits a server line on single spaces and returns the third field as the button name, or
      /// the string "null" when there are fewer than three fields. With risingedge true, a line
      /// whose second field is not "00" also returns "null"; for example, fields "abc 01 OK x" give
      /// "OK" with risingedge false but "null" with true.
      /// </summary>
      private static String GetCommandName(String Data, bool risingedge)
      {
        String[] elements = Data.Split(' ');
        if (elements.Length < 3)
          return "null";

        if (risingedge == true)
        {
          if (elements[1] == "00"
            )
          {
            return elements[2];
          }
          else
          {
            return "null";
          }
        }
        else
        {
          return elements[2];
        }
      }

      /// <summary>
      /// Fills MPcommands with every ActionType value; in config mode it also adds one list row per
      /// value with an empty IR column for LoadSettingsFromXML to fill.
      /// </summary>
      private static void LoadMPCommands()
      {

        if (configmode == true)
        {
          MPcommands = System.Enum.GetValues(typeof(Action.ActionType));
          Logging.Log("MP commands loaded into mpcommands with " + MPcommands.Length + " commands #0109");
          for (int i = 0; i < MPcommands.Length; i++)
          {
            ListViewItem item = new ListViewItem();
            item.Text = MPcommands.GetValue(i).ToString();
            item.SubItems.Add("");
            wnd.IRlist.Items.Add(item);
          }
        }
        else
        {
          MPcommands = System.Enum.GetValues(typeof(Action.ActionType));
          Logging.Log("MP commands loaded into mpcommands with " + MPcommands.Length + " commands #0110");
        }
      }


      /// <summary>
      /// Overwrites the XML file with one CMD "IR|action" element per row that has an IR name, then
      /// the Setup "KEY|value" elements in the form LoadSetup parses; the booleans are written as
      /// "True" or "False", which Convert.ToBoolean reads back.
      /// </summary>
      public static void SaveToXML()
      {
        XmlWriterSettings write = new XmlWriterSettings();
        write.ConformanceLevel = ConformanceLevel.Document;
        write.Indent = true;

        XmlWriter xWriter = XmlWriter.Create(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "plugins", "process", "WinLIRC_Plugin.xml"), write);
        xWriter.WriteStartElement("WINLIRC_PLUGIN_SETTINGS");
        for (int i = 0; i < wnd.IRlist.Items.Count; i++)
        {
          if (wnd.IRlist.Items[i].SubItems[1].Text != "")
          {
            xWriter.WriteElementString("CMD", wnd.IRlist.Items[i].SubItems[1].Text + "|" + wnd.IRlist.Items[i].Text);
          }
        }

        xWriter.WriteElementString("Setup", "LOG|" + wnd.EnLog.Checked);
        xWriter.WriteElementString("Setup", "IP|" + wnd.IPbox.Text);
        xWriter.WriteElementString("Setup", "PORT|" + wnd.portbox.Text);
        xWriter.WriteElementString("Setup", "REPDELAY|" + wnd.repdelay.Value.ToString());
        xWriter.WriteElementString("Setup", "ONLY1ST|" + wnd.IR1stEvent.Checked);

        xWriter.WriteEndElement();
        xWriter.Flush();
        xWriter.Close();

        Logging.Log("XML file has been saved #0112");
      }

      /// <summary>
      /// Linear search that returns the action of the first matching slot, so with duplicate IR
      /// names the lowest CMD position wins; null slots never match a non-null command.
      /// </summary>
      public static String GetCommandFromArray(String ReceivedCommand)
      {
        try
        {
          for (int i = 0; i < IRassign.Length; i++)
          {
            if (IRassign[i] == ReceivedCommand)
            {
              return MPassign[i];
            }
          }
          return "null";
        }
        catch
        {
          Logging.Log("Error while getting data from MP<->IR array #0213");
          return "null";
        }
      }

      /// <summary>
      /// Fills the window's setup fields from the static values LoadSetup set during connect, not
      /// from doc, so connect must run first; then marks each CMD's IR name on the row found by its
      /// action name.
      /// </summary>
      public static void LoadSettingsFromXML()
      {

        if (System.IO.File.Exists(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "plugins", "process", "WinLIRC_Plugin.xml")))
        {
          try
          {

            doc.Load(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "plugins", "process", "WinLIRC_Plugin.xml"));
            XmlElement root = doc.DocumentElement;

            // Only sets the box when logging is enabled; otherwise the box keeps its state from
            // the form designer.
            if (Logging.enabled == true)
            {
              wnd.EnLog.Checked = true;
            }

            wnd.IPbox.Text = IP;
            wnd.portbox.Text = port.ToString();
            wnd.repdelay.Value = repeatdelay;

            wnd.IR1stEvent.Checked = only1stIR;
              

            XmlNodeList nodes = root.GetElementsByTagName("CMD");


            Logging.Log("Loading settings from xml: #0114");

            Logging.Log("Commands in XML file: #0115");
            String[] data;
            for (int i = 0; i < nodes.Count; i++)
            {
              data = nodes[i].InnerText.Split('|');
              ListViewItem item;

              if (data[1] != "")
              {
                item = wnd.IRlist.FindItemWithText(data[1]);
                if (item != null)
                {
                  item.SubItems[1].Text = data[0];
                }
              }
              Logging.Log(data[0] + "  <-->  " + data[1] + " #0116");
            }
          }
          catch
          {
            Logging.Log("Error while loading settings from xml #0117");
          }
        }

      }
    }
}
