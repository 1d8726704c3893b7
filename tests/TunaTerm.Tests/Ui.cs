using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;

namespace TunaTerm.Tests
{
	/// <summary>
	/// Runs the program's forms on one UI thread with a message loop of its own, as Program.Main
	/// does, and answers the modal dialogs and message boxes that a step opens.
	/// </summary>
	public static class Ui
	{
		static Control s_Marshal;
		static readonly List<KeyValuePair<Func<Form, bool>, Action<Form>>> s_Answers = new List<KeyValuePair<Func<Form, bool>, Action<Form>>>();
		/// <summary>Texts of the message boxes shown, in order.</summary>
		public static readonly List<string> Messages = new List<string>();
		/// <summary>The button a message box is closed with.</summary>
		public static DialogResult MessageAnswer = DialogResult.OK;

		static Ui()
		{
			// HOME is the tests' own (test.runsettings): start from an empty registry and folder.
			string home = Environment.GetEnvironmentVariable("HOME");
			if (home != null && home.StartsWith("/tmp/") && Directory.Exists(home))
				Directory.Delete(home, true);
			// The thread touches no static field before the constructor ends.
			ManualResetEvent ready = new ManualResetEvent(false);
			Control marshal = null;
			Thread thread = new Thread(() =>
			{
				marshal = new Control();
				marshal.CreateControl();
				System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
				timer.Interval = 50;
				timer.Tick += delegate { AnswerDialogs(); };
				timer.Start();
				ready.Set();
				Application.Run();
			});
			thread.SetApartmentState(ApartmentState.STA);
			thread.IsBackground = true;
			thread.Start();
			ready.WaitOne();
			s_Marshal = marshal;
		}

		public static void Run(Action action)
		{
			s_Marshal.Invoke(action);
		}

		/// <summary>Starts the action on the UI thread and returns at once, e.g. to open a modeless wait.</summary>
		public static void Post(Action action)
		{
			s_Marshal.BeginInvoke(action);
		}

		public static T Run<T>(Func<T> func)
		{
			return (T)s_Marshal.Invoke(func);
		}

		/// <summary>Waits, with the UI thread running, until the condition holds on it.</summary>
		public static void WaitFor(Func<bool> condition, string what, int milliseconds = 10000)
		{
			DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
			while (!Run(condition))
			{
				if (DateTime.Now > end)
					throw new TimeoutException("Timed out waiting for " + what);
				Thread.Sleep(50);
			}
		}

		/// <summary>Lets the UI thread work for a while.</summary>
		public static void Pause(int milliseconds)
		{
			Thread.Sleep(milliseconds);
			Run(() => { });
		}

		/// <summary>The next form of type T that opens gets this action, once.</summary>
		public static void Answer<T>(Action<T> action) where T : Form
		{
			lock (s_Answers)
				s_Answers.Add(new KeyValuePair<Func<Form, bool>, Action<Form>>(f => f is T, f => action((T)f)));
		}

		/// <summary>
		/// The next time this folder dialog opens, the folder is chosen and OK pressed; a file
		/// dialog gets the names typed in its name box ("a" "b" for several) and Open pressed.
		/// </summary>
		public static void Answer(CommonDialog dialog, params string[] choice)
		{
			lock (s_Answers)
				s_Answers.Add(new KeyValuePair<Func<Form, bool>, Action<Form>>(f => f == Get(dialog, "form"), f =>
				{
					if (dialog is FolderBrowserDialog)
					{
						((FolderBrowserDialog)dialog).SelectedPath = choice[0];
						f.DialogResult = DialogResult.OK;
						return;
					}
					Get<ComboBox>(dialog, "fileNameComboBox").Text = choice.Length == 1 ? choice[0] : "\"" + string.Join("\" \"", choice) + "\"";
					Get<Button>(dialog, "openSaveButton").PerformClick();
				}));
		}

		public static void ClearAnswers()
		{
			lock (s_Answers)
				s_Answers.Clear();
			Messages.Clear();
			MessageAnswer = DialogResult.OK;
		}

		// Forms answered while they stay open; a dialog shown again is answered again.
		static readonly List<Form> s_Answered = new List<Form>();

		static void AnswerDialogs()
		{
			s_Answered.RemoveAll(f => !f.Visible);
			foreach (Form form in new List<Form>(OpenForms()))
			{
				if (!form.Visible || s_Answered.Contains(form))
					continue;
				if (form.GetType().Name == "MessageBoxForm")
				{
					s_Answered.Add(form);
					Messages.Add((string)Get(form, "msgbox_text"));
					form.DialogResult = MessageAnswer;
					continue;
				}
				Action<Form> action = null;
				lock (s_Answers)
				{
					int i = s_Answers.FindIndex(a => a.Key(form));
					if (i >= 0)
					{
						action = s_Answers[i].Value;
						s_Answers.RemoveAt(i);
					}
				}
				if (action != null)
				{
					s_Answered.Add(form);
					form.BeginInvoke(action, form);
				}
			}
		}

		static IEnumerable<Form> OpenForms()
		{
			foreach (Form f in Application.OpenForms)
				yield return f;
		}

		public static T Find<T>() where T : Form
		{
			foreach (Form f in OpenForms())
				if (f is T) return (T)f;
			return null;
		}

		// Reflection into the program's private members: the handlers a click runs, the controls.
		const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

		public static object Get(object target, string name)
		{
			for (Type t = target.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(name, All);
				if (f != null) return f.GetValue(target);
				PropertyInfo p = t.GetProperty(name, All);
				if (p != null) return p.GetValue(target, null);
			}
			throw new MissingMemberException(target.GetType().Name, name);
		}

		public static T Get<T>(object target, string name)
		{
			return (T)Get(target, name);
		}

		public static object Call(object target, string name, params object[] args)
		{
			for (Type t = target.GetType(); t != null; t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(All))
				{
					if (m.Name == name && m.GetParameters().Length == args.Length)
					{
						try { return m.Invoke(m.IsStatic ? null : target, args); }
						catch (TargetInvocationException e) { throw e.InnerException; }
					}
				}
			}
			throw new MissingMethodException(target.GetType().Name, name);
		}

		/// <summary>Clicks a button or menu item of a form, as the user does.</summary>
		public static void Click(object form, string control)
		{
			object c = Get(form, control);
			if (c is Button) ((Button)c).PerformClick();
			else ((ToolStripItem)c).PerformClick();
		}

		public static void RemoveRegistry()
		{
			if (Registry.CurrentUser.OpenSubKey(Global.RegistryLocation) != null)
				Registry.CurrentUser.DeleteSubKeyTree(Global.RegistryLocation);
		}
	}
}
