using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace TunaTerm.Tests
{
	/// <summary>The rules the link jobs rest on: time tags, delimiters and send timing, chat frames, the licence.</summary>
	public class RuleTests
	{
		static int Count(string text, string what)
		{
			return Regex.Matches(text, Regex.Escape(what)).Count;
		}

		[Fact]
		public void TimeTagsComeOnlyAfterTheSilentTime()
		{
			TerminalProfile profile = new TerminalProfile("tags", DelimiterCodeType.Cr, SendTimingType.InputAndSend, true, true, 1000, 1000, "<", "T>", "<", "R>");
			using (TcpPeer peer = TcpPeer.Listen())
			{
				MainForm form = Net.StartWithTcpClient(peer);
				Global.ConnectionTerminalProfile[0] = profile;
				try
				{
					// Rx: a tag for the first data, none for data within the silent time, one after it.
					peer.Send("x");
					Ui.WaitFor(() => Net.Text(form, 0, ChildWindow.RxAscIndex).EndsWith("x"), "x");
					peer.Send("y");
					Ui.WaitFor(() => Net.Text(form, 0, ChildWindow.RxAscIndex).EndsWith("y"), "y");
					Ui.Pause(1200);
					peer.Send("z");
					Ui.WaitFor(() => Net.Text(form, 0, ChildWindow.RxAscIndex).EndsWith("z"), "z");
					string rx = Net.Text(form, 0, ChildWindow.RxAscIndex);
					Assert.Equal(2, Count(rx, "R>"));
					Assert.Matches(@"^\s*<\d\d/\d\d/\d{4} \d\d:\d\d:\d\dR> xy\s*<[^>]*R> z$", rx);

					// Tx: typed text gets its tag once the line has been silent for TxSilentTime.
					Net.Type(form, 0, "a");
					Assert.Equal("a", peer.Read(1));
					Assert.Equal(0, Count(Net.Text(form, 0, ChildWindow.TxIndex), "T>"));
					Ui.WaitFor(() => Count(Net.Text(form, 0, ChildWindow.TxIndex), "T>") == 1, "the Tx tag");

					// The tag timer may fire while no window is active (here the main window is
					// hidden); the tag is still added.
					Ui.Run(() =>
					{
						form.Hide();
						try { Ui.Call(form, "AppendTxTimeTag", (object)0); }
						finally { form.Show(); }
					});
					Assert.Equal(2, Count(Net.Text(form, 0, ChildWindow.TxIndex), "T>"));
				}
				finally
				{
					App.Stop(form);
				}
			}
		}

		[Fact]
		public void DelimiterAndSendTimingDecideWhatGoesOut()
		{
			TerminalProfile profile = TerminalProfile.GetDefaultProfile();
			profile.DelimiterCode = DelimiterCodeType.Lf;
			using (TcpPeer peer = TcpPeer.Listen())
			{
				MainForm form = Net.StartWithTcpClient(peer);
				Global.ConnectionTerminalProfile[0] = profile;
				try
				{
					// Send on the delimiter: the line and then LF, nothing before Enter.
					Net.Type(form, 0, "ab\r");
					Assert.Equal("ab\n", peer.Read(3));
					Ui.WaitFor(() => Net.Text(form, 0, ChildWindow.TxIndex).EndsWith("\n"), "the echoed line break");

					// Send as typed: each character at once; Backspace goes out as 0x08 and shows as [08].
					profile.SendTiming = SendTimingType.InputAndSend;
					Net.Type(form, 0, "c");
					Assert.Equal("c", peer.Read(1));
					Ui.Run(() =>
					{
						ChildWindow tx = Net.Window(form, 0, ChildWindow.TxIndex);
						Ui.Call(tx, "RichTextBox_DataField_KeyDown", Ui.Get(tx, "RichTextBox_DataField"), new KeyEventArgs(Keys.Back));
					});
					Assert.Equal(new byte[] { 0x08 }, peer.ReadBytes(1));
					Assert.EndsWith("c[08]", Net.Text(form, 0, ChildWindow.TxIndex));
				}
				finally
				{
					App.Stop(form);
				}
			}
		}

		static byte[] Frame(string name, int nameLength, string payload)
		{
			byte[] n = Encoding.ASCII.GetBytes(name), p = Encoding.ASCII.GetBytes(payload);
			byte[] frame = new byte[7 + n.Length + p.Length];
			new byte[] { 0xFD, (byte)'C', (byte)')', 200, 0, 0, (byte)nameLength }.CopyTo(frame, 0);
			n.CopyTo(frame, 7);
			p.CopyTo(frame, 7 + n.Length);
			return frame;
		}

		[Fact]
		public void ChatModeOnATcpClientShowsTheSpeakerAndOnlyThePayloadOfAWellFormedFrame()
		{
			using (TcpPeer peer = TcpPeer.Listen())
			{
				MainForm form = Net.StartWithTcpClient(peer);
				Global.ConnectionTerminalProfile[0] = TerminalProfile.GetDefaultProfile();
				try
				{
					Ui.Run(() =>
					{
						Net.Window(form, 0, ChildWindow.TxIndex).Activate();
						Ui.Click(form, "ToolStripButton_ChatMode");
					});
					Assert.True(Global.IsChatMode[0]);
					peer.Send(Frame("bob", 3, "hi"));
					Ui.WaitFor(() => Net.Text(form, 0, ChildWindow.RxAscIndex).EndsWith("hi"), "the payload");
					string text = Net.Text(form, 0, ChildWindow.RxAscIndex);
					Assert.Contains("bob", text);
					Assert.DoesNotContain("C)", text);

					// A name longer than the frame: the whole frame is shown as data.
					peer.Send(Frame("x", 50, "!"));
					Ui.WaitFor(() => Net.Text(form, 0, ChildWindow.RxAscIndex).EndsWith("x!"), "the raw frame");
					Assert.Contains("C)", Net.Text(form, 0, ChildWindow.RxAscIndex));
				}
				finally
				{
					App.Stop(form);
				}
			}
		}

		[Fact]
		public void NoPasswordPassesTheLicenceCheck()
		{
			foreach (string password in new[] { "", "password", "\u0000\u0000\u0000" })
			{
				Global.CheckPasswd(Encoding.UTF8.GetBytes(password), false);
				Assert.False(Global.Licensed);
				Assert.Equal(1, Global.UserMaxConnection);
			}
		}
	}
}
