using System;
using System.IO;
using System.Reflection;
using Microsoft.Win32;

namespace TunaTerm.Tests
{
	/// <summary>
	/// Starts and ends the program as Program.Main and the close box do.
	/// </summary>
	public static class App
	{
		public static readonly string SettingsFolder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "/BRIDEVIA/TunaTerm";

		/// <summary>
		/// MainForm made, Global initialized and the form shown, as in Program.Main. Unless
		/// keepSettings, it starts with no saved profiles and no welcome dialog.
		/// </summary>
		public static MainForm Start(bool keepSettings = false)
		{
			Ui.ClearAnswers();
			Global.SilentMode = false;
			Global.TerminalProfileStore.Clear();
			Global.ConnectionProfileStore.Clear();
			Global.AutoSetupProfileStore.Clear();
			Global.FixedPhrasesData = new byte[36][];
			if (!keepSettings && Directory.Exists(SettingsFolder))
				Directory.Delete(SettingsFolder, true);
			// A run's first start makes the registry key, so that no registration prompt opens;
			// unless keepSettings, the version is the one seen last (no welcome), the language
			// English and the encoding UTF-8.
			if (Registry.CurrentUser.OpenSubKey(Global.RegistryLocation) == null)
				Global.Initialize(false);
			if (!keepSettings)
			{
				RegistryKey key = Registry.CurrentUser.OpenSubKey(Global.RegistryLocation, true);
				key.SetValue("Version", Assembly.GetAssembly(typeof(MainForm)).GetName().Version.ToString());
				key.SetValue("Language", 0, RegistryValueKind.DWord);
				key.SetValue("Encoding", 65001, RegistryValueKind.DWord);
				key.Close();
			}
			return Ui.Run(() =>
			{
				MainForm form = new MainForm();
				Global.Initialize(false);
				form.Show();
				return form;
			});
		}

		/// <summary>Closes the main window as its close box does, answering Yes to any question.</summary>
		public static void Stop(MainForm form)
		{
			// Callbacks of links that just ended settle first.
			Ui.Pause(200);
			Ui.MessageAnswer = System.Windows.Forms.DialogResult.Yes;
			Ui.Run(() =>
			{
				if (!form.IsDisposed)
				{
					form.Close();
					form.Dispose();
				}
			});
			Global.SilentMode = false;
			Ui.ClearAnswers();
		}
	}
}
