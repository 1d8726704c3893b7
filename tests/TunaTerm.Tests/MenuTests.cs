using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace TunaTerm.Tests
{
	public class MenuTests
	{
		/// <summary>
		/// Reads the item's text on the UI thread, so the value is the one the menu shows after a
		/// language switch.
		/// </summary>
		static string Menu(MainForm form, string item)
		{
			return Ui.Run(() => Ui.Get<ToolStripMenuItem>(form, item).Text);
		}

		[Fact]
		public void LanguageSwitchesMenusAndTitleAndIsKeptForTheNextStart()
		{
			MainForm form = App.Start();
			try
			{
				// Picking Japanese changes the window title and the menu texts at once, with no
				// restart.
				Ui.Run(() => Ui.Click(form, "ToolStripMenuItem_Japanese"));
				Assert.Equal("つなたーむ [version 6.0]", Ui.Run(() => form.Text));
				Assert.Equal("設定 (&S)", Menu(form, "ToolStripMenuItem_MainSettings"));
			}
			finally
			{
				App.Stop(form);
			}
			// The second start must come up in Japanese with the Japanese item checked, since the
			// choice is stored on stop.
			form = App.Start(true);
			try
			{
				Assert.Equal(Language.Japanese, Global.Launguage);
				Assert.True(Ui.Run(() => Ui.Get<ToolStripMenuItem>(form, "ToolStripMenuItem_Japanese").Checked));
				// The Version Info dialog switches it back.
				Ui.Answer<Welcome>(w =>
				{
					Ui.Get<RadioButton>(w, "RadioButton_English").Checked = true;
					Ui.Click(w, "Button_Start");
				});
				// The Welcome answer above must be set before this click, because the click is
				// what opens the dialog.
				Ui.Run(() => Ui.Click(form, "ToolStripMenuItem_VersionInfo"));
				Assert.Equal("&Settings", Menu(form, "ToolStripMenuItem_MainSettings"));
			}
			finally
			{
				App.Stop(form);
			}
		}

		[Fact]
		public void EncodingChosenFromTheListOrByNameTakesEffectAtTheNextStart()
		{
			MainForm form = App.Start();
			try
			{
				// Code page 932 is Shift-JIS. It goes to NextEncoding only, while CurrentEncoding
				// stays 65001 (UTF-8) until the next start.
				Ui.Run(() => Ui.Click(form, "ToolStripMenuItem_ShiftJis"));
				Assert.Equal(932, Global.NextEncoding.CodePage);
				Assert.Equal(65001, Global.CurrentEncoding.CodePage);
				Assert.Equal(new[] { "Encoding change will be effective at next launch of TunaTerm." }, Ui.Messages);

				Ui.Run(() =>
				{
					// An unknown encoding name is refused with its own message, the second one in
					// the list.
					Ui.Get<ToolStripTextBox>(form, "ToolStripTextBox_ManualEncoding").Text = "no-such-encoding";
					Ui.Click(form, "ToolStripMenuItem_ManualEncoding");
				});
				Assert.Equal("This computer does not support the designated encoding.", Ui.Messages[1]);
				Ui.Run(() =>
				{
					// A valid name is taken by name: "iso-8859-15" gives code page 28605.
					Ui.Get<ToolStripTextBox>(form, "ToolStripTextBox_ManualEncoding").Text = "iso-8859-15";
					Ui.Click(form, "ToolStripMenuItem_ManualEncoding");
				});
				Assert.Equal(28605, Global.NextEncoding.CodePage);
			}
			finally
			{
				App.Stop(form);
			}
			form = App.Start(true);
			App.Stop(form);
			// The last choice wins: 28605, not the Shift-JIS picked before it.
			Assert.Equal(28605, Global.CurrentEncoding.CodePage);
		}

		[Fact]
		public void TerminalSettingsAddEditApplyAndDeleteAProfile()
		{
			using (TcpPeer peer = TcpPeer.Listen())
			{
				MainForm form = Net.StartWithTcpClient(peer);
				try
				{
					// Button_NewProfile opens this dialog, which names the new profile "crlf".
					Ui.Answer<AddProfile>(a =>
					{
						Ui.Get<TextBox>(a, "TextBox_ProfileName").Text = "crlf";
						Ui.Click(a, "Button_OK");
					});
					// The visibility is read inside the handler, because the second OK closes the
					// dialog.
					bool openAfterRefusal = false;
					Ui.Answer<TerminalConfig>(d =>
					{
						Ui.Click(d, "Button_NewProfile");
						Ui.Get<RadioButton>(d, "RadioButton_CRLF").Checked = true;
						Ui.Get<RadioButton>(d, "RadioButton_ApplyOnlyThisProfile").Checked = true;
						// A silent time that is no number is refused, and the dialog stays open.
						Ui.Get<TextBox>(d, "TextBox_NoSendTimeForAddingTag").Text = "soon";
						Ui.Click(d, "Button_OK");
						openAfterRefusal = d.Visible;
						Ui.Get<TextBox>(d, "TextBox_NoSendTimeForAddingTag").Text = "500";
						Ui.Click(d, "Button_OK");
					});
					Ui.Run(() => Ui.Click(form, "ToolStripMenuItem_TerminalSettings"));
					// Only the refusal is reported; the later valid "500" adds no message.
					Assert.Equal(new[] { "Invalid silent time." }, Ui.Messages);
					Assert.True(openAfterRefusal);
					Assert.Equal(500, Global.GetTerminalProfile("crlf").TxSilentTime);
					Assert.Equal(DelimiterCodeType.CrLf, Global.GetTerminalProfile("crlf").DelimiterCode);
					// "Apply only this profile" puts it on the connection in slot 0.
					Assert.Same(Global.GetTerminalProfile("crlf"), Global.ConnectionTerminalProfile[0]);
					// With the CR+LF delimiter, a typed CR goes out as CR LF, so "a\r" arrives as
					// 3 bytes.
					Net.Type(form, 0, "a\r");
					Assert.Equal("a\r\n", peer.Read(3));

					// Edited, then deleted: the edits go with it, and the profile after it in the
					// list keeps its own settings.
					TerminalProfile other = TerminalProfile.GetDefaultProfile();
					other.ProfileName = "other";
					Global.AddTerminalProfile(other);
					Ui.Messages.Clear();
					// Yes answers the delete confirmation, which is the single message counted
					// below.
					Ui.MessageAnswer = DialogResult.Yes;
					Ui.Answer<TerminalConfig>(d =>
					{
						Ui.Get<ListBox>(d, "ListBox_Profiles").SelectedItem = "crlf";
						Ui.Get<CheckBox>(d, "CheckBox_AddSendTag").Checked = true;
						Ui.Click(d, "Button_DeleteProfile");
						// Cancel after the delete does not bring the profile back.
						Ui.Click(d, "Button_Cancel");
					});
					Ui.Run(() => Ui.Click(form, "ToolStripMenuItem_TerminalSettings"));
					Assert.Null(Global.GetTerminalProfile("crlf"));
					// The connection that used the deleted profile falls back to the default one.
					Assert.Equal("(Default)", Global.ConnectionTerminalProfile[0].ProfileName);
					Assert.Single(Ui.Messages);
					// The send-tag tick was set while "crlf" was selected, so it must not land on
					// "other".
					Assert.False(Global.GetTerminalProfile("other").UseTxTimeTag);
				}
				finally
				{
					App.Stop(form);
				}
			}
		}

		[Fact]
		public void WindowMenuTilesClearsOpensAndClosesWindowsAndSetsThePopupFlag()
		{
			using (TcpPeer peer = TcpPeer.Listen())
			{
				MainForm form = App.Start();
				try
				{
					Net.ConnectTcpClient(form, peer.Port);
					peer.Accept();
					// The windows appear some time after the connection, so arranging waits for
					// them.
					Ui.WaitFor(() => Net.Shown(0, ChildWindow.RxAscIndex), "the windows");
					Ui.Run(() => Ui.Click(form, "ToolStripMenuItem_AlignHorizontal"));
					Rectangle tx = Ui.Run(() => Net.Window(form, 0, ChildWindow.TxIndex).Bounds);
					Rectangle rx = Ui.Run(() => Net.Window(form, 0, ChildWindow.RxAscIndex).Bounds);
					Assert.Equal(WindowArrangeMode.Horizontal, Global.WindowArrangeMode);
					// Horizontal puts Tx left of Rx on the same top edge. Vertical stacks Tx above
					// Rx on the same left edge.
					Assert.True(tx.Top == rx.Top && tx.Right <= rx.Left);
					Ui.Run(() => Ui.Click(form, "ToolStripMenuItem_AlignVertical"));
					tx = Ui.Run(() => Net.Window(form, 0, ChildWindow.TxIndex).Bounds);
					rx = Ui.Run(() => Net.Window(form, 0, ChildWindow.RxAscIndex).Bounds);
					Assert.True(tx.Left == rx.Left && tx.Bottom <= rx.Top);

					peer.Send("abc");
					Ui.WaitFor(() => Net.Text(form, 0, ChildWindow.RxAscIndex) == "abc", "Rx ASCII");
					// Yes confirms the clear that the menu item asks for.
					Ui.MessageAnswer = DialogResult.Yes;
					Ui.Run(() => Ui.Click(form, "ToolStripMenuItem_ClearAllWindows"));
					Assert.Equal("", Net.Text(form, 0, ChildWindow.RxAscIndex));

					// The item toggles: the first click shows the Rx binary window and the second
					// hides it.
					Ui.Run(() => Ui.Click(form, "ToolStripMenuItem_RxBinWindow"));
					Assert.True(Net.Shown(0, ChildWindow.RxBinIndex));
					Ui.Run(() => Ui.Click(form, "ToolStripMenuItem_RxBinWindow"));
					Assert.False(Net.Shown(0, ChildWindow.RxBinIndex));

					Ui.Run(() =>
					{
						Ui.Get<ToolStripMenuItem>(form, "ToolStripMenuItem_Window").ShowDropDown();
						Ui.Click(form, "ToolStripMenuItem_InfoPopup");
					});
					Assert.False(Global.PopupInfo);
				}
				finally
				{
					App.Stop(form);
				}
			}
			// The flag is written to the registry as 0 on stop.
			Assert.Equal(0, (int)Registry.CurrentUser.OpenSubKey(Global.RegistryLocation).GetValue("Popup"));
			// Puts the flag back on so the other tests start with popups on.
			Global.PopupInfo = true;
		}

		[Fact]
		public void RegistrationRefusesAPasswordAndTheProgramStaysUnlicensed()
		{
			MainForm form = App.Start();
			try
			{
				Ui.Answer<Password>(p =>
				{
					Ui.Get<TextBox>(p, "TextBox_Passwd").Text = "let-me-in";
					Ui.Click(p, "Button_Register");
					// Cancel closes the dialog once the password has been refused.
					Ui.Click(p, "Button_Cancel");
				});
				Ui.Run(() => Ui.Click(form, "ToolStripMenuItem_Registration"));
				Assert.Equal(new[] { "Invalid password." }, Ui.Messages);
				Assert.False(Global.Licensed);
				// An unlicensed copy allows one connection.
				Assert.Equal(1, Global.UserMaxConnection);
			}
			finally
			{
				App.Stop(form);
			}
			// The refused key is stored, and read back at the next start, still unlicensed.
			form = App.Start(true);
			App.Stop(form);
			Assert.False(Global.Licensed);
			Assert.Equal(1, Global.UserMaxConnection);
		}

		[Fact]
		public void HelpReportsAMissingHelpFile()
		{
			MainForm form = App.Start();
			try
			{
				// No help file is present for the test run, so opening help must fail with this
				// message.
				Ui.Run(() => Ui.Click(form, "ToolStripMenuItem_LaunchHelp"));
				Assert.Equal(new[] { "Failed to open help document. Please open it manually from start menu." }, Ui.Messages);
			}
			finally
			{
				App.Stop(form);
			}
		}

		[Fact]
		public void ExitAsksWhileALinkIsOpenAndNoKeepsTheProgramRunning()
		{
			using (TcpPeer peer = TcpPeer.Listen())
			{
				MainForm form = App.Start();
				try
				{
					Ui.Run(() => Ui.Click(form, "ToolStripMenuItem_Exit"));
					// With no link open, Exit does not ask. The form may be disposed or only
					// hidden, so either passes.
					Ui.Run(() => Assert.True(form.IsDisposed || !form.Visible));
				}
				finally
				{
					App.Stop(form);
				}
				form = App.Start();
				try
				{
					Net.ConnectTcpClient(form, peer.Port);
					peer.Accept();
					Ui.WaitFor(() => Net.Shown(0, ChildWindow.TxIndex), "the Tx window");
					// With a link open, Exit asks first, and No leaves the main window up.
					Ui.MessageAnswer = DialogResult.No;
					Ui.Run(() => Ui.Click(form, "ToolStripMenuItem_Exit"));
					Assert.Equal(new[] { "TunaTerm is now exiting.\nAre you sure you want to shut down all connections?" }, Ui.Messages);
					Assert.True(Ui.Run(() => form.Visible));
					Ui.MessageAnswer = DialogResult.Yes;
					Ui.Run(() => Ui.Click(form, "ToolStripMenuItem_Exit"));
					Assert.False(Ui.Run(() => form.Visible));
				}
				finally
				{
					App.Stop(form);
				}
			}
		}
	}
}
