using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace TunaTerm.Tests
{
	/// <summary>
	/// The licensed jobs: their menus refuse while unregistered, and the tests go on behind the
	/// licence check, from the dialog or the method the menu would reach.
	/// </summary>
	public class LicensedTests
	{
		/// <summary>
		/// The message every licensed menu shows while unregistered.
		/// </summary>
		const string Refusal = "This function is for registered users only.";

		[Fact]
		public void CascadeRelaysWhatOneLinkReceivesThroughTheOther()
		{
			using (TcpPeer a = TcpPeer.Listen())
			using (TcpPeer b = TcpPeer.Listen())
			{
				MainForm form = Net.StartWithTcpClient(a);
				try
				{
					Ui.Run(() => Ui.Click(form, "ToolStripMenuItem_InputMode_Cascade"));
					Assert.Equal(new[] { Refusal }, Ui.Messages);

					// A second link, past the unregistered limit of one, set up by the program's own method.
					ConnectionProfile profile = new ConnectionProfile("second");
					// Slot 1 is the second link. Calling the method directly skips the menu's
					// licence check.
					profile.TcpClientParams[1] = new TcpClientParameters(false, "127.0.0.1", b.Port);
					profile.LogFileBase[1] = "%TIME%";
					// Without this the windows of slot 1 would not be shown, and the wait below
					// would time out.
					Global.IsWindowShown[1, 0] = WindowStatus.DisplayRequired;
					Ui.Run(() => Ui.Call(form, "SetupNewConnection", profile, 1));
					b.Accept();
					Ui.WaitFor(() => Net.Shown(1, ChildWindow.TxIndex), "the second link");

					Ui.Answer<CascadeConfig>(c =>
					{
						ListBox list = Ui.Get<ListBox>(c, "ListBox_Connections");
						list.SetSelected(0, true);
						list.SetSelected(1, true);
						Ui.Get<CheckBox>(c, "CheckBox_AtoB").Checked = true;
						Ui.Click(c, "Button_Exit");
					});
					Ui.Run(() => new CascadeConfig().ShowDialog(form));
					// Slot 1 is cascaded from slot 0, so what link a receives goes out on link b.
					Assert.Equal(0, Global.CascadedFrom[1]);
					a.Send("cas");
					Assert.Equal("cas", b.Read(3));
				}
				finally
				{
					App.Stop(form);
				}
			}
		}

		[Fact]
		public void FixedPhrasesAreEditedAndSentAndCtrlDigitSendsAStoredOne()
		{
			using (TcpPeer peer = TcpPeer.Listen())
			{
				MainForm form = Net.StartWithTcpClient(peer);
				try
				{
					Ui.Run(() => Ui.Click(form, "ToolStripMenuItem_InputMode_FixedPhrases"));
					Assert.Equal(new[] { Refusal }, Ui.Messages);

					// Fixed-phrase input is set only for the dialog, then put back to Keyboard.
					Global.ConnInputSrc[0] = InputSource.FixedPhrase;
					Ui.Answer<FixedPhrase>(d =>
					{
						Ui.Get<TextBox[]>(d, "m_TextBoxTable")[10].Text = "phrase";
						Ui.Click(d, "Button_Send");
						Ui.Click(d, "Button_OK");
					});
					Ui.Run(() => new FixedPhrase().ShowDialog(form));
					Assert.Equal("phrase", peer.Read(6));
					Assert.Equal("phrase", Encoding.ASCII.GetString(Global.FixedPhrasesData[10]));
					Global.ConnInputSrc[0] = InputSource.Keyboard;

					// The easy-transmission shortcut needs no registration.
					Global.FixedPhrasesData[0] = Encoding.ASCII.GetBytes("zero");
					Ui.Run(() => Ui.Click(form, "ToolStripMenuItem_Ctrl0"));
					Assert.Equal("zero", peer.Read(4));

					// In binary mode a box that is no hex is refused; once corrected, the switch
					// to text mode shows its text.
					string shown = null;
					Ui.Answer<FixedPhrase>(d =>
					{
						TextBox box = Ui.Get<TextBox[]>(d, "m_TextBoxTable")[11];
						Ui.Get<RadioButton>(d, "RadioButton_BinaryExpression").Checked = true;
						// "4G" is not hex, so OK is refused with the message asserted below, and
						// the dialog stays open.
						box.Text = "4G";
						Ui.Click(d, "Button_OK");
						// Hex "41 42" is the two ASCII bytes "AB", which text mode then shows.
						box.Text = "41 42";
						Ui.Get<RadioButton>(d, "RadioButton_TextExpression").Checked = true;
						shown = box.Text;
						Ui.Click(d, "Button_OK");
					});
					Ui.Messages.Clear();
					Ui.Run(() => new FixedPhrase().ShowDialog(form));
					Assert.Equal(new[] { "Invalid data input detected at 'B'" }, Ui.Messages);
					Assert.Equal("AB", shown);
					Assert.Equal("AB", Encoding.ASCII.GetString(Global.FixedPhrasesData[11]));
				}
				finally
				{
					App.Stop(form);
				}
			}
		}

		[Fact]
		public void ADividedTransferOfAnEmptyFileHasNothingToSend()
		{
			string file = Path.Combine(Path.GetTempPath(), "tunaterm-empty.dat");
			// Zero bytes, so the divided transfer has nothing to send.
			File.WriteAllBytes(file, new byte[0]);
			using (TcpPeer peer = TcpPeer.Listen())
			{
				MainForm form = Net.StartWithTcpClient(peer);
				try
				{
					FileTransfer dialog = Net.OpenFileTransfer(form, file);
					// Behind the licence check: sending divided.
					Ui.Run(() =>
					{
						Ui.Click(dialog, "Button_Next");
						Ui.Get<RadioButton>(dialog, "RadioButton_SendDivided").Checked = true;
						Ui.Click(dialog, "Button_Next");
						Ui.Click(dialog, "Button_Next");
						Ui.Click(dialog, "Button_Next");
					});
					// Transmit stays disabled for an empty file.
					Assert.False(Ui.Run(() => Ui.Get<Button>(dialog, "Button_Transmit").Enabled));
					Ui.Run(() => Ui.Click(dialog, "Button_Exit"));
					Ui.WaitFor(() => Global.ConnInputSrc[0] == InputSource.Keyboard, "keyboard input again");
				}
				finally
				{
					App.Stop(form);
				}
			}
		}

		[Fact]
		public void AutoSetupProfileIsMadeAndPickedAndItsStartDialogAnswers()
		{
			MainForm form = App.Start();
			try
			{
				Ui.Run(() => Ui.Click(form, "ToolStripMenuItem_AutoSetup"));
				Assert.Equal(new[] { Refusal }, Ui.Messages);

				ConnectionProfile lab = new ConnectionProfile("lab");
				lab.TcpClientParams[0] = new TcpClientParameters(false, "127.0.0.1", 7);
				Global.AddConnectionProfile(lab);
				Ui.Answer<AddProfile>(a =>
				{
					Ui.Get<TextBox>(a, "TextBox_ProfileName").Text = "auto";
					Ui.Click(a, "Button_OK");
				});
				Ui.Answer<AutoSetup>(d =>
				{
					Ui.Get<RadioButton>(d, "RadioButton_Always").Checked = true;
					Ui.Click(d, "Button_Next");
					Ui.Click(d, "Button_Create");
					Ui.Click(d, "Button_Next");
					Ui.Get<ListBox>(d, "ListBox_ConnectionProfile").SelectedItem = "lab";
					Ui.Click(d, "Button_Next");
					Ui.Click(d, "Button_Exit");
				});
				Ui.Run(() => new AutoSetup().ShowDialog(form));
				Assert.Equal("auto", Global.SelectedAutoSetupProfile);
				Assert.Equal("lab", Global.GetAutoSetupProfile("auto").ConnProfile);
				Assert.Equal(AutoSetupApply.Always, Global.GetAutoSetupProfile("auto").SetupApply);

				// "Not available" chosen after opening the profile: no profile is selected.
				Ui.Answer<AutoSetup>(d =>
				{
					Ui.Click(d, "Button_Next");
					Ui.Click(d, "Button_Next");
					// Back twice returns to the first page, where "Not available" is chosen.
					Ui.Click(d, "Button_Back");
					Ui.Click(d, "Button_Back");
					Ui.Get<RadioButton>(d, "RadioButton_NotAvailable").Checked = true;
					Ui.Click(d, "Button_Next");
					Ui.Click(d, "Button_Exit");
				});
				Ui.Run(() => new AutoSetup().ShowDialog(form));
				Assert.Null(Global.SelectedAutoSetupProfile);

				// A file listed for a slot that no link opened is not sent, and its thread ends.
				AutoSetupProfile auto = Global.GetAutoSetupProfile("auto");
				// Slot 1 has no open link. The assembly path serves only as a file that exists.
				auto.FileToSend[1] = typeof(MainForm).Assembly.Location;
				object args = Activator.CreateInstance(typeof(MainForm).GetNestedType("AutoSetupFileTransferArguments", BindingFlags.NonPublic), auto, 1);
				// The call runs on another thread. Failing to finish within 2000 ms fails the test
				// instead of hanging it.
				Assert.True(Task.Run(() => Ui.Call(form, "AutoSetupFileTransferExec", args)).Wait(2000));

				// At start, "Start normally" (Yes) skips the auto-setup.
				Ui.Answer<AutoSetupReady>(r => Ui.Click(r, "Button_Normal"));
				// "Start normally" closes with Yes.
				Assert.Equal(DialogResult.Yes, Ui.Run(() => new AutoSetupReady().ShowDialog(form)));
			}
			finally
			{
				App.Stop(form);
			}
		}
	}
}
