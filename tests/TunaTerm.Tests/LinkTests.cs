using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace TunaTerm.Tests
{
	public class LinkTests
	{
		[Fact]
		public void TcpClientSendsOnTheDelimiterShowsWhatComesInAndReportsEachDisconnect()
		{
			MainForm form = App.Start();
			try
			{
				using (TcpPeer peer = TcpPeer.Listen())
				{
					Net.ConnectTcpClient(form, peer.Port);
					peer.Accept();
					Ui.WaitFor(() => Net.Shown(0, ChildWindow.TxIndex), "the Tx window");
					// The default profile sends a line when Enter is typed, with CR as delimiter.
					Net.Type(form, 0, "ab");
					Ui.Pause(300);
					Assert.Equal(0UL, Global.Connection[0].SentCount);
					Net.Type(form, 0, "\r");
					// "ab" plus CR is 3 bytes.
					Assert.Equal("ab\r", peer.Read(3));
					peer.Send("OK\r\n");
					Ui.WaitFor(() => Net.Text(form, 0, ChildWindow.RxAscIndex).StartsWith("OK"), "Rx ASCII");
					Ui.Run(() => Ui.Click(form, "ToolStripMenuItem_RxBinWindow"));
					peer.Send("Z");
					// "Z" arrives as byte 5A, shown as hex followed by a space.
					Ui.WaitFor(() => Net.Text(form, 0, ChildWindow.RxBinIndex) == "5A ", "Rx binary");

					// The peer hangs up: the user is asked, and No keeps the windows.
					Ui.MessageAnswer = DialogResult.No;
					// Closing the peer is what the client sees as the server disconnecting.
					peer.Dispose();
					Ui.WaitFor(() => Ui.Messages.Count == 1, "the remote disconnect");
					Assert.Equal(ConnectionType.Void, Global.ConnectionTypeList[0]);
					Assert.Contains("Disconnected from the server", Ui.Messages[0]);
					Ui.WaitFor(() => Net.Window(form, 0, ChildWindow.TxIndex).Text.EndsWith("Disconnected"), "the windows kept, marked disconnected");
					// Each connection has three windows, indices 0 to 2. No kept them open, so
					// they are closed here.
					Ui.Run(() => { for (int w = 0; w < 3; w++) Net.Window(form, 0, w).Close(); });
				}

				// Nothing listens on the port: refused.
				Ui.Messages.Clear();
				// A fresh free port has no listener, so the connect is refused.
				Net.ConnectTcpClient(form, Net.FreePort());
				Ui.WaitFor(() => Ui.Messages.Count == 1, "the refusal");
				Assert.Contains("refused", Ui.Messages[0]);
				Assert.Equal(ConnectionType.Void, Global.ConnectionTypeList[0]);

				// The user disconnects and closes the windows.
				using (TcpPeer peer = TcpPeer.Listen())
				{
					Net.ConnectTcpClient(form, peer.Port);
					peer.Accept();
					Ui.WaitFor(() => Net.Shown(0, ChildWindow.TxIndex), "the Tx window");
					Ui.MessageAnswer = DialogResult.Yes;
					Ui.Run(() => Ui.Click(form, "ToolStripButton_Disconnect"));
					Ui.WaitFor(() => !Net.Shown(0, ChildWindow.TxIndex), "the windows to close");
					Assert.Equal(ConnectionType.Void, Global.ConnectionTypeList[0]);
				}
			}
			finally
			{
				App.Stop(form);
			}
		}

		static ToolStrip ClientBar(MainForm form)
		{
			return Ui.Get<ToolStrip>(form, "ToolStrip_Server");
		}

		[Fact]
		public void TcpServerTakesClientsUpToItsMaximumAndSendsToThoseSwitchedOn()
		{
			MainForm form = App.Start();
			int port = Net.FreePort();
			try
			{
				// The last argument limits the server to two clients.
				Net.StartTcpServer(form, port, 2);
				Ui.WaitFor(() => Net.Shown(0, ChildWindow.TxIndex), "the server");
				using (TcpPeer one = TcpPeer.Connect(port))
				using (TcpPeer two = TcpPeer.Connect(port))
				{
					Ui.WaitFor(() => ((ServerConnection)Global.Connection[0]).ClientConnectedNum == 2, "two clients");
					using (TcpPeer three = TcpPeer.Connect(port))
						Assert.StartsWith("This is a TunaTerm TCP server on port " + port, three.Read(40 + port.ToString().Length - 2));
					Assert.Equal(2, ((ServerConnection)Global.Connection[0]).ClientConnectedNum);

					// The client bar: chat button, a fixed item, then a button a client.
					Ui.Run(() => Net.Window(form, 0, ChildWindow.TxIndex).Activate());
					// Item 0 is the chat button, item 1 is fixed, and items 2 and 3 are Client1
					// and Client2.
					Ui.WaitFor(() => ClientBar(form).Items.Count > 3 && ClientBar(form).Items[2].Text == "Client1" && ClientBar(form).Items[3].Text == "Client2", "the client bar");

					// Client2 switched off: typed text reaches Client1 alone.
					Ui.Run(() => ((ToolStripButton)ClientBar(form).Items[3]).PerformClick());
					Net.Type(form, 0, "hi\r");
					Assert.Equal("hi\r", one.Read(3));
					Ui.Run(() => ((ToolStripButton)ClientBar(form).Items[3]).PerformClick());

					// Client1 renamed through Change Client Name.
					// An empty name is refused on Apply, and Client1 stays selected.
					Ui.Answer<ChangeClientName>(d =>
					{
						// A name of a single space is refused as empty.
						Ui.Get<TextBox>(d, "TextBox_Name").Text = " ";
						Ui.Click(d, "Button_Apply");
						Ui.Get<TextBox>(d, "TextBox_Name").Text = "alice";
						Ui.Click(d, "Button_OK");
					});
					// In this layout, item 5 opens Change Client Name.
					Ui.Run(() => ((ToolStripButton)ClientBar(form).Items[5]).PerformClick());
					Assert.Equal(new[] { "Empty name is not allowed." }, Ui.Messages);
					Assert.Equal("alice", ((ServerConnection)Global.Connection[0]).Client[0].ClientName);
					Assert.Equal("alice", Ui.Run(() => ClientBar(form).Items[2].Text));

					// Chat mode relays what one client says to the other, named.
					Ui.Run(() => ((ToolStripButton)ClientBar(form).Items[0]).PerformClick());
					one.Send("yo");
					// 14 bytes: a 7-byte header, then the 5-byte name "alice" and the 2 bytes
					// "yo".
					byte[] frame = two.ReadBytes(7 + 5 + 2);
					Assert.Equal(new byte[] { 0xFD, (byte)'C', (byte)')' }, new[] { frame[0], frame[1], frame[2] });
					Assert.Equal("aliceyo", Encoding.ASCII.GetString(frame, 7, 7));
					Ui.WaitFor(() => Net.Text(form, 0, ChildWindow.RxAscIndex).Contains("alice"), "the name in Rx");
				}
				Ui.MessageAnswer = DialogResult.Yes;
				// Disposing both peers ends the clients. Yes answers any question raised as the
				// server stops.
				Ui.WaitFor(() => Global.ConnectionTypeList[0] == ConnectionType.Void, "the server to stop once all have gone");
			}
			finally
			{
				App.Stop(form);
			}
		}

		[Fact]
		public void TcpServerDisconnectAsksOnceClosesTheWindowsAndEndsEveryClient()
		{
			MainForm form = App.Start();
			int port = Net.FreePort();
			try
			{
				Net.StartTcpServer(form, port);
				Ui.WaitFor(() => Net.Shown(0, ChildWindow.TxIndex), "the server");
				using (TcpPeer one = TcpPeer.Connect(port))
				using (TcpPeer two = TcpPeer.Connect(port))
				{
					Ui.WaitFor(() => ((ServerConnection)Global.Connection[0]).ClientConnectedNum == 2, "two clients");
					// Client1's socket closes as on a busy machine: the read that the close ends
					// runs before the closing thread goes on.
					TcpClient[] slots = Ui.Get<TcpClient[]>(Global.Connection[0], "m_TcpClients");
					// The replacement wraps the same socket, so only the timing of its Dispose
					// changes.
					slots[0] = new SlowClosingClient(slots[0].Client);
					Ui.Run(() => Net.Window(form, 0, ChildWindow.TxIndex).Activate());
					Ui.MessageAnswer = DialogResult.Yes;
					Ui.Run(() => Ui.Click(form, "ToolStripMenuItem_Disconnect"));
					Ui.WaitFor(() => !Net.Shown(0, ChildWindow.TxIndex), "the windows to close");
					// Both clients see the connection end with nothing sent to them.
					Assert.Equal("closed after 0 bytes", Assert.Throws<InvalidOperationException>(() => one.Read(1)).Message);
					Assert.Equal("closed after 0 bytes", Assert.Throws<InvalidOperationException>(() => two.Read(1)).Message);
					// The reads that the close ended settle: no question follows the first.
					Ui.Pause(500);
					Assert.Single(Ui.Messages);
					Assert.Contains("All connections will be shut down", Ui.Messages[0]);
					Assert.Equal(ConnectionType.Void, Global.ConnectionTypeList[0]);
				}
			}
			finally
			{
				App.Stop(form);
			}
		}

		[Fact]
		public void AWriteThatCompletesAfterTheUserDisconnectedIsDropped()
		{
			// A write's completion can come after the user has closed the link. The callback runs
			// on a pool thread, where what it throws would end the program (this test host lets
			// such exceptions pass unseen), so the test calls it as that thread would.
			IAsyncResult ended = Task.Factory.StartNew(state => { }, new byte[] { 0x41 });
			using (TcpPeer peer = TcpPeer.Listen())
			{
				MainForm form = Net.StartWithTcpClient(peer);
				try
				{
					Connection link = Global.Connection[0];
					Ui.MessageAnswer = DialogResult.Yes;
					Ui.Run(() => Ui.Click(form, "ToolStripMenuItem_Disconnect"));
					// Called on the test thread after the disconnect. The test fails if it throws.
					Ui.Call(link, "TcpClientSendCallback", ended);
				}
				finally
				{
					App.Stop(form);
				}
			}

			MainForm server = App.Start();
			int port = Net.FreePort();
			try
			{
				Net.StartTcpServer(server, port);
				Ui.WaitFor(() => Net.Shown(0, ChildWindow.TxIndex), "the server");
				using (TcpPeer client = TcpPeer.Connect(port))
				{
					Ui.WaitFor(() => ((ServerConnection)Global.Connection[0]).ClientConnectedNum == 1, "the client");
					Connection link = Global.Connection[0];
					Ui.Run(() => Net.Window(server, 0, ChildWindow.TxIndex).Activate());
					Ui.MessageAnswer = DialogResult.Yes;
					Ui.Run(() => Ui.Click(server, "ToolStripMenuItem_Disconnect"));
					// The write was to Client1, the first slot.
					object state = Activator.CreateInstance(typeof(TcpServerConnection).GetNestedType("TransmitState", BindingFlags.NonPublic));
					state.GetType().GetField("TransmitData").SetValue(state, new byte[] { 0x41 });
					Ui.Call(link, "SendCallback", Task.Factory.StartNew(s => { }, state));
				}
			}
			finally
			{
				App.Stop(server);
			}
		}

		[Fact]
		public void ATcpServerGoesOnAcceptingAfterAClientDropsAtOnce()
		{
			MainForm form = App.Start();
			int port = Net.FreePort();
			try
			{
				Net.StartTcpServer(form, port, 1);
				Ui.WaitFor(() => Net.Shown(0, ChildWindow.TxIndex), "the server");
				TcpPeer one = null;
				// While the UI thread is busy, the server is still showing its first client and
				// accepts no other: a second client comes, finds the server full and resets its
				// link before the busy notice is written to it.
				Ui.Run(() =>
				{
					// Run on the UI thread, so the server cannot handle the first client while
					// these steps run.
					one = TcpPeer.Connect(port);
					System.Threading.Thread.Sleep(300);
					TcpClient two = new TcpClient();
					two.Connect(IPAddress.Loopback, port);
					// A linger time of 0 makes Close reset the connection instead of closing it
					// gracefully.
					two.LingerState = new LingerOption(true, 0);
					two.Close();
					System.Threading.Thread.Sleep(100);
				});
				using (one)
				{
					Ui.WaitFor(() => ((ServerConnection)Global.Connection[0]).ClientConnectedNum == 1, "the first client");
					using (TcpPeer three = TcpPeer.Connect(port))
						Assert.StartsWith("This is a TunaTerm TCP server on port " + port, three.Read(40 + port.ToString().Length - 2));
					Assert.Equal(1, ((ServerConnection)Global.Connection[0]).ClientConnectedNum);
				}
			}
			finally
			{
				App.Stop(form);
			}
		}

		class SlowClosingClient : TcpClient
		{
			public SlowClosingClient(Socket socket) { Client = socket; GetStream(); }

			protected override void Dispose(bool disposing)
			{
				base.Dispose(disposing);
				// The socket is already closed while the closing thread sleeps, so the read that
				// the close ended is handled first.
				if (disposing) System.Threading.Thread.Sleep(300);
			}
		}

		[Fact]
		public void UdpSendsToThePeerAndShowsWhatItReceivesWithAStartUpLog()
		{
			string folder = Path.Combine(Path.GetTempPath(), "tunaterm-startup-log");
			if (Directory.Exists(folder)) Directory.Delete(folder, true);
			Directory.CreateDirectory(folder);
			using (UdpClient peer = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
			{
				// Receive fails after 5 seconds instead of blocking the test forever.
				peer.Client.ReceiveTimeout = 5000;
				int peerPort = ((IPEndPoint)peer.Client.LocalEndPoint).Port;
				int localPort = Net.FreePort();
				MainForm form = App.Start();
				try
				{
					Net.Connect(form, 3, f =>
					{
						Ui.Get<ComboBox>(f, "ComboBox_Udp_Address").Text = "127.0.0.1";
						Ui.Get<NumericUpDown>(f, "NumericUpDown_Udp_RemotePort").Value = peerPort;
						Ui.Get<NumericUpDown>(f, "NumericUpDown_Udp_LocalPort").Value = localPort;
						Ui.Get<CheckBox>(f, "CheckBox_StartupLog").Checked = Ui.Get<CheckBox>(f, "CheckBox_StartupLogTx").Checked = true;
						Ui.Get<Label>(f, "Label_CurrentLogFolder").Text = folder;
						Ui.Get<TextBox>(f, "TextBox_LogFileName").Text = "udp";
					});
					Ui.WaitFor(() => Net.Shown(0, ChildWindow.TxIndex), "the Tx window");
					Net.Type(form, 0, "u1\r");
					IPEndPoint from = null;
					// The datagram carries "u1" without the CR that was typed.
					Assert.Equal("u1", Encoding.ASCII.GetString(peer.Receive(ref from)));
					peer.Send(Encoding.ASCII.GetBytes("u2"), 2, new IPEndPoint(IPAddress.Loopback, localPort));
					Ui.WaitFor(() => Net.Text(form, 0, ChildWindow.RxAscIndex).Contains("u2"), "Rx ASCII");
					Assert.True(Global.Connection[0].LogStarted);
					Ui.Run(() => Ui.Click(form, "ToolStripMenuItem_CloseLog"));
					// The Tx log is the file name plus ".txd".
					Assert.Contains("u1", File.ReadAllText(Path.Combine(folder, "udp.txd")));

					// A send whose completion comes after the user disconnected is dropped (the
					// callback is called as its pool thread would).
					Connection link = Global.Connection[0];
					Ui.MessageAnswer = DialogResult.Yes;
					Ui.Run(() => Ui.Click(form, "ToolStripMenuItem_Disconnect"));
					Ui.Call(link, "UdpSendCallback", Task.Factory.StartNew(state => { }, new byte[] { 0x41 }));
				}
				finally
				{
					App.Stop(form);
				}
			}
		}

		[Fact]
		public void LogFilesHoldWhatWasSentAndReceivedPerClientToo()
		{
			string folder = Path.Combine(Path.GetTempPath(), "tunaterm-logs");
			if (Directory.Exists(folder)) Directory.Delete(folder, true);
			Directory.CreateDirectory(folder);
			MainForm form = App.Start();
			int port = Net.FreePort();
			try
			{
				Net.StartTcpServer(form, port);
				Ui.WaitFor(() => Net.Shown(0, ChildWindow.TxIndex), "the server");
				using (TcpPeer one = TcpPeer.Connect(port))
				{
					Ui.WaitFor(() => ((ServerConnection)Global.Connection[0]).ClientConnectedNum == 1, "the client");
					Ui.Run(() => Net.Window(form, 0, ChildWindow.TxIndex).Activate());
					Ui.Answer<LogConfig>(d =>
					{
						Ui.Get<Label>(d, "Label_CurrentLogFolder").Text = folder;
						Ui.Get<TextBox>(d, "TextBox_LogFileName").Text = "run_%TIME%";
						foreach (string box in new[] { "CheckBox_StartupLogTx", "CheckBox_StartupLogRxAsc", "CheckBox_StartupLogRxBin" })
							Ui.Get<CheckBox>(d, box).Checked = true;
						Ui.Click(d, "Button_OK");
					});
					Ui.Run(() => Ui.Click(form, "ToolStripMenuItem_OpenLog"));
					Assert.True(Global.Connection[0].LogStarted);
					Net.Type(form, 0, "out\r");
					Assert.Equal("out\r", one.Read(4));
					one.Send("in");
					Ui.WaitFor(() => Net.Text(form, 0, ChildWindow.RxAscIndex).Contains("in"), "Rx ASCII");
					Ui.Run(() => Ui.Click(form, "ToolStripMenuItem_CloseLog"));
				}
				// %TIME% starts with the date as yyMMdd followed by an underscore.
				string stamp = DateTime.Now.ToString("yyMMdd_");
				string[] tx = Directory.GetFiles(folder, "run_" + stamp + "*.txd");
				Assert.True(tx.Length > 0, string.Join(", ", Directory.GetFiles(folder)));
				string[] asc = Directory.GetFiles(folder, "run_" + stamp + "*.asc");
				Assert.Contains(tx, f => File.ReadAllText(f).Contains("out"));
				// One ASCII log is per client (named with Client1) and one is for the whole
				// connection.
				Assert.Contains(asc, f => File.ReadAllText(f).Contains("in") && Path.GetFileName(f).Contains("Client1"));
				Assert.Contains(asc, f => File.ReadAllText(f).Contains("in") && !Path.GetFileName(f).Contains("Client1"));
				Assert.NotEmpty(Directory.GetFiles(folder, "*.bin"));

				// A log closed and enabled again while another goes on recording carries on in
				// its own file. (Each write is longer than the log's buffer, so it reaches the file
				// at once, before the next step.)
				string again = Path.Combine(folder, "again.txd");
				Log log = new Log(folder, "again");
				log.ChangeState(true, true, false);
				log.WriteTxData(Encoding.ASCII.GetBytes("first line\r\n"), 0, 12);
				log.WriteRxData(Encoding.ASCII.GetBytes("reply line\r\n"), 0, 12, true);
				// "first line\r\n" is 12 bytes. The Rx write does not go into the .txd file.
				Ui.WaitFor(() => new FileInfo(again).Length == 12, "the first write");
				log.ChangeState(LogAction.Close, LogAction.KeepState, LogAction.KeepState);
				log.ChangeState(LogAction.Open, LogAction.KeepState, LogAction.KeepState);
				log.WriteTxData(Encoding.ASCII.GetBytes("next line\r\n"), 0, 11);
				// 12 + 11 = 23 bytes, appended to the same file.
				Ui.WaitFor(() => new FileInfo(again).Length == 23, "the second write");
				log.CloseAll();
				Assert.Equal("first line\r\nnext line\r\n", File.ReadAllText(again));
			}
			finally
			{
				App.Stop(form);
			}
		}

		[Fact]
		public void FileTransferSendsASmallFileWholeAndOnlyTheFirstKilobyteUnregistered()
		{
			string file = Path.Combine(Path.GetTempPath(), "tunaterm-send.dat");
			// 1500 bytes, more than the 1024 an unregistered transfer sends.
			File.WriteAllText(file, new string('x', 1500));
			using (TcpPeer peer = TcpPeer.Listen())
			{
				MainForm form = Net.StartWithTcpClient(peer);
				try
				{
					FileTransfer dialog = Net.OpenFileTransfer(form, file);
					// Divided sending is licensed, so its option is disabled.
					Assert.False(Ui.Run(() => Ui.Get<RadioButton>(dialog, "RadioButton_SendDivided").Enabled));
					Ui.Run(() => { Ui.Click(dialog, "Button_Next"); Ui.Click(dialog, "Button_Next"); });
					Ui.WaitFor(() => Ui.Get<Button>(dialog, "Button_Transmit").Enabled, "the analysis");
					Ui.Run(() => Ui.Click(dialog, "Button_Transmit"));
					Assert.Equal(new string('x', 1024), peer.Read(1024));
					Ui.WaitFor(() => Ui.Get<Button>(dialog, "Button_Exit").Enabled, "the end of the transfer");
					// Sent again: its progress counts from the bytes sent before this click.
					Ui.Run(() => Ui.Click(dialog, "Button_Transmit"));
					// The first transfer sent 1024 bytes, so the second counts from there.
					Assert.Equal(1024UL, Ui.Get<ulong>(dialog, "m_FirstCount"));
					Assert.Equal(new string('x', 1024), peer.Read(1024));
					Ui.WaitFor(() => Ui.Get<Button>(dialog, "Button_Exit").Enabled, "the end of the second transfer");
					Ui.Run(() => Ui.Click(dialog, "Button_Exit"));
					Ui.WaitFor(() => Global.ConnInputSrc[0] == InputSource.Keyboard, "keyboard input again");
					// The transfer writes this header line into the Tx window.
					Assert.Contains("[[ File \"tunaterm-send.dat\" Transfer ]]", Net.Text(form, 0, ChildWindow.TxIndex));
				}
				finally
				{
					App.Stop(form);
				}
			}
		}
	}
}
