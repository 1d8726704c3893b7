using System;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace TunaTerm.Tests
{
	public class WindowTests
	{
		[Fact]
		public void ClosedWindowsAreNoLongerWrittenWhileTheLinkAndTheOtherWindowsCarryOn()
		{
			using (TcpPeer peer = TcpPeer.Listen())
			{
				MainForm form = App.Start();
				try
				{
					Global.LastShowWindow = new bool[] { true, true, true };
					Net.ConnectTcpClient(form, peer.Port);
					peer.Accept();
					Ui.WaitFor(() => Net.Shown(0, ChildWindow.RxBinIndex), "the windows");
					Global.ConnectionTerminalProfile[0].UseTxTimeTag = true;
					Global.ConnectionTerminalProfile[0].TxSilentTime = 300;
					Global.ConnectionTerminalProfile[0].SendTiming = SendTimingType.InputAndSend;

					// Rx ASCII closed with its close box: received data still reaches Rx binary.
					Ui.Run(() => Net.Window(form, 0, ChildWindow.RxAscIndex).Close());
					peer.Send("AB");
					Ui.WaitFor(() => Net.Text(form, 0, ChildWindow.RxBinIndex).Contains("41 42"), "the Rx binary text");

					// Tx closed right after typing, within the Tx silent time.
					Net.Type(form, 0, "x");
					Assert.Equal("x", peer.Read(1));
					Ui.Run(() => Net.Window(form, 0, ChildWindow.TxIndex).Close());
					Ui.Pause(600);
					peer.Send("C");
					Ui.WaitFor(() => Net.Text(form, 0, ChildWindow.RxBinIndex).Contains("43"), "more Rx binary text");
					Assert.Equal(ConnectionType.Client, Global.ConnectionTypeList[0]);
					Assert.Empty(Ui.Messages);

					// Window > Open/Close Window brings Rx ASCII back, and it shows new data.
					Ui.Run(() => Ui.Click(form, "ToolStripMenuItem_RxAscWindow"));
					peer.Send("D");
					Ui.WaitFor(() => Net.Text(form, 0, ChildWindow.RxAscIndex) == "D", "the reopened Rx ASCII window");
				}
				finally
				{
					Global.LastShowWindow = new bool[] { true, true, false };
					App.Stop(form);
				}
			}
		}
	}
}
