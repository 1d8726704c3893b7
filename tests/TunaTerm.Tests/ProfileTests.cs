using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace TunaTerm.Tests
{
	public class ProfileTests
	{
		/// <summary>
		/// Builds a chain of names: auto-setup "auto" names connection "lab", whose slot 0 names
		/// terminal "slow". Fixed phrase 0 is set as well.
		/// </summary>
		static void AddLinkedProfiles()
		{
			TerminalProfile tp = TerminalProfile.GetDefaultProfile();
			tp.ProfileName = "slow";
			tp.TxSilentTime = 1234;
			Global.AddTerminalProfile(tp);
			ConnectionProfile cp = new ConnectionProfile("lab");
			cp.TcpClientParams[0] = new TcpClientParameters(false, "127.0.0.1", 7);
			cp.TmProfiles[0] = "slow";
			Global.AddConnectionProfile(cp);
			AutoSetupProfile ap = new AutoSetupProfile("auto");
			ap.ConnProfile = "lab";
			Global.AddAutoSetupProfile(ap);
			Global.FixedPhrasesData[0] = Encoding.ASCII.GetBytes("hello");
		}

		static void AssertLinkedProfiles()
		{
			Assert.Equal(1234, Global.GetTerminalProfile("slow").TxSilentTime);
			ConnectionProfile cp = Global.GetConnectionProfile("lab");
			Assert.Equal("127.0.0.1", cp.TcpClientParams[0].RemoteHostName);
			Assert.Equal("slow", cp.TmProfiles[0]);
			// GetConfigured must hold for "auto" after a reload or import.
			Assert.True(Global.GetAutoSetupProfile("auto").GetConfigured());
			Assert.Equal("hello", Encoding.ASCII.GetString(Global.FixedPhrasesData[0]));
		}

		[Fact]
		public void ProfilesSavedOnExitComeBackAtStartUnlessDeletionIsChosen()
		{
			MainForm form = App.Start();
			Ui.Run(AddLinkedProfiles);
			App.Stop(form);

			form = App.Start(true);
			try
			{
				AssertLinkedProfiles();
				// Loading the saved profiles raises no message.
				Assert.Empty(Ui.Messages);
				// The deletion is chosen here, and the next start must find all three stores
				// empty.
				Ui.Run(() => Ui.Click(form, "ToolStripMenuItem_DeleteAllProfiles"));
			}
			finally
			{
				App.Stop(form);
			}

			form = App.Start(true);
			App.Stop(form);
			Assert.Empty(Global.TerminalProfileStore);
			Assert.Empty(Global.ConnectionProfileStore);
			Assert.Empty(Global.AutoSetupProfileStore);
		}

		[Fact]
		public void ExportAllThenImportReadsLinkedProfilesBackAndRefusesABrokenFile()
		{
			string folder = Path.Combine(Path.GetTempPath(), "tunaterm-export");
			// The folder starts empty, so a file left from an earlier run cannot pass the checks
			// below.
			if (Directory.Exists(folder)) Directory.Delete(folder, true);
			Directory.CreateDirectory(folder);
			MainForm form = App.Start();
			try
			{
				Ui.Run(AddLinkedProfiles);
				// The folder dialog is a private static field of Global, reached by reflection so
				// its answer can be preset.
				FolderBrowserDialog browse = (FolderBrowserDialog)typeof(Global).GetField("FolderBrowserDialog_LogFolder", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
				Ui.Answer(browse, folder);
				// The second slot uses the default terminal profile; export leaves that as it is.
				Global.GetConnectionProfile("lab").TmProfiles[1] = "(Default)";
				Ui.Run(() => Ui.Click(form, "ToolStripMenuItem_ExportAll"));
				// Export names the file after the connection profile: "lab" gives lab.tnc.
				Assert.True(File.Exists(Path.Combine(folder, "lab.tnc")));
				Assert.Equal("(Default)", Global.GetConnectionProfile("lab").TmProfiles[1]);

				// Everything is emptied, so only the import can make AssertLinkedProfiles pass.
				Global.TerminalProfileStore.Clear();
				Global.ConnectionProfileStore.Clear();
				Global.AutoSetupProfileStore.Clear();
				Global.FixedPhrasesData = new byte[36][];
				OpenFileDialog open = Ui.Get<OpenFileDialog>(form, "OpenFileDialog_ImportSettings");
				// The auto-setup file pulls in the connection and terminal files it names.
				Ui.Answer(open, Path.Combine(folder, "auto.tns"), Path.Combine(folder, "phrases.tnf"));
				// Yes answers the prompt the import raises.
				Ui.MessageAnswer = DialogResult.Yes;
				Ui.Run(() => Ui.Click(form, "ToolStripMenuItem_Import"));
				AssertLinkedProfiles();

				File.WriteAllText(Path.Combine(folder, "junk.tnt"), "not a settings file");
				Ui.Messages.Clear();
				Ui.Answer(open, Path.Combine(folder, "junk.tnt"));
				Ui.Run(() => Ui.Click(form, "ToolStripMenuItem_Import"));
				// A file that is not a settings file is reported by its name.
				Assert.Equal(new[] { "Settings file junk.tnt may be broken." }, Ui.Messages);
			}
			finally
			{
				App.Stop(form);
			}
		}
	}
}
