/*
 * Handles the main window's menu and toolbar commands for child windows, input modes, settings
 * import and sending data. Most handlers work on the active connection given by
 * Global.ActiveConnectionIndex and the per-connection, per-window tables in Global and
 * m_ChildWindow. Import reads the selected files into local buffers, following references from
 * auto-setup to connection to terminal files. It then merges the buffers into the global stores,
 * and any profile whose name already exists there is dropped. The input-mode handlers change
 * Global.ConnInputSrc and the read-only state of Tx windows, then call InputStateChange so the
 * menu and toolbar check marks match the new state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace TunaTerm
{
	public partial class MainForm : Form
	{
		#region MenuUpdate
		/// <summary>
		/// Mirrors the active connection's input source onto the check state of each paired menu
		/// item and toolbar button. Exactly one pair ends up checked. If no connection is active,
		/// or the source is not one of the four handled values, the current check states stay as
		/// they are.
		/// </summary>
		private void InputStateChange()
		{
			// Control properties must be set on the UI thread, so a call from any other thread
			// re-enters this method through Invoke and returns.
			if (this.InvokeRequired)
			{
				InputStateChangeDelegate del = delegate {InputStateChange();};
				this.Invoke(del);
				return;
			}

			if (Global.ActiveConnectionIndex >= 0)
			switch (Global.ConnInputSrc[Global.ActiveConnectionIndex])
			{
				case InputSource.Keyboard :
					ToolStripMenuItem_InputMode_Keyboard.Checked = ToolStripButton_InputMode_Keyboard.Checked = true;
					ToolStripMenuItem_InputMode_File.Checked = ToolStripButton_InputMode_File.Checked = false;
					ToolStripMenuItem_InputMode_Cascade.Checked = ToolStripButton_InputMode_Cascade.Checked = false;
					ToolStripMenuItem_InputMode_FixedPhrases.Checked = ToolStripButton_FixedPhrases.Checked = false;
					break;

				case InputSource.File :
					ToolStripMenuItem_InputMode_Keyboard.Checked = ToolStripButton_InputMode_Keyboard.Checked = false;
					ToolStripMenuItem_InputMode_File.Checked = ToolStripButton_InputMode_File.Checked = true;
					ToolStripMenuItem_InputMode_Cascade.Checked = ToolStripButton_InputMode_Cascade.Checked = false;
					ToolStripMenuItem_InputMode_FixedPhrases.Checked = ToolStripButton_FixedPhrases.Checked = false;
					break;

				case InputSource.Cascade :
					ToolStripMenuItem_InputMode_Keyboard.Checked = ToolStripButton_InputMode_Keyboard.Checked = false;
					ToolStripMenuItem_InputMode_File.Checked = ToolStripButton_InputMode_File.Checked = false;
					ToolStripMenuItem_InputMode_Cascade.Checked = ToolStripButton_InputMode_Cascade.Checked = true;
					ToolStripMenuItem_InputMode_FixedPhrases.Checked = ToolStripButton_FixedPhrases.Checked = false;
					break;

				case InputSource.FixedPhrase :
					ToolStripMenuItem_InputMode_Keyboard.Checked = ToolStripButton_InputMode_Keyboard.Checked = false;
					ToolStripMenuItem_InputMode_File.Checked = ToolStripButton_InputMode_File.Checked = false;
					ToolStripMenuItem_InputMode_Cascade.Checked = ToolStripButton_InputMode_Cascade.Checked = false;
					ToolStripMenuItem_InputMode_FixedPhrases.Checked = ToolStripButton_FixedPhrases.Checked = true;
					break;

				default :
					break;
			}
		}
		#endregion


		/// <summary>
		/// Opens the terminal settings dialog modally, owned by this form.
		/// </summary>
		private void ToolStripButton_TerminalSetting_Click(object sender, EventArgs e)
		{
			TerminalConfig tc = new TerminalConfig(false);
			tc.ShowDialog(this);
		}

		#region Clear window
		private void ToolStripMenuItem_ClearWindows_DropDownOpened(object sender, EventArgs e)
		{
			// Both clear commands index by the active connection, so they are disabled while none
			// is active (index below zero).
			this.ToolStripMenuItem_ClearActiveWindow.Enabled
				= this.ToolStripMenuItem_ClearActiveConnection.Enabled
				= (Global.ActiveConnectionIndex >= 0);
		}

		/// <summary>
		/// Clears the window that currently has MDI focus, after asking for confirmation.
		/// </summary>
		private void ToolStripMenuItem_ClearActiveWindow_Click(object sender, EventArgs e)
		{
			WindowKind window_attribute = WindowKind.Void;

			//identify the kind of window
			for (int i = 0; i < ChildWindow.WindowNum; i++)
				if (this.m_ChildWindow[Global.ActiveConnectionIndex, i] == this.ActiveMdiChild)
				{
					// The loop index is cast straight to WindowKind, so the Tx, RxAscii and
					// RxBinary values are taken to equal their child-window slot indices. The same
					// assumption is used on the RxAscii/RxBinary clear further down.
					window_attribute = (WindowKind)i;
					break;
				}

			//no child window => no operation
			if (window_attribute == WindowKind.Void) return;

			// {1:F} prints the enum's name, and the connection number is shown one-based, so index
			// 0 appears as "Connection[1]".
			DialogResult ret = ShowMessageBox(
			  string.Format(
				  Global.SelectText("接続[{0}]の{1:F}ウィンドウの内容を消去します。\nよろしいですか？"
				  , "Do you really want to delete contents in {1:F} Window of Connection[{0}]?")
				, Global.ActiveConnectionIndex + 1, window_attribute)
			  , "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question, false, DialogResult.Yes);
			if (ret == DialogResult.Yes) switch (window_attribute)
			{
			// Tx needs a cast to TxChildWindow; the two Rx kinds call ClearWindow through the base
			// type.
			case WindowKind.Tx :
				((TxChildWindow)this.m_ChildWindow[Global.ActiveConnectionIndex, ChildWindow.TxIndex]).ClearWindow();
				break;

			case WindowKind.RxAscii :
			case WindowKind.RxBinary :
				this.m_ChildWindow[Global.ActiveConnectionIndex, (byte)window_attribute].ClearWindow();
				break;

			default :
				break;
			}
		}

		/// <summary>
		/// Has no guard of its own for a negative active index; it relies on the drop-down handler
		/// above disabling this item when no connection is active.
		/// </summary>
		private void ToolStripMenuItem_ClearActiveConnection_Click(object sender, EventArgs e)
		{
			DialogResult ret = ShowMessageBox(
			  string.Format(
				  Global.SelectText("接続[{0}]のすべてのウィンドウの内容を消去します。\nよろしいですか？"
				  , "Do you really want to delete contents in all windows of Connection[{0}]?")
				  , Global.ActiveConnectionIndex + 1)
			  , "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question, false, DialogResult.Yes);
			if (ret == DialogResult.Yes)
			{
				// Only windows whose status is NowDisplayed are cleared; other slots are skipped.
				if (Global.IsWindowShown[Global.ActiveConnectionIndex, ChildWindow.TxIndex] == WindowStatus.NowDisplayed) ((TxChildWindow)this.m_ChildWindow[Global.ActiveConnectionIndex, ChildWindow.TxIndex]).ClearWindow();
				if (Global.IsWindowShown[Global.ActiveConnectionIndex, ChildWindow.RxAscIndex] == WindowStatus.NowDisplayed) this.m_ChildWindow[Global.ActiveConnectionIndex, ChildWindow.RxAscIndex].ClearWindow();
				if (Global.IsWindowShown[Global.ActiveConnectionIndex, ChildWindow.RxBinIndex] == WindowStatus.NowDisplayed) this.m_ChildWindow[Global.ActiveConnectionIndex, ChildWindow.RxBinIndex].ClearWindow();
			}
		}

		private void ToolStripMenuItem_ClearAllWindows_Click(object sender, EventArgs e)
		{
			DialogResult ret = ShowMessageBox(
			  Global.SelectText("すべてのウィンドウの内容を消去します。\nよろしいですか？"
			  , "Do you really want to delete contents in all windows?")
			  , "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question, false, DialogResult.Yes);
			if (ret == DialogResult.Yes)
			{
				// Applies the same per-window displayed check to every connection slot up to
				// Global.MaxConnection.
				for (int i = 0; i < Global.MaxConnection; i++)
				{
					if (Global.IsWindowShown[i, ChildWindow.TxIndex] == WindowStatus.NowDisplayed) ((TxChildWindow)this.m_ChildWindow[i, ChildWindow.TxIndex]).ClearWindow();
					if (Global.IsWindowShown[i, ChildWindow.RxAscIndex] == WindowStatus.NowDisplayed) this.m_ChildWindow[i, ChildWindow.RxAscIndex].ClearWindow();
					if (Global.IsWindowShown[i, ChildWindow.RxBinIndex] == WindowStatus.NowDisplayed) this.m_ChildWindow[i, ChildWindow.RxBinIndex].ClearWindow();
				}
			}
		}
		#endregion


		#region Menu
		private void ToolStripMenuItem_Window_DropDownOpened(object sender, EventArgs e)
		{
			// The Tx/RxAsc/RxBin toggles act on the active connection, so they are hidden and the
			// submenu disabled while no connection is active.
			this.ToolStripMenuItem_OpenCloseWindows.Enabled
			  = this.ToolStripMenuItem_TxWindow.Visible
			  = this.ToolStripMenuItem_RxAscWindow.Visible
			  = this.ToolStripMenuItem_RxBinWindow.Visible
			  = (Global.ActiveConnectionIndex >= 0);
			this.ToolStripMenuItem_InfoPopup.Checked = Global.PopupInfo;
		}

		private void ToolStripMenuItem_OpenCloseWindows_DropDownOpened(object sender, EventArgs e)
		{
			if (Global.ActiveConnectionIndex >= 0)
			{
				// Check marks are refreshed each time the submenu opens, so they always match the
				// current display status.
				this.ToolStripMenuItem_TxWindow.Checked
				  = (Global.IsWindowShown[Global.ActiveConnectionIndex, ChildWindow.TxIndex] == WindowStatus.NowDisplayed);
				this.ToolStripMenuItem_RxAscWindow.Checked
				  = (Global.IsWindowShown[Global.ActiveConnectionIndex, ChildWindow.RxAscIndex] == WindowStatus.NowDisplayed);
				this.ToolStripMenuItem_RxBinWindow.Checked
				  = (Global.IsWindowShown[Global.ActiveConnectionIndex, ChildWindow.RxBinIndex] == WindowStatus.NowDisplayed);
			}
		}

		/// <summary>
		/// Toggles the Tx window: a displayed window is closed, otherwise a new TxChildWindow is
		/// built for the active connection and shown. The layout is rearranged in either case.
		/// </summary>
		private void ToolStripMenuItem_TxWindow_Click(object sender, EventArgs e)
		{
			if (Global.IsWindowShown[Global.ActiveConnectionIndex, ChildWindow.TxIndex] == WindowStatus.NowDisplayed)
				this.m_ChildWindow[Global.ActiveConnectionIndex, ChildWindow.TxIndex].Close();
			else
			{
				this.m_ChildWindow[Global.ActiveConnectionIndex, ChildWindow.TxIndex] = new TxChildWindow(Global.ActiveConnectionIndex);
				this.ShowChildWindows(Global.ActiveConnectionIndex, ChildWindow.TxIndex);
			}
			this.ArrangeWindow();
		}

		/// <summary>
		/// Same toggle as the Tx window, for the ASCII receive window.
		/// </summary>
		private void ToolStripMenuItem_RxAscWindow_Click(object sender, EventArgs e)
		{
			if (Global.IsWindowShown[Global.ActiveConnectionIndex, ChildWindow.RxAscIndex] == WindowStatus.NowDisplayed)
				this.m_ChildWindow[Global.ActiveConnectionIndex, ChildWindow.RxAscIndex].Close();
			else
			{
				this.m_ChildWindow[Global.ActiveConnectionIndex, ChildWindow.RxAscIndex] = new RxAscChildWindow(Global.ActiveConnectionIndex);
				this.ShowChildWindows(Global.ActiveConnectionIndex, ChildWindow.RxAscIndex);
			}
			this.ArrangeWindow();
		}

		/// <summary>
		/// Same toggle as the Tx window, for the binary receive window.
		/// </summary>
		private void ToolStripMenuItem_RxBinWindow_Click(object sender, EventArgs e)
		{
			if (Global.IsWindowShown[Global.ActiveConnectionIndex, ChildWindow.RxBinIndex] == WindowStatus.NowDisplayed)
				this.m_ChildWindow[Global.ActiveConnectionIndex, ChildWindow.RxBinIndex].Close();
			else
			{
				this.m_ChildWindow[Global.ActiveConnectionIndex, ChildWindow.RxBinIndex] = new RxBinChildWindow(Global.ActiveConnectionIndex);
				this.ShowChildWindows(Global.ActiveConnectionIndex, ChildWindow.RxBinIndex);
			}
			this.ArrangeWindow();
		}

		private void ToolStripMenuItem_Import_Click(object sender, EventArgs e)
		{
			this.OpenFileDialog_ImportSettings.Title = Global.SelectText("インポートする設定ファイルの選択 - TunaTerm", "Select files to import - TunaTerm");
			this.OpenFileDialog_ImportSettings.Filter = Global.SelectText("つなたーむ設定ファイル (*.tnt,*.tnc,*.tns,*.tnf)|*.tnt;*.tnc;*.tns;*.tnf|ターミナル設定ファイル (*.tnt)|*.tnt|接続設定ファイル (*.tnc)|*.tnc|自動セットアップ設定ファイル (*.tns)|*.tns|定型文設定ファイル (*.tnf)|*.tnf", "TunaTerm Settings File (*.tnt,*.tnc,*.tns,*.tnf)|*.tnt;*.tnc;*.tns;*.tnf|Terminal Settings File (*.tnt)|*.tnt|Connection Settings File (*.tnc)|*.tnc|Auto-Setup Settings File (*.tns)|*.tns|Fixed Phrases Settings File (*.tnf)|*.tnf");

			// Anything other than Cancel counts as a confirmed selection.
			if (this.OpenFileDialog_ImportSettings.ShowDialog(this) != DialogResult.Cancel)
			{
				// These buffers are shared by every file in the selection. A profile pulled in as
				// a dependency is then loaded only once, and nothing reaches the global stores
				// until all files are read.
				List<TerminalProfile> tpBuffer = new List<TerminalProfile>();
				List<ConnectionProfile> cpBuffer = new List<ConnectionProfile>();
				List<AutoSetupProfile> apBuffer = new List<AutoSetupProfile>();

				foreach (string file in this.OpenFileDialog_ImportSettings.FileNames)
				{
				  // The extension is lower-cased, so ".TNT" matches as well; unknown extensions
				  // are ignored silently.
				  switch (Path.GetExtension(file).ToLower())
				  {
					  case ".tnt" :
						  ImportTerminalSettings(file, ref tpBuffer);
						  break;

					  case ".tnc" :
						  this.ImportConnectionSettings(file, ref cpBuffer, ref tpBuffer);
						  break;

					  case ".tns" :
						  this.ImportAutoSetupSettings(file, ref apBuffer, ref cpBuffer, ref tpBuffer);
						  break;

					  case ".tnf" :
						  // Fixed phrases bypass the buffers and replace the global data at once,
						  // in the order the files are processed.
						  this.ImportFixedPhrases(file, false);
						  break;

					  default :
						  break;
				  }
				}

				bool name_conflict;

				name_conflict = false;
				// Merge rule: a name that already exists in the store keeps the current profile,
				// and the imported one is discarded. One warning is shown per profile kind,
				// however many names collide.
				foreach (TerminalProfile tpIm in tpBuffer)
				{
				  bool exists = false;
				  foreach (TerminalProfile tpOther in Global.TerminalProfileStore)
				  {
					if (tpOther.ProfileName == tpIm.ProfileName)
					{
						exists = true;
						name_conflict = true;
						break;
					}
				  }
				  if (!exists) Global.AddTerminalProfile(tpIm);
				}
				if (name_conflict) ShowMessageBox(Global.SelectText("ターミナル設定で設定名の競合を発見しました。現在の設定を優先します。", "Terminal setting name conflict detected. Current settings will be used."), "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

				name_conflict = false;
				foreach (ConnectionProfile cpIm in cpBuffer)
				{
				  bool exists = false;
				  foreach (ConnectionProfile cpOther in Global.ConnectionProfileStore)
				  {
					if (cpOther.ProfileName == cpIm.ProfileName)
					{
						exists = true;
						name_conflict = true;
						break;
					}
				  }
				  if (!exists) Global.AddConnectionProfile(cpIm);
				}
				if (name_conflict) ShowMessageBox(Global.SelectText("接続設定で設定名の競合を発見しました。現在の設定を優先します。", "Connection setting name conflict detected. Current settings will be used."), "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

				name_conflict = false;
				foreach (AutoSetupProfile asIm in apBuffer)
				{
				  bool exists = false;
				  foreach (AutoSetupProfile asOther in Global.AutoSetupProfileStore)
				  {
					if (asOther.ProfileName == asIm.ProfileName)
					{
						exists = true;
						name_conflict = true;
						break;
					}
				  }
				  if (!exists) Global.AddAutoSetupProfile(asIm);
				}
				if (name_conflict) ShowMessageBox(Global.SelectText("自動セットアップ設定で設定名の競合を発見しました。現在の設定を優先します。", "Auto-setup setting name conflict detected. Current settings will be used."), "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		/// <summary>
		/// Replaces the whole fixed-phrase table with the file's contents. When suppress_msg is
		/// false the user is asked first, and answering No leaves the table unchanged.
		/// </summary>
		private void ImportFixedPhrases(string file, bool suppress_msg)
		{
			if
			(
			   !suppress_msg
			&& ShowMessageBox(
			   string.Format(
				   Global.SelectText("定型文設定ファイル {0} は、現在の定型文設定を上書きします。\nよろしいですか？"
				   , "Fixed phrases settings file {0} will overwrite the current settings.\nDo you want to proceed?")
				   , Path.GetFileName(file))
			   , "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question, false, DialogResult.Yes)
			  == DialogResult.No
			) return;

			try
			{
				// The serializer is built from the runtime type of the current table, and the
				// result is cast to byte[][].
				XmlSerializer s = new XmlSerializer(Global.FixedPhrasesData.GetType(), "http://schemas.tunaterm.example/tunaterm");
				using (FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read))
					Global.FixedPhrasesData = (byte[][])s.Deserialize(fs);
			}
			catch
			{
				ShowMessageBox(
					string.Format(Global.SelectText("設定ファイル {0} は、内容が壊れています。", "Settings file {0} may be broken."), Path.GetFileName(file))
					, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Reads one auto-setup profile and adds it to apBuffer, provided its connection profile
		/// can be resolved. That connection profile is looked for first in cpBuffer and then in a
		/// sibling .tnc file, which may in turn pull in .tnt files.
		/// </summary>
		private void ImportAutoSetupSettings(string file, ref List<AutoSetupProfile> apBuffer, ref List<ConnectionProfile> cpBuffer, ref List<TerminalProfile> tpBuffer)
		{
			try
			{
				XmlSerializer s = new XmlSerializer(typeof(AutoSetupProfile), "http://schemas.tunaterm.example/tunaterm");
				AutoSetupProfile asTemp;
				using (FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read))
					asTemp = (AutoSetupProfile)s.Deserialize(fs);

				bool exists = false;
				// A second file with an auto-setup name already in the buffer is ignored, so the
				// first one read wins.
				foreach (AutoSetupProfile asAlreadyIn in apBuffer) if (asAlreadyIn.ProfileName == asTemp.ProfileName)
				{
					exists = true;
					break;
				}
				if (!exists)
				{
					// A profile with no connection-profile name cannot be resolved and is reported
					// as broken.
					if (asTemp.ConnProfile == null)
					{
						ShowMessageBox(
							string.Format(Global.SelectText("設定ファイル {0} は、内容が壊れています。", "Settings file {0} may be broken."), Path.GetFileName(file))
							, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
						return;
					}

					exists = false;
					// The connection profile is looked up only among those gathered during this
					// import, not in Global.ConnectionProfileStore.
					foreach (ConnectionProfile cp in cpBuffer) if (cp.ProfileName == asTemp.ConnProfile)
					{
						exists = true;
						break;
					}
					if (!exists)
					{
						// The dependency is expected next to the referencing file, named after the
						// profile. For example, C:\cfg\a.tns naming "Lab" leads to C:\cfg\Lab.tnc.
						string cp_file = Path.GetDirectoryName(file) + "\\" + asTemp.ConnProfile + ".tnc";
						if (File.Exists(cp_file))
						{
							// A broken file reports itself and adds nothing; this profile is then
							// dropped too.
							ImportConnectionSettings(cp_file, ref cpBuffer, ref tpBuffer);
							// Re-checking the buffer covers a .tnc whose own profile name differs
							// from the one referenced.
							exists = cpBuffer.Exists(cp => cp.ProfileName == asTemp.ConnProfile);
						}
						else
						{
							ShowMessageBox(string.Format(
								  Global.SelectText("自動セットアップ設定ファイル {0} に必要な接続設定ファイル {1} が見つかりませんでした。\nこの設定の読み込みを中止します。"
								  , "Connection settings file {1}, required by auto-setup settings file {0}, was not found.\nImporting this file aborted.")
								, Path.GetFileName(file), Path.GetFileName(cp_file))
							  , "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						}
					}
					if (exists)
					{
						// Entries naming files that do not exist on this machine are nulled, with
						// a warning for each. Null and empty entries are left as they are.
						for (int i = 0; i < asTemp.FileToSend.Length; i++)
						if (asTemp.FileToSend[i] != null && asTemp.FileToSend[i] != "" && !(File.Exists(asTemp.FileToSend[i])))
						{
							ShowMessageBox(string.Format(
								  Global.SelectText("送信指定ファイル {0} は、このコンピュータに存在しません。この設定を削除します。"
								  , "File {0}, designated to be transferred, does not exist. This settings will be deleted.")
								, Path.GetFileName(asTemp.FileToSend[i]))
							  , "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							asTemp.FileToSend[i] = null;
						}

						apBuffer.Add(asTemp);
					}
				}
			}
			catch
			{
				ShowMessageBox(
					string.Format(Global.SelectText("設定ファイル {0} は、内容が壊れています。", "Settings file {0} may be broken."), Path.GetFileName(file))
					, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		
		/// <summary>
		/// Reads one connection profile into cpBuffer and resolves each terminal-profile slot it
		/// names. The usual source is tpBuffer or a sibling .tnt file; a slot that cannot be
		/// resolved is set to null, which the messages describe as falling back to the default
		/// terminal settings.
		/// </summary>
		private void ImportConnectionSettings(string file, ref List<ConnectionProfile> cpBuffer, ref List<TerminalProfile> tpBuffer)
		{
			try
			{
				XmlSerializer s = new XmlSerializer(typeof(ConnectionProfile), "http://schemas.tunaterm.example/tunaterm");
				ConnectionProfile cpTemp;
				using (FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read))
					cpTemp = (ConnectionProfile)s.Deserialize(fs);

				bool exists = false;
				// As with the other importers, a name already in the buffer means this file is
				// skipped entirely.
				foreach (ConnectionProfile cpAlreadyIn in cpBuffer) if (cpAlreadyIn.ProfileName == cpTemp.ProfileName)
				{
					exists = true;
					break;
				}
				if (!exists)
				{
					for (int i = 0; i < cpTemp.TmProfiles.Length; i++)
					if (cpTemp.TmProfiles[i] != null)
					{
						exists = false;
						foreach (TerminalProfile tp in tpBuffer) if (cpTemp.TmProfiles[i] == tp.ProfileName)
						{
							exists = true;
							break;
						}
						if (!exists)
						{
							// Same sibling-file rule as for auto-setup: "<folder of this
							// file>\<slot name>.tnt".
							string tp_file = Path.GetDirectoryName(file) + "\\" + cpTemp.TmProfiles[i] + ".tnt";
							if (File.Exists(tp_file))
							{
								// A broken file reports itself and adds nothing; the slot then falls
								// back to the defaults too.
								ImportTerminalSettings(tp_file, ref tpBuffer);
								// The lambda reads i while the loop is still on that index, so it
								// checks the slot currently being processed.
								if (!tpBuffer.Exists(tp => tp.ProfileName == cpTemp.TmProfiles[i]))
									cpTemp.TmProfiles[i] = null;
							}
							else
							{
								ShowMessageBox(string.Format(
									  Global.SelectText("接続設定ファイル {0} に必要なターミナル設定ファイル {1} が見つかりませんでした。\n既定のターミナル設定を利用します。"
									  , "Terminal settings file {1}, required by connection settings file {0}, was not found.\nDefault terminal settings are used instead.")
									, Path.GetFileName(file), Path.GetFileName(tp_file))
								  , "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
								cpTemp.TmProfiles[i] = null;
							}
						}
					}

					// Log folders that do not exist here are replaced with the current user's
					// Desktop path, so logging has an existing target.
					for (int i = 0; i < cpTemp.LogFolders.Length; i++)
					{
						if (cpTemp.LogFolders[i] != null && !Directory.Exists(cpTemp.LogFolders[i]))
						{
							ShowMessageBox(string.Format(
								  Global.SelectText("ログフォルダ\n{0}\nは、このコンピュータに存在しません。デスクトップに変更します。"
								  , "Log folder\n{0}\ndoes not exist. Will be changed to Desktop.")
								, cpTemp.LogFolders[i])
							  , "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							cpTemp.LogFolders[i] = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
						}
					}

					cpBuffer.Add(cpTemp);
				}
			}
			catch
			{
				ShowMessageBox(
					string.Format(Global.SelectText("設定ファイル {0} は、内容が壊れています。", "Settings file {0} may be broken."), Path.GetFileName(file))
					, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Deserializes one terminal profile and appends it to tpBuffer unless a profile with that
		/// name is already there. Any read or parse error is reported, and nothing is added.
		/// </summary>
		private void ImportTerminalSettings(string file, ref List<TerminalProfile> tpBuffer)
		{
			try
			{
				XmlSerializer s = new XmlSerializer(typeof(TerminalProfile), "http://schemas.tunaterm.example/tunaterm");
				TerminalProfile tpTemp;
				using (FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read))
					tpTemp = (TerminalProfile)s.Deserialize(fs);

				bool exists = false;
				foreach (TerminalProfile tpAlreadyIn in tpBuffer) if (tpAlreadyIn.ProfileName == tpTemp.ProfileName)
				{
					exists = true;
					break;
				}
				if (!exists) tpBuffer.Add(tpTemp);
			}
			catch
			{
				ShowMessageBox(
					string.Format(Global.SelectText("設定ファイル {0} は、内容が壊れています。", "Settings file {0} may be broken."), Path.GetFileName(file))
					, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Opens the connection profile dialog. If the user asks to connect with a profile that
		/// reports itself configured, a connection is set up in every slot (up to
		/// Global.UserMaxConnection) that has serial, TCP client, TCP server or UDP parameters.
		/// </summary>
		private void ToolStripMenuItem_ConnectionProfile_Click(object sender, EventArgs e)
		{
			ConnectionProfileConfig cpc = new ConnectionProfileConfig(true, null);
			cpc.ShowDialog(this);
			if (cpc.TryConnect && cpc.SelectedConnectionProfile.GetConfigured())
			{
				for (int i = 0; i < Global.UserMaxConnection; i++)
				{
					if
					(
						   cpc.SelectedConnectionProfile.SerialParams[i] != null
						|| cpc.SelectedConnectionProfile.TcpClientParams[i] != null
						|| cpc.SelectedConnectionProfile.TcpServerParams[i] != null
						|| cpc.SelectedConnectionProfile.UdpParams[i] != null
					)
					{
						// All three windows of the slot are marked DisplayRequired before
						// SetupNewConnection runs for that slot.
						Global.IsWindowShown[i, ChildWindow.TxIndex] =
						Global.IsWindowShown[i, ChildWindow.RxAscIndex] =
						Global.IsWindowShown[i, ChildWindow.RxBinIndex] = WindowStatus.DisplayRequired;

						SetupNewConnection(cpc.SelectedConnectionProfile, i);
						// The form is repainted and the UI thread pauses 200 ms after each
						// connection before the next slot is handled.
						this.Refresh();
						Thread.Sleep(200);
					}
				}
			}
			// The dialog's results are read after ShowDialog returns, and only then is it closed.
			cpc.Close();
		}
		#endregion

		/// <summary>
		/// Sends one fixed phrase on the given connection; null or empty phrases are skipped. A
		/// displayed Tx window handles the transmission, and otherwise the bytes go straight to the
		/// connection.
		/// </summary>
		public void FixedPhrases_SendExecuted(int conn_index, int data_index)
		{
			if (Global.FixedPhrasesData[data_index] != null && Global.FixedPhrasesData[data_index].Length > 0)
			{
				if (Global.IsWindowShown[conn_index, ChildWindow.TxIndex] == WindowStatus.NowDisplayed)
					((TxChildWindow)this.m_ChildWindow[conn_index, ChildWindow.TxIndex]).FixedPhrasesTransmission(Global.FixedPhrasesData[data_index]);
				else Global.Connection[conn_index].Send(Global.FixedPhrasesData[data_index], 0, Global.FixedPhrasesData[data_index].Length);
			}
		}

		#region Easy
		/// <summary>
		/// Maps a shortcut menu item to the fixed phrase with the same position among the first ten
		/// drop-down items. For example, the third item sends FixedPhrasesData[2].
		/// </summary>
		private void EasyTransmission_ShortcutExecuted(object sender, EventArgs e)
		{
			if (Global.ActiveConnectionIndex < 0) return;

			for (int i = 0; i < 10; i++) if (sender == this.ToolStripMenuItem_EzTransShortcut.DropDownItems[i])
			{
				// Unlike FixedPhrases_SendExecuted, nothing is sent when the active connection's
				// Tx window is not displayed.
				if (Global.FixedPhrasesData[i] != null && Global.FixedPhrasesData[i].Length > 0
				&& Global.IsWindowShown[Global.ActiveConnectionIndex, ChildWindow.TxIndex] == WindowStatus.NowDisplayed)
					((TxChildWindow)this.m_ChildWindow[Global.ActiveConnectionIndex, ChildWindow.TxIndex]).FixedPhrasesTransmission(Global.FixedPhrasesData[i]);
				return;
			}
		}
		#endregion

		#region FileTransfer
		/// <summary>
		/// Convenience overload that sends on the active connection.
		/// </summary>
		public void ExecFileTransfer(string filename, byte[] data, FileTransferStatus status)
		{
			this.ExecFileTransfer(Global.ActiveConnectionIndex, filename, data, status);
		}

		/// <summary>
		/// Routes file data through the Tx window when it is displayed; otherwise data.Length bytes
		/// are sent directly on the connection. The time of each call is recorded in
		/// Global.LastFileTransferExec.
		/// </summary>
		public void ExecFileTransfer(int index, string filename, byte[] data, FileTransferStatus status)
		{
			if (Global.IsWindowShown[index, ChildWindow.TxIndex] == WindowStatus.NowDisplayed)
				((TxChildWindow)this.m_ChildWindow[index, ChildWindow.TxIndex]).FileTransfer(filename, data, status);
			else Global.Connection[index].Send(data, 0, data.Length);
			Global.LastFileTransferExec = DateTime.Now;
		}

		/// <summary>
		/// Reads the byte counters kept by the connection object at that index.
		/// </summary>
		public UInt64 GetSentCount(int index)
		{
			return Global.Connection[index].SentCount;
		}
		public UInt64 GetReceivedCount(int index)
		{
			return Global.Connection[index].ReceivedCount;
		}
		#endregion

		#region InputMode
		/// <summary>
		/// Puts the active connection into file input mode for the duration of the modal
		/// FileTransfer dialog. Leaving cascade mode first requires confirmation.
		/// </summary>
		private void ToolStripMenuItem_InputMode_File_Click(object sender, EventArgs e)
		{
			if (Global.ActiveConnectionIndex  < 0)
				return;
			if (Global.ConnInputSrc[Global.ActiveConnectionIndex] == InputSource.Cascade
			 && CheckCancelCascade() == DialogResult.No)
				return;

			// Set file transfer mode
			Global.CascadedFrom[Global.ActiveConnectionIndex] = -1;
			Global.ConnInputSrc[Global.ActiveConnectionIndex] = InputSource.File;
			// Every other established connection that is on keyboard input is also switched to
			// file mode. For each connection now in file mode with a displayed Tx window, pending
			// input is sent and the window is made read-only.
			for (int i = 0; i < Global.MaxConnection; i++)
			{
				if (Global.ConnectionTypeList[i] != ConnectionType.Void && Global.ConnInputSrc[i] == InputSource.Keyboard)
					Global.ConnInputSrc[i] = InputSource.File;
				if (Global.ConnInputSrc[i] == InputSource.File && Global.IsWindowShown[i, ChildWindow.TxIndex] == WindowStatus.NowDisplayed)
				{
					((TxChildWindow)this.m_ChildWindow[i, ChildWindow.TxIndex]).SendWaitingData();
					this.m_ChildWindow[i, ChildWindow.TxIndex].SetReadOnly(true);
				}
			}
			// Updates the check marks to file mode before the modal dialog blocks this handler.
			InputStateChange();

			// Open File Transfer dialog
			FileTransfer ft = new FileTransfer();
			ft.ShowDialog(this);

			// Reset window mode
			for (int i = 0; i < Global.MaxConnection; i++)
			if (Global.ConnInputSrc[i] == InputSource.File)
			{
				Global.ConnInputSrc[i] = InputSource.Keyboard;
				if (Global.IsWindowShown[i, ChildWindow.TxIndex] == WindowStatus.NowDisplayed) this.m_ChildWindow[i, ChildWindow.TxIndex].SetReadOnly(false);
			}
			InputStateChange();
		}

		/// <summary>
		/// Configures cascading between connections. This needs the licensed flag and at least two
		/// established connections, and the whole input-source table is rebuilt from the dialog's
		/// result.
		/// </summary>
		private void ToolStripMenuItem_InputMode_Cascade_Click(object sender, EventArgs e)
		{
			//unlicensed?
			if (!Global.Licensed)
			{
				ShowMessageBox(Global.SelectText("この機能は、登録ユーザーのみ利用できます。", "This function is for registered users only."), "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}

			//fewer than two connections established
			if (Global.ConnectionCount < 2)
			{
				ShowMessageBox(Global.SelectText("カスケード接続を行うには、2つ以上の接続が確立されている必要があります。", "Cascade connection requires at least 2 active connections."), "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}

			//open config dialog
			CascadeConfig cc = new CascadeConfig();
			cc.ShowDialog(this);
			// If the dialog was not confirmed as configured, no input source changes.
			if (cc.Configured)
				for (int i = 0; i < Global.MaxConnection; i++)
				{
					// A connection becomes cascaded only when it exists and its CascadedFrom index
					// points to a connection that also exists. Every other slot, including one in
					// file mode, is reset to keyboard input.
					if (Global.Connection[i] != null && Global.CascadedFrom[i] >= 0 && Global.Connection[Global.CascadedFrom[i]] != null)
					{
						Global.ConnInputSrc[i] = InputSource.Cascade;
						if (Global.IsWindowShown[i, ChildWindow.TxIndex] == WindowStatus.NowDisplayed)
						{
							((TxChildWindow)this.m_ChildWindow[i, ChildWindow.TxIndex]).SendWaitingData();
							this.m_ChildWindow[i, ChildWindow.TxIndex].SetReadOnly(true);
						}
					}
					else
					{
						Global.ConnInputSrc[i] = InputSource.Keyboard;
						if (Global.IsWindowShown[i, ChildWindow.TxIndex] == WindowStatus.NowDisplayed)
							this.m_ChildWindow[i, ChildWindow.TxIndex].SetReadOnly(false);
					}
				}
			cc.Close();

			InputStateChange();
		}

		/// <summary>
		/// Returns the active connection to keyboard input and makes its Tx window editable.
		/// Nothing happens when no connection is active or it is already on keyboard input, and
		/// leaving cascade mode needs confirmation.
		/// </summary>
		private void ToolStripMenuItem_InputMode_Keyboard_Click(object sender, EventArgs e)
		{
			if (Global.ActiveConnectionIndex  < 0 || Global.ConnInputSrc[Global.ActiveConnectionIndex] == InputSource.Keyboard)
				return;
			if (Global.ConnInputSrc[Global.ActiveConnectionIndex] == InputSource.Cascade
			 && CheckCancelCascade() == DialogResult.No)
				return;

			Global.CascadedFrom[Global.ActiveConnectionIndex] = -1;
			Global.ConnInputSrc[Global.ActiveConnectionIndex] = InputSource.Keyboard;
			if (Global.IsWindowShown[Global.ActiveConnectionIndex, ChildWindow.TxIndex] == WindowStatus.NowDisplayed)
				this.m_ChildWindow[Global.ActiveConnectionIndex, ChildWindow.TxIndex].SetReadOnly(false);

			InputStateChange();
		}

		/// <summary>
		/// Asks whether to give up the active connection's cascade setting; callers go ahead unless
		/// the answer is No.
		/// </summary>
		private DialogResult CheckCancelCascade()
		{
			return ShowMessageBox(Global.SelectText("指定された処理を行うとカスケード接続は解除されます。\n続けますか？"
								  ,"Cascade setting on this connection will be cancelled if you proceed.\nDo you really want to continue?")
								  , "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question, false, DialogResult.Yes);
		}
		#endregion
	}
}
