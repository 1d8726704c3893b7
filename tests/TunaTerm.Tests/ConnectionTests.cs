using System;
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
					Ui.WaitFor(() => Net.StatusBar(form) == "Connection [1]: Transmitted 5 bytes  Received 6 bytes", "the status bar, now " + Net.StatusBar(form));
				}
				finally
				{
					App.Stop(form);
				}
			}
		}

		[Fact]
		public void AFailedServerStartLeavesTheSlotFreeForTheNextTry()
		{
			TcpListener busy = new TcpListener(IPAddress.Any, 0);
			busy.Start();
			MainForm form = App.Start();
			try
			{
				Net.StartTcpServer(form, ((IPEndPoint)busy.LocalEndpoint).Port);
				Assert.Single(Ui.Messages);
				Assert.Equal(ConnectionType.Void, Global.ConnectionTypeList[0]);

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
