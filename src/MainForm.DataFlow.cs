/*
 * Routes data between connections and the main window: connection threads raise transmit and
 * receive events, and each handler moves onto the UI thread with Invoke before touching child
 * windows. For each connection index, Tx data goes to the Tx window and the logs, while Rx data
 * goes to both Rx windows, the Rx log and every connection cascaded from it. Chat mode frames a
 * message with a seven-byte header (a 0xFD, 'C', ')' marker, RGB colour and a name length)
 * followed by the sender name. Per-index state in Global, such as LastReceivedClientName and the
 * last tag times, decides when name headers and time tags are inserted. The remaining handlers
 * keep the client toolbar, status bar and log controls in step, and save settings when the form
 * closes.
 */
namespace TunaTerm
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using System.IO;
	using System.Threading;

	public partial class MainForm : Form
	{
		/// <summary>
		/// Prepares a server connection slot: it counts the connection, resets the slot's chat
		/// state, subscribes to its events, creates its three child windows and shows the ones
		/// requested. The subscribed handlers index m_ChildWindow for this slot, and those windows
		/// are created a few lines below.
		/// </summary>
		private void ServerReady(int index)
		{
			Global.ConnectionCount++;

			// From now on the status bar is refreshed by this timer's Tick on the UI thread.
			Timer_UpdateStatusBar.Enabled = true;

			// Each new server starts outside chat mode, with the default server name used in chat
			// headers, and takes its input from the keyboard rather than a file.
			Global.IsChatMode[index] = false;
			Global.ServerName[index] = "Server";
			Global.ConnInputSrc[index] = InputSource.Keyboard;

			(Global.Connection[index] as ServerConnection).ConnectedEvent += (_index, _client) => ServerConnected(_index, _client);
			(Global.Connection[index] as ServerConnection).DataTransmittedEvent += (_index, _client, _data, _original) => ServerDataTransmitted(_index, _client, _data, _original);
			(Global.Connection[index] as ServerConnection).DataReceivedEvent += (_index, _client, _data) => ServerDataReceived(_index, _client, _data);

			// The windows exist before the display loop runs, so ShowChildWindows can find them.
			// Only windows whose status is DisplayRequired are shown.
			m_ChildWindow[index, ChildWindow.TxIndex] = new TxChildWindow(index);
			m_ChildWindow[index, ChildWindow.RxAscIndex] = new RxAscChildWindow(index);
			m_ChildWindow[index, ChildWindow.RxBinIndex] = new RxBinChildWindow(index);

			for (int i = 0; i < ChildWindow.WindowNum; i++)
			{
				if (Global.IsWindowShown[index, i] == WindowStatus.DisplayRequired)
				{
					ShowChildWindows(index, i);
				}
			}

			ArrangeWindow();

			HideWaitingForm();

			// A value of -1 makes the client rename and send-enable handlers do nothing until
			// UpdateClientBar records a server connection as active.
			m_LastActiveConnectionIndex = -1;
		}

		/// <summary>
		/// Refreshes the title bars of this slot's displayed windows and rebuilds the client
		/// toolbar when a client connects. The client argument is not used.
		/// </summary>
		private void ServerConnected(int index, int client)
		{
			for (int i = 0; i < ChildWindow.WindowNum; i++)
			{
				if (Global.IsWindowShown[index, i] == WindowStatus.NowDisplayed)
				{
					m_ChildWindow[index, i].UpdateTitleBar();
				}
			}

			UpdateClientBar();
		}

		private delegate void ClientDataTransmittedDelegateForChildWindow(int index, byte[] data);

		/// <summary>
		/// Handles bytes sent on a client connection. With file input, only the Tx log is written,
		/// on the calling thread, and the windows and the Tx time-tag timer are left untouched.
		/// </summary>
		private void ClientDataTransmitted(int index, byte[] data)
		{
			if (Global.ConnInputSrc[index] == InputSource.File)
			{
				Global.Connection[index].WriteTxLog(data);
				return;
			}

			if (InvokeRequired)
			{
				ClientDataTransmittedDelegateForChildWindow d =
					(_index, _data) => ClientDataTransmitted(_index, _data);
				// Invoke is retried every 10 ms until it succeeds. Any exception, for example
				// while the form is not ready, is swallowed and retried. The calling thread blocks
				// until then, or until the form is disposed, when the data is dropped.
				while (true)
				{
					try
					{
						this.Invoke(d, new object[] { index, data });
						break;
					}
					catch
					{
						if (IsDisposed || Disposing)
							break;
						Thread.Sleep(10);
					}
				}
			}
			else
			{
				// A null chunk is dropped once it reaches the UI thread.
				if (data == null)
				{
					return;
				}

				// With Tx time tags on, a chunk ending in CR or LF stops the silence timer and
				// tags the Tx window at once. Any other chunk rearms the one-shot timer to fire
				// TxSilentTime ms from now. Example with TxSilentTime 500: "ab" arms the timer,
				// and "c\r" arriving within 500 ms stops it and tags immediately.
				if (Global.ConnectionTerminalProfile[index].UseTxTimeTag)
				{
					if (data[data.Length - 1] == '\x0D' || data[data.Length - 1] == '\x0A')
					{
						m_TxTagTimer[index].Change(Timeout.Infinite, Timeout.Infinite); 
						(m_ChildWindow[index, ChildWindow.TxIndex] as TxChildWindow).AppendTxTimeTag();
					}
					else
					{
						m_TxTagTimer[index].Change(Global.ConnectionTerminalProfile[index].TxSilentTime, Timeout.Infinite); 
					}

					// The Tx log gets its own time tag only when at least TxSilentTime ms have
					// passed since LastTxTagAdded. UpdateTxTagAdded runs for every chunk, whether
					// or not a tag was written.
					if ((DateTime.Now - Global.Connection[index].LastTxTagAdded).TotalMilliseconds >= Global.ConnectionTerminalProfile[index].TxSilentTime)
					{
						Global.Connection[index].WriteTxLogTimeTag();
					}

					Global.Connection[index].UpdateTxTagAdded();
				}
				else
				{
					// Without time tags, a line ending only makes the Tx window start a new line.
					if (data[data.Length - 1] == '\x0D' || data[data.Length - 1] == '\x0A')
					{
						(m_ChildWindow[index, ChildWindow.TxIndex] as TxChildWindow).AppendLineBreak();
					}
				}

				Global.Connection[index].WriteTxLog(data);
			}
		}

		private delegate void AppendTxTimeTagDelegate(object state);

		/// <summary>
		/// Appends a delayed Tx time tag. The state argument carries the connection index as a
		/// boxed int, and the call is first marshalled to the UI thread synchronously. The tag
		/// receives the silence time as its TimeSpan argument.
		/// </summary>
		private void AppendTxTimeTag(object state)
		{
			if (this.InvokeRequired)
			{
				AppendTxTimeTagDelegate d = (_state) => AppendTxTimeTag(_state);
				this.Invoke(d, new object[] { state });
				return;
			}

			// A Tx window closed since the timer started gets no tag.
			if (Global.IsWindowShown[(int)state, ChildWindow.TxIndex] != WindowStatus.NowDisplayed)
				return;
			// Appending to the Tx window can change which MDI child is active. The active child, if
			// there is one, is restored afterwards.
			Form active = ActiveMdiChild;
			(m_ChildWindow[(int)state, ChildWindow.TxIndex] as TxChildWindow).AppendTxTimeTag(TimeSpan.FromMilliseconds(Global.ConnectionTerminalProfile[(int)state].TxSilentTime));
			if (active != null)
				active.Activate();
		}

		private delegate void ClientDataReceivedDelegateForChildWindow(int index, byte[] data);

		/// <summary>
		/// Handles bytes received on a client connection. Only a NullReferenceException triggers
		/// the 10 ms retry; any other exception from Invoke propagates to the calling thread.
		/// </summary>
		private void ClientDataReceived(int index, byte[] data)
		{
			if (InvokeRequired)
			{
				ClientDataReceivedDelegateForChildWindow d =
					(_index, _data) => ClientDataReceived(_index, _data);
				while (true)
				{
					try
					{
						this.Invoke(d, new object[] { index, data });
						break;
					}
					catch (NullReferenceException)
					{
						Thread.Sleep(10);
					}
				}
			}
			else
			{
				if (data == null)
				{
					return;
				}

				// Stays true when no time tag was written for this chunk. In that case a CRLF is
				// written to the Rx log before a new name header, so the header starts on its own
				// line.
				bool earlyBreakRequired = true;
				if (Global.ConnectionTerminalProfile[index].UseRxTimeTag)
				{
					if ((DateTime.Now - Global.Connection[index].LastRxTagAdded).TotalMilliseconds >= Global.ConnectionTerminalProfile[index].RxSilentTime)
					{
						m_ChildWindow[index, ChildWindow.RxAscIndex].AppendRxTimeTag();
						m_ChildWindow[index, ChildWindow.RxBinIndex].AppendRxTimeTag();
						Global.Connection[index].WriteRxLogTimeTag();
						earlyBreakRequired = false;
					}
				}
				// Called for every chunk, whether or not it was tagged.
				Global.Connection[index].UpdateRxTagAdded();

				// A chat frame needs at least 8 bytes: the 0xFD, 'C', ')' marker, three colour
				// bytes, a name-length byte at index 6, then the name and the payload. Example:
				// the name "Bob" in a single-byte encoding has length 3, so the payload starts at
				// 7 + 3 = 10 and holds data.Length - 10 bytes.
				if (Global.IsChatMode[index] && data.Length > 1 + 3 + 3 &&
					data[0] == 0xFD && data[1] == 'C' && data[2] == ')')
				{
					int nameLength = data[6];
					if (nameLength > 0 && 1 + 3 + 3 + nameLength <= data.Length)
					{
						string clientName = Global.CurrentEncoding.GetString(data, 1 + 3 + 3, nameLength);
						// The name header, in the sender's colour, is added only when the sender
						// differs from the previous one. Consecutive messages from the same client
						// therefore share one header.
						if (Global.Connection[index].LastReceivedClientName != clientName)
						{
							m_ChildWindow[index, ChildWindow.RxAscIndex].AppendChatTag(Color.FromArgb(data[3], data[4], data[5]), clientName);
							m_ChildWindow[index, ChildWindow.RxBinIndex].AppendChatTag(Color.FromArgb(data[3], data[4], data[5]), clientName);
							if (earlyBreakRequired)
							{
								Global.Connection[index].WriteRxLog(new byte[] { 0x0D, 0x0A });
							}
							Global.Connection[index].WriteRxClientHeader(clientName);
							Global.Connection[index].LastReceivedClientName = clientName;
						}

						// Only the payload after the header reaches the windows, the Rx log and
						// the cascaded connections.
						m_ChildWindow[index, ChildWindow.RxAscIndex].AppendBinary(data, 1 + 3 + 3 + nameLength, data.Length - nameLength - (1 + 3 + 3));
						m_ChildWindow[index, ChildWindow.RxBinIndex].AppendBinary(data, 1 + 3 + 3 + nameLength, data.Length - nameLength - (1 + 3 + 3));
						Global.Connection[index].WriteRxLog(data, 1 + 3 + 3 + nameLength, data.Length - nameLength - (1 + 3 + 3));
						CascadeTransferExec(index, data, 1 + 3 + 3 + nameLength, data.Length - nameLength - (1 + 3 + 3));
					}
					else
					{
						// A frame whose name length is zero or runs past the end of the data is
						// handled as plain data, header bytes included.
						m_ChildWindow[index, ChildWindow.RxAscIndex].AppendBinary(data);
						m_ChildWindow[index, ChildWindow.RxBinIndex].AppendBinary(data);
						Global.Connection[index].WriteRxLog(data);
						CascadeTransferExec(index, data);
					}
				}
				else
				{
					m_ChildWindow[index, ChildWindow.RxAscIndex].AppendBinary(data);
					m_ChildWindow[index, ChildWindow.RxBinIndex].AppendBinary(data);
					Global.Connection[index].WriteRxLog(data);
					CascadeTransferExec(index, data);
				}
			}
		}

		/// <summary>
		/// Copies the payload range into a new array, so cascaded Tx windows receive only those
		/// bytes.
		/// </summary>
		private void CascadeTransferExec(int index, byte[] data, int offset, int count)
		{
			byte[] payload = new byte[count];
			Array.Copy(data, offset, payload, 0, count);
			CascadeTransferExec(index, payload);
		}

		/// <summary>
		/// Forwards data to the Tx window of every connection whose CascadedFrom entry equals
		/// index. Several connections can cascade from the same source.
		/// </summary>
		private void CascadeTransferExec(int index, byte[] data)
		{
			for (int i = 0; i < Global.MaxConnection; i++)
			{
				if (Global.CascadedFrom[i] == index)
				{
					(m_ChildWindow[i, ChildWindow.TxIndex] as TxChildWindow).CascadeTransfer(data);
				}
			}
		}

		private delegate void ServerDataTransmittedDelegateForChildWindow(int index, int client, byte[] data, bool original);

		/// <summary>
		/// Handles bytes a server connection sent to one client. The Tx window, time-tag and chat
		/// steps run only when original is true, while the per-client Tx log is written on every
		/// call.
		/// </summary>
		private void ServerDataTransmitted(int index, int client, byte[] data, bool original)
		{
			// With file input, the connection-wide and per-client Tx logs are written directly on
			// the calling thread, and tags and windows are skipped.
			if (Global.ConnInputSrc[index] == InputSource.File)
			{
				Global.Connection[index].WriteTxLog(data);
				(Global.Connection[index] as ServerConnection).WriteClientTxLog(client, data);
				return;
			}

			if (InvokeRequired)
			{
				ServerDataTransmittedDelegateForChildWindow d =
					(_index, _client, _data, _original) => ServerDataTransmitted(_index, _client, _data, _original);
				while (true)
				{
					try
					{
						this.Invoke(d, new object[] { index, client, data, original });
						break;
					}
					catch
					{
						if (IsDisposed || Disposing)
							break;
						Thread.Sleep(10);
					}
				}
			}
			else
			{
				if (data == null)
				{
					return;
				}

				byte[] log = null;

				if (original)
				{
					if (Global.ConnectionTerminalProfile[index].UseTxTimeTag)
					{
						if (data[data.Length - 1] == '\x0D' || data[data.Length - 1] == '\x0A')
						{
							m_TxTagTimer[index].Change(Timeout.Infinite, Timeout.Infinite);
							(m_ChildWindow[index, ChildWindow.TxIndex] as TxChildWindow).AppendTxTimeTag();
						}
						else
						{
							m_TxTagTimer[index].Change(Global.ConnectionTerminalProfile[index].TxSilentTime, Timeout.Infinite);
						}

						TimeSpan diff = DateTime.Now - Global.Connection[index].LastTxTagAdded;
						if (diff.TotalMilliseconds >= Global.ConnectionTerminalProfile[index].TxSilentTime)
						{
							Global.Connection[index].WriteTxLogTimeTag();
						}

						Global.Connection[index].UpdateTxTagAdded();
					}
					else
					{
						if (data[data.Length - 1] == '\x0D' || data[data.Length - 1] == '\x0A')
						{
							(m_ChildWindow[index, ChildWindow.TxIndex] as TxChildWindow).AppendLineBreak();
						}
					}

					// In chat mode, the server's own outgoing text is also shown in both Rx
					// windows under the server name in black. It is then written to both the Rx
					// and the Tx log.
					if (Global.IsChatMode[index])
					{
						if (Global.ConnectionTerminalProfile[index].UseRxTimeTag)
						{
							TimeSpan diff = DateTime.Now - Global.Connection[index].LastRxTagAdded;
							if (diff.TotalMilliseconds >= Global.ConnectionTerminalProfile[index].RxSilentTime)
							{
								m_ChildWindow[index, ChildWindow.RxAscIndex].AppendRxTimeTag();
								m_ChildWindow[index, ChildWindow.RxBinIndex].AppendRxTimeTag();
								Global.Connection[index].WriteRxLogTimeTag();
							}
						}

						// When a new server-name header is written, the bytes removed from the
						// front of data are a 7-byte header plus the server name in the current
						// encoding. Example: "Server" at one byte per character removes 13 bytes,
						// so a 20-byte chunk leaves 7 bytes in log.
						if (Global.ServerName[index] != Global.Connection[index].LastReceivedClientName)
						{
							m_ChildWindow[index, ChildWindow.RxAscIndex].AppendChatTag(Color.Black, Global.ServerName[index]);
							m_ChildWindow[index, ChildWindow.RxBinIndex].AppendChatTag(Color.Black, Global.ServerName[index]);
							Global.Connection[index].WriteRxClientHeader(Global.ServerName[index]);
							Global.Connection[index].LastReceivedClientName = Global.ServerName[index];
							int nameLength = Global.CurrentEncoding.GetByteCount(Global.ServerName[index]);
							log = new byte[data.Length - (1 + 3 + 3) - nameLength];
							Array.Copy(data, 1 + 3 + 3 + nameLength, log, 0, data.Length - (1 + 3 + 3) - nameLength);
						}
						else
						{
							// Otherwise the whole chunk is copied unchanged.
							log = new byte[data.Length];
							Array.Copy(data, log, data.Length);
						}
						Global.Connection[index].UpdateRxTagAdded();

						m_ChildWindow[index, ChildWindow.RxAscIndex].AppendBinary(log);
						m_ChildWindow[index, ChildWindow.RxBinIndex].AppendBinary(log);
						Global.Connection[index].WriteRxLog(log);
						Global.Connection[index].WriteTxLog(log);
					}
					else
					{
						Global.Connection[index].WriteTxLog(data);
					}
				}

				// Each client has its own Tx tag time, so per-client logs are tagged independently
				// of the connection-wide log.
				if (Global.ConnectionTerminalProfile[index].UseTxTimeTag)
				{
					if ((DateTime.Now - (Global.Connection[index] as ServerConnection).ClientLastTxTagAdded[client]).TotalMilliseconds >= Global.ConnectionTerminalProfile[index].TxSilentTime)
					{
						(Global.Connection[index] as ServerConnection).WriteClientTxLogTimeTag(client);
					}
				}
				(Global.Connection[index] as ServerConnection).UpdateClientTxTagAdded(client);

				// The per-client log receives the header-stripped bytes when a chat copy was made,
				// and the raw data otherwise.
				if (log == null)
				{
					(Global.Connection[index] as ServerConnection).WriteClientTxLog(client, data);
				}
				else
				{
					(Global.Connection[index] as ServerConnection).WriteClientTxLog(client, log);
				}
			}
		}

		private delegate void ServerChildWindowAppendDataDelegate(int index, int client, byte[] data);

		/// <summary>
		/// Handles bytes that one client sent to the server. Whether to marshal is decided by the
		/// Rx ASCII window's InvokeRequired, but the call goes through the form's Invoke.
		/// </summary>
		private void ServerDataReceived(int index, int client, byte[] data)
		{
			if (m_ChildWindow[index, ChildWindow.RxAscIndex].InvokeRequired)
			{
				ServerChildWindowAppendDataDelegate d =
					(_index, _client, _data) => ServerDataReceived(_index, _client, _data);
				while (true)
				{
					try
					{
						this.Invoke(d, new object[] { index, client, data });
						break;
					}
					catch
					{
						if (IsDisposed || Disposing)
							break;
						Thread.Sleep(10);
					}
				}
			}
			else
			{
				if (data == null)
				{
					return;
				}

				// The connection-wide Rx time tag is added once RxSilentTime ms have passed since
				// LastRxTagAdded.
				if (Global.ConnectionTerminalProfile[index].UseRxTimeTag)
				{
					TimeSpan diff = DateTime.Now - Global.Connection[index].LastRxTagAdded;
					if (diff.TotalMilliseconds >= Global.ConnectionTerminalProfile[index].RxSilentTime)
					{
						m_ChildWindow[index, ChildWindow.RxAscIndex].AppendRxTimeTag();
						m_ChildWindow[index, ChildWindow.RxBinIndex].AppendRxTimeTag();
						Global.Connection[index].WriteRxLogTimeTag();
					}
				}

				String clientName = (Global.Connection[index] as ServerConnection).Client[client].ClientName;
				Color clientColor = (Global.Connection[index] as ServerConnection).Client[client].ClientColor;

				// Headers appear when AddHeader or chat mode is on, and only when the sender
				// changes. In chat mode the chunk is also passed to Send with this client's index,
				// preceded by a header frame whenever the sender changed.
				if (Global.AddHeader[index] || Global.IsChatMode[index])
				{
					if (clientName != Global.Connection[index].LastReceivedClientName)
					{
						m_ChildWindow[index, ChildWindow.RxAscIndex].AppendChatTag(clientColor, clientName);
						m_ChildWindow[index, ChildWindow.RxBinIndex].AppendChatTag(clientColor, clientName);

						if (Global.IsChatMode[index])
						{
							// Builds the same frame that ClientDataReceived parses: the marker,
							// the RGB bytes, a one-byte name byte count, then the name bytes from
							// index 7.
							int nameLength = Global.CurrentEncoding.GetByteCount(clientName);
							byte[] header = new byte[nameLength + 1 + 3 + 3];
							header[0] = 0xFD;
							header[1] = (byte)'C';
							header[2] = (byte)')';
							header[3] = clientColor.R;
							header[4] = clientColor.G;
							header[5] = clientColor.B;
							header[6] = (byte)nameLength;
							Global.CurrentEncoding.GetBytes(clientName, 0, clientName.Length, header, 7);

							(Global.Connection[index] as ServerConnection).Send(header, 0, header.Length, client);
							(Global.Connection[index] as ServerConnection).Send(data, 0, data.Length, client);
						}

						Global.Connection[index].WriteRxClientHeader(clientName);
						Global.Connection[index].LastReceivedClientName = clientName;
					}
					else
					{
						if (Global.IsChatMode[index])
						{
							(Global.Connection[index] as ServerConnection).Send(data, 0, data.Length, client);
						}
					}
				}
				else
				{
					if (Global.IsChatMode[index])
					{
						(Global.Connection[index] as ServerConnection).Send(data, 0, data.Length, client);
					}
				}

				// After any header, the chunk goes to both Rx windows, the Rx log and the cascaded
				// connections. It then goes to the per-client Rx log, which has its own per-client
				// time tag.
				Global.Connection[index].UpdateRxTagAdded();

				m_ChildWindow[index, ChildWindow.RxAscIndex].AppendBinary(data);
				m_ChildWindow[index, ChildWindow.RxBinIndex].AppendBinary(data);
				Global.Connection[index].WriteRxLog(data);
				CascadeTransferExec(index, data);

				if (Global.ConnectionTerminalProfile[index].UseRxTimeTag)
				{
					if ((DateTime.Now - (Global.Connection[index] as ServerConnection).ClientLastRxTagAdded[client]).TotalMilliseconds >= Global.ConnectionTerminalProfile[index].RxSilentTime)
					{
						(Global.Connection[index] as ServerConnection).WriteClientRxLogTimeTag(client);
					}
				}
				(Global.Connection[index] as ServerConnection).UpdateClientRxTagAdded(client);

				(Global.Connection[index] as ServerConnection).WriteClientRxLog(client, data);
			}
		}

		/// <summary>
		/// Sets silent mode first, so any ShowMessageBox call from here on returns its default
		/// result without showing a dialog. It then closes every connection that is not Void,
		/// re-exports settings and writes registry values.
		/// </summary>
		private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			Global.SilentMode = true;

			for (int i = 0; i < Global.MaxConnection; i++)
			{
				if (Global.ConnectionTypeList[i] != ConnectionType.Void)
				{
					Global.Connection[i].Close();
				}
			}

			// Files in the settings folder under local application data are deleted, or the folder
			// is created, before exporting. When m_DeleteSettingsFlag is set, the folder is left
			// empty.
			String tempPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\BRIDEVIA\\TunaTerm";
			if (Directory.Exists(tempPath))
			{
				string[] files = Directory.GetFiles(tempPath);
				foreach (string file in files)
				{
					File.Delete(file);
				}
			}
			else
			{
				Directory.CreateDirectory(tempPath);
			}

			if (!m_DeleteSettingsFlag)
			{
				ExportAllAutoSetupProfiles(tempPath);
				ExportAllConnectionProfiles(tempPath);
				ExportAllTerminalProfiles(tempPath);
				ExportFixedPhrases(tempPath);
			}

			// Stores the version, the code page of NextEncoding, the language, the popup flag and
			// the selected auto-setup profile. Language is stored as 1 when the enum's byte value
			// is 0, and as 0 otherwise.
			Microsoft.Win32.RegistryKey regKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(Global.RegistryLocation, true);
			regKey.SetValue("Version", System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString());
			regKey.SetValue("Encoding", Global.NextEncoding.CodePage, Microsoft.Win32.RegistryValueKind.DWord);
			regKey.SetValue("Language", ((byte)Global.Launguage) == 0 ? 1 : 0, Microsoft.Win32.RegistryValueKind.DWord);
			regKey.SetValue("Popup", (Global.PopupInfo ? 1 : 0), Microsoft.Win32.RegistryValueKind.DWord);
			// The AutoSetup value is kept only when the selected name still resolves to a profile.
			// Otherwise it is removed, with no error if it does not exist.
			if (Global.SelectedAutoSetupProfile != null)
			{
				AutoSetupProfile profile = Global.GetAutoSetupProfile(Global.SelectedAutoSetupProfile);
				if (profile != null)
				{
					regKey.SetValue("AutoSetup", Global.SelectedAutoSetupProfile, Microsoft.Win32.RegistryValueKind.String);
				}
				else
				{
					regKey.DeleteValue("AutoSetup", false);
				}
			}
			else
			{
				regKey.DeleteValue("AutoSetup", false);
			}
			regKey.Close();
		}

		// DataReceived, ServerReady, ServerConnected 等からのイベントハンドラではなく、
		// メインスレッドからのイベント処理として実行される Tick イベントハンドラ内に実装する
		private void Timer_UpdateStatusBar_Tick(object sender, EventArgs e)
		{
			UpdateStatusBar();
		}

		/// <summary>
		/// Runs when a child window becomes active, and refreshes the client toolbar, the log
		/// button and the input state for the newly active connection.
		/// </summary>
		private void ChildWindowActivated(int index)
		{
			UpdateClientBar();
			LogStateChange();
			InputStateChange();
		}

		private delegate void UpdateStatusBarDelegate();

		/// <summary>
		/// Shows the active connection's status string. When connections exist but none is active
		/// the bar is empty; when there are no connections it shows a localized no-connection text.
		/// </summary>
		private void UpdateStatusBar()
		{
			if (this.InvokeRequired)
			{
				UpdateStatusBarDelegate d = () => UpdateStatusBar();
				this.Invoke(d);
				return;
			}

			if (Global.ConnectionCount > 0)
			{
				if (Global.ActiveConnectionIndex < 0)
				{
					ToolStrip_StatusBar.Text = "";
				}
				else
				{
					ToolStrip_StatusBar.Text = Global.Connection[Global.ActiveConnectionIndex].GetStatusBarString();
				}
			}
			else
			{
				ToolStrip_StatusBar.Text = Global.SelectText(
					"接続されていません",
					"No Connection");
			}
		}

		private delegate void UpdateClientBarDelegate();

		/// <summary>
		/// Rebuilds the server toolbar. Items 0 and 1 stay; one checkable button per occupied
		/// client slot follows, then a separator and a rename button if any client exists. Example:
		/// occupied slots 1, 4 and 7 give m_ClientIndexList [1, 4, 7], buttons at items 2 to 4, the
		/// separator at 5 and rename at 6.
		/// </summary>
		private void UpdateClientBar()
		{
			if (this.InvokeRequired)
			{
				UpdateClientBarDelegate d = () => UpdateClientBar();
				this.Invoke(d);
				return;
			}

			// Removes the item at index 2 repeatedly until only two items remain.
			for (int i = ToolStrip_Server.Items.Count; i > 2; i--)
			{
				ToolStrip_Server.Items.RemoveAt(2);
			}

			if (Global.ActiveConnectionIndex < 0)
			{
				ToolStrip_Server.Enabled = false;
				ToolStripButton_ChatMode.Checked = false;
				return;
			}

			ToolStrip_Server.Enabled = true;
			ToolStripButton_ChatMode.Checked = Global.IsChatMode[Global.ActiveConnectionIndex];
			if(Global.Connection[Global.ActiveConnectionIndex] is ServerConnection)
			{
				ToolStrip_Server.Enabled = true;
				m_ClientIndexList.Clear();
				bool separatorRequired = false;
				for (int i = 0; i < ServerConnection.MaxClientNum; i++)
				{
					// A ClientIndex of zero or more marks an occupied slot.
					if ((Global.Connection[Global.ActiveConnectionIndex] as ServerConnection).Client[i].ClientIndex >= 0)
					{
						ToolStripButton cb = new ToolStripButton((Global.Connection[Global.ActiveConnectionIndex] as ServerConnection).Client[i].ClientName);
						cb.Checked = (Global.Connection[Global.ActiveConnectionIndex] as ServerConnection).Client[i].ClientSendEnabled;
						cb.ForeColor = (Global.Connection[Global.ActiveConnectionIndex] as ServerConnection).Client[i].ClientColor;
						cb.CheckOnClick = true;
						cb.CheckStateChanged += ToolStripButton_ClientEnabled_CheckedChanged;
						ToolStrip_Server.Items.Add(cb);

						m_ClientIndexList.Add((Global.Connection[Global.ActiveConnectionIndex] as ServerConnection).Client[i].ClientIndex);
						separatorRequired = true;
					}
				}

				if (separatorRequired)
				{
					ToolStrip_Server.Items.Add(new ToolStripSeparator());
					ToolStripButton cb = new ToolStripButton(Global.SelectText(
						"クライアント名変更",
						"Change Client Name"));
					cb.Click += ToolStripButton_ClientNameChange_Click;
					ToolStrip_Server.Items.Add(cb);
				}
				// Remembered so the rename and send-enable handlers act on this connection even if
				// the active connection changes later.
				m_LastActiveConnectionIndex = Global.ActiveConnectionIndex;
			}
		}

		/// <summary>
		/// Opens the rename dialog for the clients of the last shown server connection. Any result
		/// other than Abort applies the server name, client names and colours to the connection and
		/// to the toolbar buttons, which sit at item i + 2 in m_ClientIndexList order.
		/// </summary>
		private void ToolStripButton_ClientNameChange_Click(object sender, EventArgs e)
		{
			if (m_LastActiveConnectionIndex >= 0)
			{
				// Initialize client names
				string[] names = new string[m_ClientIndexList.Count];
				Color[] colors = new Color[m_ClientIndexList.Count];
				for (int i = 0; i < names.Length; i++)
				{
					names[i] = (Global.Connection[m_LastActiveConnectionIndex] as ServerConnection).Client[m_ClientIndexList[i]].ClientName;
					colors[i] = (Global.Connection[m_LastActiveConnectionIndex] as ServerConnection).Client[m_ClientIndexList[i]].ClientColor;
				}
				ChangeClientName cn = new ChangeClientName(Global.ServerName[m_LastActiveConnectionIndex], names, colors);
				if (cn.ShowDialog(this) != DialogResult.Abort)
				{
					Global.ServerName[m_LastActiveConnectionIndex] = cn.GetServerName();
					names = cn.GetClientNames();
					colors = cn.GetClientColors();
					for (int i = 0; i < names.Length; i++)
					{
						(Global.Connection[m_LastActiveConnectionIndex] as ServerConnection).Client[m_ClientIndexList[i]].ClientName = names[i];
						(ToolStrip_Server.Items[i + 2] as ToolStripButton).Text = names[i];
						(ToolStrip_Server.Items[i + 2] as ToolStripButton).ForeColor = colors[i];
						(Global.Connection[m_LastActiveConnectionIndex] as ServerConnection).Client[m_ClientIndexList[i]].ClientColor = colors[i];
					}
				}
				cn.Close();
			}
		}
		/// <summary>
		/// Applies the chat-mode button state to the active connection. Clearing
		/// LastReceivedClientName makes the next message from a sender with a non-empty name emit a
		/// header, and both Rx windows return to black text.
		/// </summary>
		private void ToolStripButton_ChatMode_CheckedChanged(object sender, EventArgs e)
		{
			if (Global.ActiveConnectionIndex >= 0)
			{
				Global.IsChatMode[Global.ActiveConnectionIndex] = (ToolStrip_Server.Items[0] as ToolStripButton).Checked;
				Global.Connection[Global.ActiveConnectionIndex].LastReceivedClientName = "";
				m_ChildWindow[Global.ActiveConnectionIndex, ChildWindow.RxAscIndex].SetCurrentColor(Color.Black);
				m_ChildWindow[Global.ActiveConnectionIndex, ChildWindow.RxBinIndex].SetCurrentColor(Color.Black);

				if(Global.Connection[Global.ActiveConnectionIndex] is ServerConnection)
				{
					(Global.Connection[Global.ActiveConnectionIndex] as ServerConnection).ResetLastTransferFrom();
				}
			}
		}

		/// <summary>
		/// Finds the sender's position among the client buttons, counting from item 2. That
		/// position indexes m_ClientIndexList to reach the client slot whose send flag follows the
		/// button.
		/// </summary>
		private void ToolStripButton_ClientEnabled_CheckedChanged(object sender, EventArgs e)
		{
			if (m_LastActiveConnectionIndex >= 0)
			{
				int i = 0;
				for (; i < ServerConnection.MaxClientNum; i++)
				{
					if (sender == ToolStrip_Server.Items[i + 2])
					{
						break;
					}
				}

				if (i > ServerConnection.MaxClientNum)
				{
					return;
				}

				(Global.Connection[m_LastActiveConnectionIndex] as ServerConnection).Client[m_ClientIndexList[i]].ClientSendEnabled = (sender as ToolStripButton).Checked;
			}
		}

		/// <summary>
		/// Closes the active connection. For a slot already typed Void, it closes the slot's
		/// displayed child windows and rearranges the rest. Without an active connection, a warning
		/// is shown instead.
		/// </summary>
		private void Disconnect_Click(object sender, EventArgs e)
		{
			if (Global.ActiveConnectionIndex < 0)
			{
				ShowMessageBox(
					Global.SelectText(
						"切断したい接続のウィンドウをクリックしてアクティブにしてください。",
						"Click the window of the connection you want to shut down to make it active."),
					"Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}

			if (Global.ConnectionTypeList[Global.ActiveConnectionIndex] != ConnectionType.Void)
			{
				Global.Connection[Global.ActiveConnectionIndex].Close();
			}
			else
			{
				int index = Global.ActiveConnectionIndex;
				for (int i = 0; i < ChildWindow.WindowNum; i++)
				{
					if (Global.IsWindowShown[index, i] == WindowStatus.NowDisplayed)
					{
						m_ChildWindow[index, i].Close();
					}
				}

				ArrangeWindow();
			}
		}

		/// <summary>
		/// Returns default_result without showing anything when SilentMode is set, for example
		/// while the form is closing, or when silent is true. Otherwise it returns the user's
		/// choice.
		/// </summary>
		public static DialogResult ShowMessageBox(string message, string title, MessageBoxButtons buttons, MessageBoxIcon icon, bool silent, DialogResult default_result)
		{
			if (Global.SilentMode || silent)
			{
				return default_result;
			}

			return MessageBox.Show(
				message,
				title, buttons, icon);
		}

		public static DialogResult ShowMessageBox(string message, string title, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			return ShowMessageBox(message, title, buttons, icon, false, DialogResult.OK);
		}

		/// <summary>
		/// Enables exactly one of Open Log and Close Log, based on the active connection's
		/// LogStarted. Neither is enabled when no live connection is active.
		/// </summary>
		private void ToolStripMenuItem_Log_DropDownOpened(object sender, EventArgs e)
		{
			// Operation Log の処理
			if ((Global.ActiveConnectionIndex < 0) ||
				(Global.Connection[Global.ActiveConnectionIndex] == null) ||
				(Global.ConnectionTypeList[Global.ActiveConnectionIndex] == ConnectionType.Void))
			{
				ToolStripMenuItem_OpenLog.Enabled = ToolStripMenuItem_CloseLog.Enabled = false;

			}
			else
			{
				if (Global.Connection[Global.ActiveConnectionIndex].LogStarted)
				{
					ToolStripMenuItem_OpenLog.Enabled = false;
					ToolStripMenuItem_CloseLog.Enabled = true;
				}
				else
				{
					ToolStripMenuItem_OpenLog.Enabled = true;
					ToolStripMenuItem_CloseLog.Enabled = false;
				}
			}
		}

		/// <summary>
		/// The log dialog is modal, so the log button is refreshed only after it closes.
		/// </summary>
		private void ToolStripMenuItem_OpenLog_Click(object sender, EventArgs e)
		{
			LogConfig logConfig = new LogConfig();
			logConfig.ShowDialog(this);
			LogStateChange();
		}

		/// <summary>
		/// Reached from the menu item that the drop-down handler enables only while a live
		/// connection is active.
		/// </summary>
		private void ToolStripMenuItem_CloseLog_Click(object sender, EventArgs e)
		{
			Global.Connection[Global.ActiveConnectionIndex].CloseLog();
			LogStateChange();
		}

		/// <summary>
		/// Unchecked opens the log dialog and checked closes the log. LogStateChange then sets the
		/// check to the connection's actual LogStarted value.
		/// </summary>
		private void ToolStripButton_Log_Click(object sender, EventArgs e)
		{
			if ((Global.ActiveConnectionIndex >= 0) &&
				(Global.Connection[Global.ActiveConnectionIndex] != null) &&
				(Global.ConnectionTypeList[Global.ActiveConnectionIndex] != ConnectionType.Void))
			{
				if (!ToolStripButton_Log.Checked)
				{
					LogConfig logConfig = new LogConfig();
					logConfig.ShowDialog(this);
				}
				else
				{
					Global.Connection[Global.ActiveConnectionIndex].CloseLog();
				}
				LogStateChange();
			}
		}

		// BeginInvoke can't be used in this case, because LogStateChange() using this delegate is called
		// from LogStateChange but invoke the delegate not asynchronously but synchronously both
		// the function and the delegate need to have the same return type
		private delegate void LogStateChangeDelegate();

		/// <summary>
		/// Checks the log button only when a live connection is active and its log has started. It
		/// can be called from any thread.
		/// </summary>
		private void LogStateChange()
		{
			if (this.InvokeRequired)
			{
				LogStateChangeDelegate d = () => LogStateChange();
				this.Invoke(d);
				return;
			}

			if ((Global.ActiveConnectionIndex >= 0) &&
				(Global.Connection[Global.ActiveConnectionIndex] != null) &&
				(Global.ConnectionTypeList[Global.ActiveConnectionIndex] != ConnectionType.Void) &&
				Global.Connection[Global.ActiveConnectionIndex].LogStarted)
			{
				ToolStripButton_Log.Checked = true;
			}
			else
			{
				ToolStripButton_Log.Checked = false;
			}
		}
	}
}
