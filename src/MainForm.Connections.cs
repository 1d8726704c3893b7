/*
 * Manages the main form's connection slots: opening a configured connection, reacting to its
 * disconnection, and laying out each connection's three data windows inside the form. A new
 * connection starts in NewConnection_Click, which picks a free slot and fills a one-slot profile,
 * and SetupNewConnection, which creates the connection object, wires its events and calls Connect.
 * ClientConnected then creates the data windows, shows the requested ones and arranges them. The
 * disconnect handlers and ChildWindowFormClosed share the per-slot state in Global and the
 * m_DisconnectByClosingWindow flag, so closing the last window of a connection and the disconnect
 * that follows act as one step. Handlers that may be raised off the UI thread re-run themselves
 * through Invoke before touching controls.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;

namespace TunaTerm
{
	public partial class MainForm : Form
	{
		/// <summary>
		/// Tiles the displayed data windows of every connection that has at least one, and syncs
		/// the layout and input-mode toolbar checks with Global; callable from any thread.
		/// </summary>
		private void ArrangeWindow()
		{
			// Called from connection threads as well, so the call is re-run on the UI thread and
			// this pass stops; otherwise the later bounds changes would touch controls from the
			// wrong thread.
			if (this.InvokeRequired) {
				ArrangeWindowDelegate deleg = new ArrangeWindowDelegate(delegate {
					ArrangeWindow();
				});
				this.Invoke(deleg);
				return;
			}
			

			// When program ends.
			if (this.Height == 0 || m_StopResize)
				return;
			
			int wndcnt = 0;
			int seq = 0;
			// Each entry is the window count for one connection slot; zero means the slot has
			// nothing to lay out, nonzero counts are used below as divisors.
			int[] wndnum = Global.GetWindowNum();
			
			// wndcnt is the number of connections with windows, which becomes the number of rows
			// (horizontal) or columns (vertical).
			for (int i = 0; i < Global.MaxConnection; i++)	{
				if (wndnum[i] != 0)
					wndcnt++;
			}
			// No connection.
			if (wndcnt == 0)
				return;
			
			// The toolbar buttons mirror Global.WindowArrangeMode, so a mode change made elsewhere
			// shows here on the next arrange.
			ToolStripButton_AlignHorizontal.Checked = (Global.WindowArrangeMode == WindowArrangeMode.Horizontal);
			ToolStripButton_AlignVertical.Checked = (Global.WindowArrangeMode == WindowArrangeMode.Vertical);
			
			// With an active connection, exactly the button and menu item matching its input
			// source are checked; with no active connection (index -1) all of them are cleared
			// below.
			if (Global.ActiveConnectionIndex >= 0) {
				ToolStripButton_InputMode_Keyboard.Checked = ToolStripMenuItem_InputMode_Keyboard.Checked
					= (Global.ConnInputSrc[Global.ActiveConnectionIndex] == InputSource.Keyboard);
				ToolStripButton_InputMode_File.Checked = ToolStripMenuItem_InputMode_File.Checked
					= (Global.ConnInputSrc[Global.ActiveConnectionIndex] == InputSource.File);
				ToolStripButton_InputMode_Cascade.Checked = ToolStripMenuItem_InputMode_Cascade.Checked
					= (Global.ConnInputSrc[Global.ActiveConnectionIndex] == InputSource.Cascade);
			}
			else {
				ToolStripMenuItem_InputMode_Keyboard.Checked = ToolStripMenuItem_InputMode_File.Checked
					= ToolStripMenuItem_InputMode_Cascade.Checked = false;
				ToolStripButton_InputMode_Keyboard.Checked = ToolStripButton_InputMode_File.Checked
					= ToolStripButton_InputMode_Cascade.Checked = false;
			}
			
			// row counts only connections that have windows, so an empty slot between two used
			// ones leaves no gap.
			int row = 0;
			for (int i = 0; i < Global.MaxConnection; i++)	{
				if (wndnum[i] == 0)
					continue;
				
				// Horizontal gives each connection a row with its windows side by side; Vertical
				// gives each a column with its windows stacked.
				switch (Global.WindowArrangeMode) {
					case WindowArrangeMode.Horizontal:
						// Usable height is split evenly among connections; e.g. if the bracketed
						// area is 602 px and wndcnt is 2, each row is 301 px high and the second
						// row starts at y = 301. Integer division drops any leftover pixels.
						int height = (ClientSize.Height - ToolStrip_StatusBar.Height
						             - ToolStrip_Server.Height
						             - MenuStrip_Main.Height 
						             - this.DefaultMargin.Vertical * 2 + 2) / wndcnt;
						// Usable width is split among this connection's own windows; with 900 px
						// and wndnum[i] = 3, each window is 300 px wide, at x = 0, 300 and 600.
						int width = (ClientSize.Width - ToolStrip_Icon.Width 
						            - this.DefaultMargin.Horizontal + 2) / wndnum[i];
						// seq restarts per connection and advances only past windows actually
						// displayed, so if Tx is hidden the RxAsc window takes slot 0 (x = 0)
						// instead of leaving a hole.
						seq = 0;
						if (Global.IsWindowShown[i, ChildWindow.TxIndex] == WindowStatus.NowDisplayed) {
							m_ChildWindow[i, ChildWindow.TxIndex].Bounds = new Rectangle((seq * width), (row * height), width, height);
							seq++;
						}
						if (Global.IsWindowShown[i, ChildWindow.RxAscIndex] == WindowStatus.NowDisplayed) {
							m_ChildWindow[i, ChildWindow.RxAscIndex].Bounds = new Rectangle((seq * width), (row * height), width, height);
							seq++;
						}
						if (Global.IsWindowShown[i, ChildWindow.RxBinIndex] == WindowStatus.NowDisplayed){
							m_ChildWindow[i, ChildWindow.RxBinIndex].Bounds = new Rectangle((seq * width), (row * height), width, height);
						}
						
						break;
					case WindowArrangeMode.Vertical:
						// Same areas as the horizontal case with the divisors swapped: height is
						// split among this connection's windows and width among connections.
						height = (ClientSize.Height - ToolStrip_StatusBar.Height
						          - ToolStrip_Server.Height - MenuStrip_Main.Height 
						          - this.DefaultMargin.Vertical * 2 + 2) / wndnum[i];
						width = (ClientSize.Width - ToolStrip_Icon.Width
						         - this.DefaultMargin.Horizontal + 2) / wndcnt;
						// Here seq steps down the column and row selects the column, so with 2
						// connections and a 900 px area, the second connection's windows all sit
						// at x = 450.
						seq = 0;
						if (Global.IsWindowShown[i, ChildWindow.TxIndex] == WindowStatus.NowDisplayed) {
							m_ChildWindow[i, ChildWindow.TxIndex].Bounds = new Rectangle((row * width), (seq * height), width, height);
							seq++;
						}
						if (Global.IsWindowShown[i, ChildWindow.RxAscIndex] == WindowStatus.NowDisplayed) {
							m_ChildWindow[i, ChildWindow.RxAscIndex].Bounds = new Rectangle((row * width), (seq * height), width, height);
							seq++;
						}
						if (Global.IsWindowShown[i, ChildWindow.RxBinIndex] == WindowStatus.NowDisplayed) {
							m_ChildWindow[i, ChildWindow.RxBinIndex].Bounds = new Rectangle((row * width), (seq * height), width, height);
						}
						break;
				}
				// Only reached for slots with windows, keeping rows or columns contiguous.
				row++;
			}
		}


		/// <summary>
		/// Closing the main form ends the program; the exit path is handled by the form's own
		/// closing logic.
		/// </summary>
		private void ToolStripMenuItem_Exit_Click(object sender, EventArgs e)
		{
			Close();
		}


		/// <summary>
		/// Creates the connection object for one slot from the profile's entry at index, wires its
		/// events and starts connecting; on failure the slot is returned to Void. A server entry
		/// wins over client entries, and among clients serial is tried before TCP client, then UDP.
		/// </summary>
		private void SetupNewConnection(ConnectionProfile profile, int index)
		{
			// A slot whose type is not Void is in use; opening a second connection on it is
			// refused with a warning, using the one-based number the user sees.
			if (Global.ConnectionTypeList[index] != ConnectionType.Void) {
				ShowMessageBox(string.Format(Global.SelectText("接続[{0}]にはすでに接続が確立されています。", "Connection already established on Connection[{0}]."), (index + 1)),
				               "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			
			// A non-null TCP server parameter set makes this slot a server; the client branch
			// below is used otherwise.
			if (profile.TcpServerParams[index] != null) {
				try {
					// The slot type is recorded before the object is built so the catch block can
					// reset it if construction, SetParameters or Connect throws.
					Global.ConnectionTypeList[index] = ConnectionType.Server;
					Global.ServerTypeList[index] = ServerConnectionType.Tcp;
					Global.Connection[index] = new TcpServerConnection(ServerConnectionType.Tcp, index);
					Global.Connection[index].SetParameters(profile.TcpServerParams[index]);
					
					((ServerConnection)Global.Connection[index]).ReadyEvent += ServerReady;
					((ServerConnection)Global.Connection[index]).DisconnectedEvent += ServerDisconnected;
					
					// Show wating window
					m_WaitingForm.Show(this);
					// The flag lets the client branch skip a second Show and lets HideWaitingForm
					// know the form is up; Refresh paints it at once, before Connect can block the
					// UI thread.
					m_WaitingFormShowing = true;
					m_WaitingForm.Refresh();
					
					// Establish new connection.
					Global.Connection[index].Connect();
				}
				catch(Exception e) {
					// The waiting form is hidden and the main form repainted before the modal
					// error box so the box does not appear over a stale waiting window.
					HideWaitingForm();
					Refresh();
					ShowMessageBox(Global.SelectText("次のエラーにより接続できません。", "Cannot setup the connection due to the following error.") + "\n\n" + e.Message,
					               "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
					// The slot is free again.
					Global.ConnectionTypeList[index] = ConnectionType.Void;
					// Resetting both lists frees the slot, so NewConnection_Click can pick it
					// again.
					Global.ServerTypeList[index] = ServerConnectionType.Void;
					return;
				}
			}
			else {
				try {
					// Only the first non-null parameter set among serial, TCP client and UDP is
					// used; the order of these checks fixes that priority.
					if (profile.SerialParams[index] != null) {
						Global.ConnectionTypeList[index] = ConnectionType.Client;
						Global.ClientTypeList[index] = ClientConnectionType.Serial;
						Global.Connection[index] = new SerialConnection(ClientConnectionType.Serial, index);
						Global.Connection[index].SetParameters(profile.SerialParams[index]);
					}
					else if (profile.TcpClientParams[index] != null) {
						Global.ConnectionTypeList[index] = ConnectionType.Client;
						Global.ClientTypeList[index] = ClientConnectionType.Tcp;
						Global.Connection[index] = new TcpClientConnection(ClientConnectionType.Tcp, index);
						Global.Connection[index].SetParameters(profile.TcpClientParams[index]);
					}
					else if (profile.UdpParams[index] != null) {
						Global.ConnectionTypeList[index] = ConnectionType.Client;
						Global.ClientTypeList[index] = ClientConnectionType.Udp;
						Global.Connection[index] = new UdpConnection(ClientConnectionType.Udp, index);
						Global.Connection[index].SetParameters(profile.UdpParams[index]);
					}
					((ClientConnection)Global.Connection[index]).ConnectedEvent += ClientConnected;
					((ClientConnection)Global.Connection[index]).DisconnectedEvent += ClientDisconnected;
					
					// The waiting form is shown only if not already up, so it is never shown
					// twice.
					if (!m_WaitingFormShowing) {
						m_WaitingForm.Show(this);
						m_WaitingFormShowing = true;
						m_WaitingForm.Refresh();
					}
					
					// Establish new connection.
					Global.Connection[index].Connect();
				}
				catch(Exception e) {
					// The error text depends on the client kind: a serial failure names the port
					// taken from the connection's SerialParam, TCP and UDP failures append the
					// exception message.
					string errmessage = null;
					
					switch (((ClientConnection)Global.Connection[index]).ClientType) {
						case ClientConnectionType.Serial:
							errmessage = ((SerialConnection)Global.Connection[index]).SerialParam.Port;
							errmessage = Global.SelectText(errmessage + "に接続できません。\nハードウェアの準備ができているか、ほかのアプリケーションで使用されていないかどうか確認してください。",
							                               "Cannot connect to " + errmessage + ".\nPlease check if hardware is ready, if it is already used by another application.");
							break;
						case ClientConnectionType.Tcp:
						case ClientConnectionType.Udp:
							errmessage = Global.SelectText("次のエラーにより接続できません。", "Cannot setup the connection due to the following error.") + "\n\n" + e.Message;
							break;
					}
					// Same cleanup order as the server branch: hide the waiting form, repaint,
					// report, then free the slot.
					HideWaitingForm();
					Refresh();
					ShowMessageBox(errmessage, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
					Global.ConnectionTypeList[index] = ConnectionType.Void;
					Global.ClientTypeList[index] = ClientConnectionType.Void;
					return;
				}
			}
			
			// "(Default)" or a missing name selects the built-in default terminal profile; any
			// other name is looked up by name.
			if (profile.TmProfiles[index] != "(Default)" && profile.TmProfiles[index] != null)
				Global.ConnectionTerminalProfile[index] = Global.GetTerminalProfile(profile.TmProfiles[index]);
			else
				Global.ConnectionTerminalProfile[index] = TerminalProfile.GetDefaultProfile();
			
			// Logging is set up only after a successful Connect call, since every failure path
			// above returns; the three flags enable logs for the Tx, RxAsc and RxBin streams.
			Global.Connection[index].SetLogProperties(profile.LogFolders[index], profile.LogFileBase[index],
			                                          profile.LogRequired[index][ChildWindow.TxIndex], profile.LogRequired[index][ChildWindow.RxAscIndex],
			                                          profile.LogRequired[index][ChildWindow.RxBinIndex]);
			
			// Set paramters for the Server
			if (Global.Connection[index] is ServerConnection) {
				((ServerConnection)Global.Connection[index]).UserMaxClientNum = profile.MaxClient[index];
				((ServerConnection)Global.Connection[index]).NeedClientLog = profile.DivideLog[index];
				// Server-only settings: the client limit, whether each client gets its own log,
				// and the per-slot AddHeader flag kept in Global.
				Global.AddHeader[index] = profile.AddHeader[index];
			}
		}


		/// <summary>
		/// Opens the connection dialog for the lowest free slot and, if the user confirms, starts
		/// the connection through SetupNewConnection.
		/// </summary>
		private void NewConnection_Click(object sender, EventArgs e)
		{
			int index;
			
			// Scans only up to UserMaxConnection, so slots beyond the user's limit are never
			// handed out even though Global arrays hold MaxConnection entries.
			for (index = 0; index < Global.UserMaxConnection; index++)
				if (Global.ConnectionTypeList[index] == ConnectionType.Void)
					break;
			
			// The loop ran off the end, meaning every allowed slot is in use.
			if (index == Global.UserMaxConnection) {
				ShowMessageBox(Global.SelectText("接続数が限界です。新たに接続するには、既存の接続を切断してください。\n\n接続可能数は、登録ユーザーでは10、制限ユーザーでは1です。",
				                                 "The number of connections has reached the limit. To start a new connection, shut down any existing connection.\n\nMaximum number of connections is 10 for registered users, 1 for restricted users."),
				               "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			
			ConnectionConfig form = new ConnectionConfig();
			
			form.ShowDialog(this);
			// A cancelled dialog leaves all Global state untouched.
			if (!form.Configured) {
				form.Dispose();
				return;
			}
			
			// The arrange mode is global, so choosing it here changes the layout of every
			// connection on the next ArrangeWindow.
			Global.WindowArrangeMode = form.WindowMode;
			// Windows are only marked DisplayRequired here; ClientConnected later creates and
			// shows those marked windows.
			if (form.DispWindow[ChildWindow.TxIndex])
				Global.IsWindowShown[index, ChildWindow.TxIndex] = WindowStatus.DisplayRequired;
			if (form.DispWindow[ChildWindow.RxAscIndex])
				Global.IsWindowShown[index, ChildWindow.RxAscIndex] = WindowStatus.DisplayRequired;
			if (form.DispWindow[ChildWindow.RxBinIndex])
				Global.IsWindowShown[index, ChildWindow.RxBinIndex] = WindowStatus.DisplayRequired;
			
			// A throwaway profile carries the dialog's values in the same per-slot shape
			// SetupNewConnection reads, filling only entry index.
			ConnectionProfile profile = new ConnectionProfile("tmp");
			
			profile.SerialParams[index] = form.SerialParams;
			profile.TcpClientParams[index] = form.TcpClientParams;
			profile.TcpServerParams[index] = form.TcpServerParams;
			profile.UdpParams[index] = form.UdpParams;
			profile.AddHeader[index] = form.AddHeader;
			profile.DivideLog[index] = form.NeedClientLog;
			profile.LogFileBase[index] = form.FileBase;
			profile.LogFolders[index] = form.LogFolder;
			profile.LogRequired[index] = form.LogRequired;
			profile.MaxClient[index] = form.MaxClient;
			profile.TmProfiles[index] = form.TerminalProfile.ProfileName;
			
			// The dialog is closed and disposed only after setup, since the profile still holds
			// its values and TerminalProfile name while SetupNewConnection runs.
			SetupNewConnection(profile, index);
			form.Close();
			form.Dispose();
		}
		

		// Callback: Server disconnected
		private void ServerDisconnected(int index, int client, DisconnectedReason reason)
		{
			// Raised from the connection's thread; the call is re-run on the UI thread with the
			// same arguments.
			if (this.InvokeRequired) {
				ServerDisconnectedDelegateForm deleg = new ServerDisconnectedDelegateForm(delegate(int _index, int _client, DisconnectedReason _reason) {
					ServerDisconnected(_index, _client, _reason);
				});
				this.Invoke(deleg, new object[] {index, client, reason});
				return;
			}
			// While the program exits no dialogs are shown and the windows are left as they are.
			if (m_Exiting)
				return;

			for (int i = 0; i < ChildWindow.WindowNum; i++) {
				// Update the child windows
				if (Global.IsWindowShown[index, i] == WindowStatus.NowDisplayed)
					m_ChildWindow[index, i].UpdateTitleBar();
			}
			// Title bars and the client bar are refreshed first so they show the new client state
			// before any modal question is asked.
			UpdateClientBar();
			
			// Check if the child windows should close or not
			bool forceClose = false;
			// noClientInformation marks the cases where the server keeps running (other clients
			// remain, or the user chose to keep listening), so the cleanup after the switch is
			// skipped.
			bool noClientInformation = false;
			

			switch (reason) {
				case DisconnectedReason.User:
					// The flag was set by ChildWindowFormClosed when the user confirmed closing
					// the last window; that choice is honoured without asking again, and the flag
					// is cleared for the next disconnect.
					if (m_DisconnectByClosingWindow) {
						m_DisconnectByClosingWindow = false;
						Global.ConnectionTypeList[index] = ConnectionType.Void;
						Global.ServerTypeList[index] = ServerConnectionType.Void;
						forceClose = true;
					}
					else {
						// A user-initiated shutdown always frees the slot; the answer decides only
						// whether the data windows close.
						DialogResult res = ShowMessageBox(
							string.Format(Global.SelectText("接続[{0}]\nすべてのクライアントとの通信を中断し、接続を終了します。\nウィンドウを消去しますか？", "Connection[{0}]\nAll connections will be shut down.\nDo you want to close all windows?"), (index + 1)),
							"Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
						
						// Close connection
						Global.ConnectionTypeList[index] = ConnectionType.Void;
						Global.ServerTypeList[index] = ServerConnectionType.Void;
						if (res == DialogResult.Yes)
							forceClose = true;
					}
					break;
				case DisconnectedReason.Remote:
					// The question is asked only when the last client has gone; with clients left,
					// only an information box is shown.
					if (((ServerConnection)Global.Connection[index]).ClientConnectedNum == 0) {
						DialogResult res;
						
						// A client index of zero or more names the client that dropped; a negative
						// index means the server lost all clients at once, so no name is shown.
						if (client >= 0) {
							res = ShowMessageBox(string.Format(
								Global.SelectText("接続[{0}]\n{1} から切断されました。\n現在接続しているクライアントはありません。接続を終了しますか？\n\nはい　　　：接続を終了し、ウィンドウも消去します。\nいいえ　　：接続を終了せず、新しいクライアントからの接続を待機します。\nキャンセル：接続を終了しますが、ウィンドウはそのまま残します。",
								                  "Connection[{0}]\nDisconnected from {1}.\nNo clients connected to this server now. Do you want to stop listening?\n\nYes   : Stop listening and close all windows.\nNo    : Keep listening to a new connection without closing windows.\nCancel: Stop listening but keep windows open."),
								(index + 1), ((ServerConnection)Global.Connection[index]).Client[client].ClientName),
							                     "Question", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
						}
						else {
							res = ShowMessageBox(string.Format(
								Global.SelectText("接続[{0}]\nすべてのクライアントから切断されました。\n現在接続しているクライアントはありません。接続を終了しますか？\n\nはい　　　：接続を終了し、ウィンドウも消去します。\nいいえ　　：接続を終了せず、新しいクライアントからの接続を待機します。\nキャンセル：接続を終了しますが、ウィンドウはそのまま残します。",
								                  "Connection[{0}]\nDisconnected from all of the clients.\nNo clients connected to this server now. Do you want to stop listening?\n\nYes   : Stop listening and close all windows.\nNo    : Keep listening to a new connection without closing windows.\nCancel: Stop listening but keep windows open."), (index + 1)),
							                     "Question", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
						}
						
						// Yes and Cancel both stop listening; only Yes also closes the windows. No
						// leaves the server listening with its windows open.
						if (res == DialogResult.Yes || res == DialogResult.Cancel) {
							((ServerConnection)Global.Connection[index]).StopListening();
							if (res == DialogResult.Yes)
								forceClose = true;
						}
						else {
							// Do not close connection and data windows
							noClientInformation = true;
						}
					}
					else {
						// Other clients remain, so the server and its windows stay as they are.
						ShowMessageBox(string.Format(Global.SelectText("接続[{0}]\n{1} から切断されました。", "Connection[{0}]\nDisconnected from {1}."),
						                             (index + 1), ((ServerConnection)Global.Connection[index]).Client[client].ClientName),
						               "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
						noClientInformation = true;
					}
					break;
				case DisconnectedReason.SocketError:
					// Same three-way choice as the Remote case, with socket-error wording.
					if (((ServerConnection)Global.Connection[index]).ClientConnectedNum == 0) {
						DialogResult res;
						
						if (client >= 0) {
							res = ShowMessageBox(string.Format(
								Global.SelectText("接続[{0}]\n{1} との通信でソケットエラーが発生しました。\n現在接続しているクライアントはありません。接続を終了しますか？\n\nはい　　　：接続を終了し、ウィンドウも消去します。\nいいえ　　：接続を終了せず、新しいクライアントからの接続を待機します。\nキャンセル：接続を終了しますが、ウィンドウはそのまま残します。",
								                  "Connection[{0}]\nSocket error occurred at the connection to {1}.\nNo clients are connecting this server now. Do you want to stop listening?\n\nYes   : Stop listening and close all windows.\nNo    : Keep listening to a new connection without closing windows.\nCancel: Stop listening but keep windows open."),
								(index + 1), ((ServerConnection)Global.Connection[index]).Client[client].ClientName),
							                     "Question", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
						}
						else {
							res = ShowMessageBox(string.Format(
								Global.SelectText("接続[{0}]\nこのサーバーでソケットエラーが発生しました。\n現在接続しているクライアントはありません。接続を終了しますか？\n\nはい　　　：接続を終了し、ウィンドウも消去します。\nいいえ　　：接続を終了せず、新しいクライアントからの接続を待機します。\nキャンセル：接続を終了しますが、ウィンドウはそのまま残します。",
								                  "Connection[{0}]\nSocket error occurred at this server.\nNo clients are connecting this server now. Do you want to stop listening?\n\nYes   : Stop listening and close all windows.\nNo    : Keep listening to a new connection without closing windows.\nCancel: Stop listening but keep windows open."),
								(index + 1)), "Question", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
						}
						
						if (res == DialogResult.Yes || res == DialogResult.Cancel) {
							((ServerConnection)Global.Connection[index]).StopListening();
							if (res == DialogResult.Yes)
								forceClose = true;
						}
						else {
							// Do not close connection and data windows
							noClientInformation = true;
						}
					}
					else {
						ShowMessageBox(string.Format(
							Global.SelectText("接続[{0}]\n{1} との通信でソケットエラーが発生しました。\nこのクライアントとの接続は切断されます。",
							                  "Connection[{0}]\nSocket error occurred at the connection to {1}.\nConnection to this client will be shut down."),
							(index + 1), ((ServerConnection)Global.Connection[index]).Client[client].ClientName),
						               "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
						// Do not close connection and data windows
						noClientInformation = true;
					}
					break;
				// An unknown error always frees the slot; the answer decides only whether the
				// windows close.
				case DisconnectedReason.Unknown:
					DialogResult r = ShowMessageBox(
						string.Format(Global.SelectText("接続[{0}]\n不明なエラーが発生しました。接続を終了します。\nウィンドウを消去しますか？", "Connection[{0}]\nUnknown error occurred. Connection will be shut down.\nDo you want to close data windows?"), (index + 1)),
						"Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
					
					// Close connection
					Global.ConnectionTypeList[index] = ConnectionType.Void;
					Global.ServerTypeList[index] = ServerConnectionType.Void;
					if (r == DialogResult.Yes)
						forceClose = true;
					break;
			}
			
			// Everything below runs only when this server connection is really ending.
			if (!noClientInformation) {
				// Connections whose input was cascaded from this one fall back to keyboard input,
				// and their Tx window becomes editable again; -1 marks no cascade source.
				Global.CascadedFrom[index] = -1;
				for (int i = 0; i < Global.MaxConnection; i++) {
					if (Global.CascadedFrom[i] == index) {
						Global.ConnInputSrc[i] = InputSource.Keyboard;
						Global.CascadedFrom[i] = -1;
						if (Global.IsWindowShown[i, ChildWindow.TxIndex] == WindowStatus.NowDisplayed)
							m_ChildWindow[i, ChildWindow.TxIndex].SetReadOnly(false);
					}
				}

				// Closing the windows changes the set of displayed windows, so the remaining ones
				// are re-tiled.
				if (forceClose) {
					for (int i = 0; i < ChildWindow.WindowNum; i++) {
						if (Global.IsWindowShown[index, i] == WindowStatus.NowDisplayed)
							m_ChildWindow[index, i].Close();
					}

					ArrangeWindow();
				}
				else {
					// Windows kept open are switched to their disconnected state instead of being
					// closed.
					for (int i = 0; i < ChildWindow.WindowNum; i++) {
						if (Global.IsWindowShown[index, i] == WindowStatus.NowDisplayed)
							m_ChildWindow[index, i].Disconnected();
					}
				}
			}
		}

		
		// Callback: Client disconnected
		private void ClientDisconnected(int index, DisconnectedReason reason)
		{
			// Unlike ServerDisconnected, the exit check runs before the thread switch, so no
			// Invoke is made while exiting.
			if (m_Exiting)
				return;
			// Raised from the connection's thread; the call is re-run on the UI thread.
			if (this.InvokeRequired) {
				ClientDisconnectedDelegateForm deleg = new ClientDisconnectedDelegateForm(delegate(int _index, DisconnectedReason _reason) {
					ClientDisconnected(_index, _reason);
				});
				this.Invoke(deleg, new object[] {index, reason});
				return;
			}

			// Hidden on every path so a connection that ends before ClientConnected hid the form
			// does not leave it on screen.
			HideWaitingForm();
			
			// Close connection
			Global.ConnectionTypeList[index] = ConnectionType.Void;
			// A client connection always ends here, so the slot is freed before any question is
			// asked.
			Global.ClientTypeList[index] = ClientConnectionType.Void;
			
			// Check if the child windows should close or not
			bool forceClose = true;
			
			// forceClose starts true; only the three Yes/No questions (User, Remote, SocketError)
			// can keep the windows open, and the error-only reasons always close them.
			switch (reason) {
				case DisconnectedReason.ServerNotReady:
					ShowMessageBox(string.Format(Global.SelectText("接続[{0}]\n接続先サーバーの応答がありません。または不正な応答です。\n接続を終了します。", 
					                                               "Connection[{0}]\nServer is not ready. Or received an invalid response.\nConnection will be shut down."), (index + 1)),
					               "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
					break;
				case DisconnectedReason.Refused:
					ShowMessageBox(string.Format(Global.SelectText("接続[{0}]\n接続が拒否されました。ファイアウォールの設定が原因の可能性もあります。接続を終了します。",
					                                               "Connection[{0}]\nAttempt to connect the server was refused. An invalid firewall setting may cause this error. Connection will be shut down."), (index + 1)),
					               "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
					break;
				// When the disconnect came from closing the last window, the windows are closing
				// already and nothing is asked.
				case DisconnectedReason.User:
					if (m_DisconnectByClosingWindow) {
						m_DisconnectByClosingWindow = false;
						forceClose = true;
					}
					else {
						DialogResult res = ShowMessageBox(string.Format(Global.SelectText("接続[{0}]\n接続を終了します。\nウィンドウを消去しますか？", "Connection[{0}]\nConnection will be shut down.\nDo you want to close data windows?"), (index + 1)),
						                                  "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
						if (res == DialogResult.No)
							forceClose = false;
					}
					break;
				case DisconnectedReason.Remote:
					DialogResult resRemote = ShowMessageBox(string.Format(Global.SelectText("接続[{0}]\nサーバーから切断されました。接続を終了します。\nウィンドウを消去しますか？", "Connection[{0}]\nDisconnected from the server.\nDo you want to close data windows?"), (index + 1)),
					                                 "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
					if (resRemote == DialogResult.No)
						forceClose = false;
					break;
				case DisconnectedReason.Unreachable:
					ShowMessageBox(Global.SelectText("サーバーにアクセスできません。接続を終了します。", "Cannot access the server. Connection will be shut down."), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
					break;
				case DisconnectedReason.SocketError:
					DialogResult resSocketError = ShowMessageBox(string.Format(Global.SelectText("接続[{0}]\nソケットエラーが発生しました。ファイアウォールの設定やネットワークへの接続状況をご確認ください。接続を終了します。\nウィンドウを消去しますか？",
					                                                                   "Connection[{0}]\nSocket error occurred. Please confirm the firewall settings and the network status. The connection will be shut down.\nDo you want to close data windows?"), (index + 1)), "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
					if (resSocketError == DialogResult.No)
						forceClose = false;
					break;
				case DisconnectedReason.Unknown:
					ShowMessageBox(string.Format(Global.SelectText("接続[{0}]\n不明なエラーが発生しました。接続を終了します。", "Connection[{0}]\nUnknown error occurred. Connection will be shut down."), (index + 1)),
					                                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
					break;
			}
			
			// Same cascade release as for servers: dependants of this slot go back to keyboard
			// input and their Tx windows become editable.
			Global.CascadedFrom[index] = -1;
			for (int i = 0; i < Global.MaxConnection; i++) {
				if (Global.CascadedFrom[i] == index) {
					Global.ConnInputSrc[i] = InputSource.Keyboard;
					Global.CascadedFrom[i] = -1;
					if (Global.IsWindowShown[i, ChildWindow.TxIndex] == WindowStatus.NowDisplayed)
						m_ChildWindow[i, ChildWindow.TxIndex].SetReadOnly(false);
				}
			}

			// Closing changes which windows are displayed, so the rest are re-tiled; otherwise
			// open windows are only marked disconnected.
			if (forceClose) {
				for (int i = 0; i < ChildWindow.WindowNum; i++) {
					if (Global.IsWindowShown[index, i] == WindowStatus.NowDisplayed)
						m_ChildWindow[index, i].Close();
				}

				ArrangeWindow();
			}
			else {
				for (int i = 0; i < ChildWindow.WindowNum; i++) {
					if (Global.IsWindowShown[index, i] == WindowStatus.NowDisplayed)
						m_ChildWindow[index, i].Disconnected();
				}
			}
		}
		

		/// <summary>
		/// Shows one data window of a slot inside the main form and subscribes to its close and
		/// activate events; callable from any thread.
		/// </summary>
		private void ShowChildWindows(int index, int window)
		{
			if (this.InvokeRequired) {
				ShowChildWindowDelegate deleg = new ShowChildWindowDelegate(delegate(int _index, int _window) {
					ShowChildWindows(_index, _window);
				});
				this.Invoke(deleg, new object[] {index, window});
				return;
			}
			
			// Setting MdiParent makes the window a child of this form, which ArrangeWindow then
			// positions inside the client area.
			m_ChildWindow[index, window].MdiParent = this;
			m_ChildWindow[index, window].Show();
			
			// Attach events of data windows
			m_ChildWindow[index, window].ChildWindowFormClosedEvent += ChildWindowFormClosed;
			// The handlers are attached after Show, once per call, so each window should be shown
			// through here only once.
			m_ChildWindow[index, window].ChildWindowActivatedEvent += ChildWindowActivated;
			
		}


		// Callback: A child window was about to close
		private void ChildWindowFormClosed(int index, int window, ref FormClosingEventArgs e)
		{
			// Runs while a data window is closing; e is passed by ref so setting Cancel keeps the
			// window open.
			if (m_Exiting)
				return;
			// Acts only when all three windows of the slot read NotDisplayed, so closing one of
			// several windows leaves the connection alone.
			if (Global.IsWindowShown[index, ChildWindow.TxIndex] != WindowStatus.NotDisplayed
			    || Global.IsWindowShown[index, ChildWindow.RxAscIndex] != WindowStatus.NotDisplayed
			    || Global.IsWindowShown[index, ChildWindow.RxBinIndex] != WindowStatus.NotDisplayed)
				return;
			
			// A live connection is shut down only after confirmation, since closing its last
			// window ends it.
			if (Global.ConnectionTypeList[index] != ConnectionType.Void) {
				DialogResult res = ShowMessageBox(Global.SelectText("このウィンドウを閉じると、接続は切断されます。\n" +
				                                                    "このまま閉じてもよろしいですか？",
				                                                    "The connection will be shut down when this " +
				                                                    "window closes.\n" +
				                                                    "Do you really want to close this window?"),
				                                  "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				if (res == DialogResult.Yes) {
					// The flag tells the disconnect handler, which Close leads to, to close the
					// windows without a second question.
					m_DisconnectByClosingWindow = true;
					Global.Connection[index].Close();
				}
				else {
					// Cancelling keeps the window, and its status is put back to NowDisplayed so
					// the slot is again seen as having a visible window.
					e.Cancel = true;
					Global.IsWindowShown[index, window] = WindowStatus.NowDisplayed;
					return;
				}
			}
			// The closed connection can no longer be the active one; -1 means none, which
			// ArrangeWindow shows as all input-mode checks cleared.
			if (Global.ActiveConnectionIndex == index)
				Global.ActiveConnectionIndex = -1;
			
			// ConnectionCount is raised in ClientConnected and lowered here; at zero the
			// status-bar timer stops and the bars are refreshed one last time.
			if (--Global.ConnectionCount == 0) {
				// This prevents screen flashing when exiting. 
				Timer_UpdateStatusBar.Enabled = false;
				UpdateStatusBar();
				UpdateClientBar();
			} 
		}
		
		
		// Callback: Connection with the client established
		private void ClientConnected(int index)
		{
			// A TCP client connects on its socket's thread; the windows and the status bar timer
			// belong to the UI thread.
			if (this.InvokeRequired) {
				this.Invoke(new ClientConnectedDelegate(ClientConnected), new object[] {index});
				return;
			}
			// Counted here and released in ChildWindowFormClosed when the connection's last window
			// closes.
			++Global.ConnectionCount;
			
			// The status bar timer runs while at least one connection is up; ChildWindowFormClosed
			// stops it when the count returns to zero.
			Timer_UpdateStatusBar.Enabled = true;
			Global.IsChatMode[index] = false;
			// Every new connection starts with keyboard input and chat mode off.
			Global.ConnInputSrc[index] = InputSource.Keyboard;
			
			((ClientConnection)Global.Connection[index]).DataTransmittedEvent += ClientDataTransmitted;
			((ClientConnection)Global.Connection[index]).DataReceivedEvent += ClientDataReceived;

			// All three window objects are created even if hidden, so later code can index any of
			// the slot's windows.
			m_ChildWindow[index, ChildWindow.TxIndex] = new TxChildWindow(index);
			m_ChildWindow[index, ChildWindow.RxAscIndex] = new RxAscChildWindow(index);
			m_ChildWindow[index, ChildWindow.RxBinIndex] = new RxBinChildWindow(index);

			// Only windows marked DisplayRequired by NewConnection_Click are shown.
			for (int i = 0; i < ChildWindow.WindowNum; i++) {
				if (Global.IsWindowShown[index, i] == WindowStatus.DisplayRequired) {
					ShowChildWindows(index, i);
				}
			}
			
			// The layout is redone with the new windows included, then the waiting form is hidden
			// as the connection is ready.
			ArrangeWindow();
			HideWaitingForm();
		}
	}
}
