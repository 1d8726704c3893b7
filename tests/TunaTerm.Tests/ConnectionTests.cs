using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Xunit;

namespace TunaTerm.Tests
{
	public class ConnectionTests
	{
		[Fact]
		public void TcpClientStatusBarCountsWhatFlowsBothWays()
		{
			using (TcpPeer peer = TcpPeer.Listen())
			{
				MainForm form = Net.StartWithTcpClient(peer);
				try
				{
					Net.Type(form, 0, "ping\r");
					Assert.Equal("ping\r", peer.Read(5));
					peer.Send("pong!!");
					Ui.WaitFor(() => Net.Text(form, 0, ChildWindow.RxAscIndex).Contains("pong!!"), "the Rx text");
					// "ping\r" is 5 bytes sent and "pong!!" is 6 bytes received.
					Ui.WaitFor(() => Net.StatusBar(form) == "Connection [1]: Transmitted 5 bytes  Received 6 bytes", "the status bar, now " + Net.StatusBar(form));
				}
				finally
				{
					App.Stop(form);
				}
			}
		}

		[Fact]
		public void AFailedStartLeavesTheSlotFreeForTheNextTry()
		{
			// Port 0 picks a free port. The listener stays open so that later binds to this port
			// fail.
			TcpListener busy = new TcpListener(IPAddress.Any, 0);
			busy.Start();
			int busyPort = ((IPEndPoint)busy.LocalEndpoint).Port;
			MainForm form = App.Start();
			try
			{
				Net.StartTcpServer(form, busyPort);
				// The failed bind gives exactly one message, and slot 0 stays Void.
				Assert.Single(Ui.Messages);
				Assert.Equal(ConnectionType.Void, Global.ConnectionTypeList[0]);

				// A serial port that is no serial device fails in Connect.
				const string notADevice = "/dev/ttyUSB92";
				File.Delete(notADevice);
				// A symbolic link to /dev/null exists as a file but is no serial device.
				Process.Start("ln", "-s /dev/null " + notADevice).WaitForExit();
				try
				{
					Ui.Messages.Clear();
					Net.Connect(form, 0, f => Ui.Get<ComboBox>(f, "ComboBox_Serial_ComPort").SelectedItem = notADevice);
					Assert.StartsWith("Cannot connect to " + notADevice, Assert.Single(Ui.Messages));
					Assert.Equal(ConnectionType.Void, Global.ConnectionTypeList[0]);
				}
				finally
				{
					File.Delete(notADevice);
				}

				// A TCP client whose local port is taken fails on its connect thread.
				using (TcpPeer peer = TcpPeer.Listen())
				{
					Ui.Messages.Clear();
					Net.Connect(form, 1, f =>
					{
						Ui.Get<ComboBox>(f, "ComboBox_TcpClient_Address").Text = "127.0.0.1";
						Ui.Get<NumericUpDown>(f, "NumericUpDown_TcpClient_RemotePort").Value = peer.Port;
						// The remote port is live, but the local bind to the held port fails.
						Ui.Get<NumericUpDown>(f, "NumericUpDown_TcpClient_LocalPort").Value = busyPort;
					});
					Ui.WaitFor(() => Ui.Messages.Count == 1, "the socket error");
					Assert.Contains("Socket error occurred", Ui.Messages[0]);
					Assert.Equal(ConnectionType.Void, Global.ConnectionTypeList[0]);
				}

				// A working server afterwards shows that the failed attempts left the slot usable.
				int port = Net.FreePort();
				Net.StartTcpServer(form, port);
				Ui.WaitFor(() => Global.ConnectionTypeList[0] == ConnectionType.Server && Net.Shown(0, ChildWindow.TxIndex), "the server");
				using (TcpPeer client = TcpPeer.Connect(port))
					Ui.WaitFor(() => ((ServerConnection)Global.Connection[0]).ClientConnectedNum == 1, "the client");
			}
			finally
			{
				App.Stop(form);
				busy.Stop();
			}
		}
	}
}
