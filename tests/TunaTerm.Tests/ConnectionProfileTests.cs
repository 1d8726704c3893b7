using System;
using System.Windows.Forms;
using Xunit;

namespace TunaTerm.Tests
{
	public class ConnectionProfileTests
	{
		/// <summary>
		/// Types a name into the Add Profile dialog and confirms with OK.
		/// </summary>
		static void Name(AddProfile dialog, string name)
		{
			Ui.Get<TextBox>(dialog, "TextBox_ProfileName").Text = name;
			Ui.Click(dialog, "Button_OK");
		}

		[Fact]
		public void AProfileIsAddedEditedAndConnectedThenRenamedAndDeleted()
		{
			using (TcpPeer peer = TcpPeer.Listen())
			{
				MainForm form = App.Start();
				try
				{
					AutoSetupProfile auto = new AutoSetupProfile("auto");
					auto.ConnProfile = "lab";
					Global.AddAutoSetupProfile(auto);

					// Answers are queued in the order the dialogs appear. "lab" is added first,
					// the second "lab" is refused as a duplicate, and the empty name is refused by
					// the dialog, which is then cancelled.
					Ui.Answer<AddProfile>(a => Name(a, "lab"));
					Ui.Answer<AddProfile>(a => Name(a, "lab"));
					Ui.Answer<AddProfile>(a => { Name(a, ""); Ui.Click(a, "Button_Cancel"); });
					Ui.Answer<ConnectionConfig>(f =>
					{
						Ui.Get<TabControl>(f, "TabControl_Connection").SelectedIndex = 1;
						Ui.Get<ComboBox>(f, "ComboBox_TcpClient_Address").Text = "127.0.0.1";
						Ui.Get<NumericUpDown>(f, "NumericUpDown_TcpClient_RemotePort").Value = peer.Port;
						Ui.Click(f, "Button_Connect");
					});
					Ui.Answer<ConnectionProfileConfig>(d =>
					{
						Ui.Click(d, "Button_AddProfile");
						Ui.Click(d, "Button_AddProfile");
						Ui.Click(d, "Button_AddProfile");
						// The connection list selects row 0 by default, so slot 0 is the one
						// edited.
						Ui.Click(d, "Button_EditConnection");
						Ui.Click(d, "Button_Connect");
					});
					Ui.Run(() => Ui.Click(form, "ToolStripMenuItem_ConnectionProfile"));

					Assert.Equal(new[] { "There already exists a profile with the same name. Change profile name.", "Input profile name!" }, Ui.Messages);
					// Neither the duplicate nor the empty name added a profile.
					Assert.Single(Global.ConnectionProfileStore);
					Assert.Equal(peer.Port, Global.GetConnectionProfile("lab").TcpClientParams[0].RemotePort);
					peer.Accept();
					Ui.WaitFor(() => Net.Shown(0, ChildWindow.TxIndex), "the Tx window");
					Net.Type(form, 0, "hi\r");
					Assert.Equal("hi\r", peer.Read(3));

					Ui.MessageAnswer = DialogResult.Yes;
					// "bench" is the rename of "lab". "spare" is added and selected, so Delete
					// removes it.
					Ui.Answer<AddProfile>(a => Name(a, "bench"));
					Ui.Answer<AddProfile>(a => Name(a, "spare"));
					Ui.Answer<ConnectionProfileConfig>(d =>
					{
						Ui.Get<ListBox>(d, "ListBox_Profiles").SelectedItem = "lab";
						Ui.Click(d, "Button_RenameProfile");
						Ui.Click(d, "Button_AddProfile");
						Ui.Click(d, "Button_DeleteProfile");
						Ui.Click(d, "Button_Close");
					});
					Ui.Run(() => Ui.Click(form, "ToolStripMenuItem_ConnectionProfile"));
					Assert.Single(Global.ConnectionProfileStore);
					Assert.NotNull(Global.GetConnectionProfile("bench"));
					// The Auto Setup profile followed the rename because it refers to the
					// connection profile by name.
					Assert.Equal("bench", auto.ConnProfile);
				}
				finally
				{
					App.Stop(form);
				}
			}
		}
	}
}
