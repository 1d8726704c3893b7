using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace TunaTerm.Tests
{
	public class StartTests
	{
		[Fact]
		public void FirstLaunchShowsWelcomeAndRegistrationThenTheMainWindow()
		{
			// With the registry key gone, this start counts as a first launch.
			Ui.RemoveRegistry();
			bool welcome = false, password = false;
			// Drops answers left by other tests before these two are set.
			Ui.ClearAnswers();
			Ui.Answer<Welcome>(f => { welcome = true; Ui.Click(f, "Button_Start"); });
			Ui.Answer<Password>(f => { password = true; Ui.Click(f, "Button_Cancel"); });
			Global.TerminalProfileStore.Clear();
			MainForm form = Ui.Run(() =>
			{
				MainForm f = new MainForm();
				Global.Initialize(false);
				f.Show();
				return f;
			});
			try
			{
				Assert.True(welcome);
				Assert.True(password);
				Assert.True(Global.FirstLaunch);
				Assert.False(Global.Licensed);
				Assert.Equal(1, Global.UserMaxConnection);
				Assert.Equal("TunaTerm [version 6.0]", Ui.Run(() => form.Text));
			}
			finally
			{
				App.Stop(form);
			}
			// The next start is no first launch, and the version seen is kept: no welcome again.
			form = App.Start(true);
			// This start must find the registry written by the first one.
			try
			{
				Assert.False(Global.FirstLaunch);
				Assert.Null(Ui.Find<Welcome>());
			}
			finally
			{
				App.Stop(form);
			}
		}
	
		[Fact]
		public void ASecondCopyIsRefusedAndSlashSStartsWithoutMessages()
		{
			MethodInfo main = typeof(Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
			if (System.IO.Directory.Exists(App.SettingsFolder))
				System.IO.Directory.Delete(App.SettingsFolder, true);
			// The running copy holds the mutex that Program.Main names after the product, TunaTerm.
			string product = typeof(Program).Assembly.GetCustomAttribute<AssemblyProductAttribute>().Product;
			// The mutex is taken here, with initial ownership, so Main sees another copy running.
			using (Mutex running = new Mutex(true, product))
			{
				Ui.ClearAnswers();
				// No arguments, so the refusal is shown as a message box.
				Ui.Run(() => main.Invoke(null, new object[] { new string[0] }));
				Assert.Equal(new[] { "You cannot start more than 1 TunaTerms!" }, Ui.Messages);
				Assert.False(Global.SilentMode);

				Ui.Messages.Clear();
				// "/S" suppresses the message and sets SilentMode, which is reset afterwards for
				// the other tests.
				Ui.Run(() => main.Invoke(null, new object[] { new[] { "/S" } }));
				Assert.Empty(Ui.Messages);
				Assert.True(Global.SilentMode);
				Global.SilentMode = false;
			}
		}
	}
}
