using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace TunaTerm.Tests
{
	/// <summary>
	/// The serial device is a pseudo-terminal pair from socat; the tests run with the stand-in
	/// stubs/ptyserial.so preloaded (README), which lets Mono's SerialPort open it.
	/// </summary>
	public class SerialTests
	{
		const string Port = "/dev/ttyUSB91";
		const string PeerEnd = "/tmp/tunaterm-test-serial-peer";

		[Fact]
		public void TypedTextGoesOutOfTheSerialPortByteForByteUntilDisconnect()
		{
			// Links a killed run left behind would stop socat making its own.
			File.Delete(Port);
			File.Delete(PeerEnd);
			Process socat = Process.Start("socat", "pty,raw,echo=0,link=" + Port + " pty,raw,echo=0,link=" + PeerEnd);
			MainForm form = null;
			try
			{
				for (int i = 0; i < 50 && !(File.Exists(Port) && File.Exists(PeerEnd)); i++)
					Thread.Sleep(100);
				using (FileStream peer = new FileStream(PeerEnd, FileMode.Open, FileAccess.Read))
				{
					form = App.Start();
					Net.Connect(form, 0, f => Ui.Get<ComboBox>(f, "ComboBox_Serial_ComPort").SelectedItem = Port);
					Assert.Empty(Ui.Messages);
					Ui.WaitFor(() => Net.Shown(0, ChildWindow.TxIndex), "the Tx window");
					Assert.Contains("Serial " + Port + " 9600bps", Ui.Run(() => Net.Window(form, 0, ChildWindow.TxIndex).Text));

					Net.Type(form, 0, "hello\r");
					byte[] buffer = new byte[6];
					Task<int> read = Task.Run(() => { int got = 0; while (got < 6) got += peer.Read(buffer, got, 6 - got); return got; });
					Assert.True(read.Wait(5000));
					Assert.Equal("hello\r", Encoding.ASCII.GetString(buffer));
					Ui.WaitFor(() => Net.StatusBar(form).StartsWith("Connection [1]: Transmitted 6 bytes"), "the status bar");

					Connection link = Global.Connection[0];
					Ui.MessageAnswer = DialogResult.Yes;
					Ui.Run(() => Ui.Click(form, "ToolStripMenuItem_Disconnect"));
					Assert.Equal(ConnectionType.Void, Global.ConnectionTypeList[0]);
					Assert.False(Net.Shown(0, ChildWindow.TxIndex));

					// A send thread still going after the disconnect finds no port, and ends
					// without throwing (called here as that thread runs it).
					Ui.Call(link, "SendThread", new byte[100]);
				}
			}
			finally
			{
				if (form != null) App.Stop(form);
				// SIGTERM, so that socat removes its links.
				Process.Start("kill", socat.Id.ToString()).WaitForExit();
			}
		}
	}
}
