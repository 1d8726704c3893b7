/*
 * Serves as the abstract base form for each window of a connection, hosting a RichTextBox that
 * fills the form and holding the text, colour and thread handling shared by the window kinds.
 * Subclasses feed data through InternalAppendString, AppendRxTimeTag and AppendChatTag; these
 * marshal onto the UI thread, colour the new text, scroll to the bottom and trim the box when it
 * grows too long. Global.IsWindowShown ties the lifecycle together: Load sets this window's entry
 * to NowDisplayed and FormClosing sets it to NotDisplayed, and every append method returns early
 * unless it is NowDisplayed. m_CurrentWindowColor is set by SetCurrentColor or AppendChatTag and
 * used as the default colour for later text.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace TunaTerm
{
	public abstract partial class ChildWindow : Form
	{
		/// <summary>
		/// These delegate types let each public method re-invoke itself on the UI thread through
		/// Control.Invoke when it is called from another thread.
		/// </summary>
		private delegate void ClearWindowDelegate();

		private delegate void SetReadOnlyDelegate(bool set);

		private delegate void DisconnectedDelegate();

		private delegate void UpdateTitleBarDelegate();

		private delegate void AppendTextDelegate(string data, Color textColor);

		private delegate void AppendRxTimeTagDelegate();

		private delegate void AppendChatTagDelegate(Color textColor, string name);

		private delegate void DeletePopupDelegate(object state);

		/// <summary>
		/// Used only by TextBoxScrollToCaret, which sends a vertical-scroll message to the
		/// RichTextBox handle.
		/// </summary>
		[DllImport("User32.dll")]
		public static extern int SendMessage(IntPtr hWnd, uint Msg, uint wParam, uint lParam);

		/// <summary>
		/// Passed together to SendMessage by TextBoxScrollToCaret so the box scrolls to its last
		/// line.
		/// </summary>
		private const int WM_VSCROLL = 277;
		private const int SB_BOTTOM = 7;

		// Indices of the three windows of a connection, the same values as WindowKind.
		public const int TxIndex = (int)WindowKind.Tx;
		public const int RxAscIndex = (int)WindowKind.RxAscii;
		public const int RxBinIndex = (int)WindowKind.RxBinary;
		/// <summary>
		/// Equals the numeric value of WindowKind.Void, which is also the value m_Window keeps
		/// until a subclass assigns its own kind.
		/// </summary>
		public const int WindowNum = (int)WindowKind.Void;

		public int ConnectionIndex
		{
			get
			{
				return m_ConnectionIndex;
			}
		}

		/// <summary>
		/// Cast to byte, this is the second index into Global.IsWindowShown, so a subclass must set
		/// it before Load runs for the status to land in the right slot.
		/// </summary>
		protected WindowKind m_Window = WindowKind.Void;
		public WindowKind Window
		{
			get
			{
				return m_Window;
			}
		}

		/// <summary>
		/// Threshold used by CheckTextLength to trigger trimming; set once in the constructor.
		/// </summary>
		protected int MaxTextLength;
		protected int m_ConnectionIndex;
		/// <summary>
		/// Raised only while CheckTextLength or ClearWindow rewrites the box, and lowered right
		/// after.
		/// </summary>
		protected bool m_WaitTransmit;
		protected Color m_CurrentWindowColor = Color.Black;
		/// <summary>
		/// Reset to zero whenever a time tag or chat tag starts a new line.
		/// </summary>
		protected int m_LfCounter;
		/// <summary>
		/// Created disabled; a double-click arms it for one shot, and it then calls DeletePopup on
		/// a thread-pool thread.
		/// </summary>
		private System.Threading.Timer m_PopupStopTimer;

		protected WndProcRichTextBox RichTextBox_DataField;

		// Event Handler
		private ChildWindowFormClosedDelegate ChildWindowFormClosedHandlers;
		private ChildWindowActivatedDelegate ChildWindowActivatedHandlers;

		/// <summary>
		/// The RichTextBox is created and added to Controls before InitializeComponent, then
		/// configured afterwards.
		/// </summary>
		public ChildWindow(int index)
		{
			m_ConnectionIndex = index;

			// Set RichTextBox
			RichTextBox_DataField = new WndProcRichTextBox();
			this.Controls.Add(RichTextBox_DataField);

			InitializeComponent();

			// Set RichTextBox
			RichTextBox_DataField.DetectUrls = false;
			RichTextBox_DataField.Dock = DockStyle.Fill;
			RichTextBox_DataField.Location = new System.Drawing.Point(0, 0);
			RichTextBox_DataField.Margin = new System.Windows.Forms.Padding(4);
			RichTextBox_DataField.Name = "RichTextBox_DataField";
			RichTextBox_DataField.Size = new System.Drawing.Size(389, 364);
			RichTextBox_DataField.TabIndex = 0;
			RichTextBox_DataField.Text = "";
			RichTextBox_DataField.KeyDown += new KeyEventHandler(RichTextBox_DataField_KeyDown);
			RichTextBox_DataField.KeyUp += new KeyEventHandler(RichTextBox_DataField_KeyUp);
			RichTextBox_DataField.TextChanged += new EventHandler(RichTextBox_DataField_TextChanged);
			RichTextBox_DataField.DoubleClick += new EventHandler(RichTextBox_DataField_DoubleClick);

			m_PopupStopTimer = new System.Threading.Timer(DeletePopup, null, Timeout.Infinite, Timeout.Infinite);

			// Dividing before multiplying keeps the product inside int: with the default MaxLength
			// of 2147483647, 2147483647 / 10 = 214748364, and 214748364 * 9 = 1932735276, which is
			// about 90%.
			MaxTextLength = RichTextBox_DataField.MaxLength / 10 * 9;
		}

		/// <summary>
		/// Shows the window title as a tooltip with each space turned into a line break, then arms
		/// the timer to remove it after 6000 ms.
		/// </summary>
		private void RichTextBox_DataField_DoubleClick(object sender, System.EventArgs e)
		{
			ToolTip_ChildWindow.SetToolTip(RichTextBox_DataField, Text.Replace(' ', '\n'));
			m_PopupStopTimer.Change(6000, Timeout.Infinite);
		}

		/// <summary>
		/// The timer callback runs off the UI thread, so the first pass re-invokes itself on the UI
		/// thread. RemoveAll then drops every tooltip on the form, including the one set by
		/// Disconnected.
		/// </summary>
		private void DeletePopup(object state)
		{
			if (this.InvokeRequired)
			{
				this.Invoke((DeletePopupDelegate)
					delegate (object _state)
					{
						DeletePopup(_state);
					}, state);
				return;
			}

			ToolTip_ChildWindow.RemoveAll();
		}

		/// <summary>
		/// Appends the connection's title-bar string to the current Text with += rather than
		/// replacing it; SetReadOnly calls it after every change.
		/// </summary>
		public virtual void UpdateTitleBar()
		{
			if (this.InvokeRequired)
			{
				this.Invoke((UpdateTitleBarDelegate)
					delegate()
					{
						UpdateTitleBar();
					});
				return;
			}

			this.Text += Global.Connection[m_ConnectionIndex].GetTitleBarString();
		}

		/// <summary>
		/// Appends a one-based marker to the title: connection index 0 yields
		/// "Conn[1]/Disconnected" in English mode. It then mirrors the title into the tooltip.
		/// </summary>
		public virtual void Disconnected()
		{
			if (this.InvokeRequired)
			{
				this.Invoke((DisconnectedDelegate)
					delegate()
					{
						Disconnected();
					});
				return;
			}

			this.Text += String.Format(Global.SelectText("接続[{0}]/", "Conn[{0}]/"), m_ConnectionIndex + 1) + "Disconnected";

			ToolTip_ChildWindow.SetToolTip(RichTextBox_DataField, Text.Replace(' ', '\n'));
		}

		/// <summary>
		/// Marks the window as displayed so the append methods start writing, then builds the
		/// eight-item menu. Items 2 and 5 are separators, and handlers are bound by position, so
		/// reordering the Add calls means updating these indices and those in the Opening handler.
		/// </summary>
		protected virtual void ChildWindow_Load(object sender, System.EventArgs e)
		{
			Global.IsWindowShown[m_ConnectionIndex, (byte)m_Window] = WindowStatus.NowDisplayed;

			// Initialize ContextMenuStrip
			ContextMenuStrip_CopyAndPaste.Opening += new System.ComponentModel.CancelEventHandler(ContextMenuStrip_CopyAndPaste_Opening);
			RichTextBox_DataField.ContextMenuStrip = ContextMenuStrip_CopyAndPaste;

			ContextMenuStrip_CopyAndPaste.Items.Add(Global.SelectText("選択されているテキストをクリップボードにコピー (Ctrl+C)", "Copy selected text to clipboard (Ctrl+C)"));
			ContextMenuStrip_CopyAndPaste.Items.Add(Global.SelectText("クリップボードのテキストを貼り付け (Ctrl+V)", "Paste text in clipboard (Ctrl+V)"));
			ContextMenuStrip_CopyAndPaste.Items.Add(new System.Windows.Forms.ToolStripSeparator());
			ContextMenuStrip_CopyAndPaste.Items.Add(Global.SelectText("送信カウンタのクリア", "Clear TX counter"));
			ContextMenuStrip_CopyAndPaste.Items.Add(Global.SelectText("受信カウンタのクリア", "Clear RX counter"));
			ContextMenuStrip_CopyAndPaste.Items.Add(new System.Windows.Forms.ToolStripSeparator());
			ContextMenuStrip_CopyAndPaste.Items.Add(Global.SelectText("シリアル送信バッファのクリア", "Clear serial TX buffer"));
			ContextMenuStrip_CopyAndPaste.Items.Add(Global.SelectText("シリアル受信バッファのクリア", "Clear serial RX buffer"));

			ContextMenuStrip_CopyAndPaste.Items[0].Click += new EventHandler(ContextMenuStrip_CopyAndPaste_CopyClick);
			ContextMenuStrip_CopyAndPaste.Items[1].Click += new EventHandler(ContextMenuStrip_CopyAndPaste_PasteClick);
			ContextMenuStrip_CopyAndPaste.Items[3].Click += new System.EventHandler(ContextMenuStrip_CopyAndPaste_ClearTxCounter_Click);
			ContextMenuStrip_CopyAndPaste.Items[4].Click += new System.EventHandler(ContextMenuStrip_CopyAndPaste_ClearRxCounter_Click);
			ContextMenuStrip_CopyAndPaste.Items[6].Click += new EventHandler(ContextMenuStrip_CopyAndPaste_ClearTxBuffer_Click);
			ContextMenuStrip_CopyAndPaste.Items[7].Click += new EventHandler(ContextMenuStrip_CopyAndPaste_ClearRxBuffer_Click);
		}

		private void ContextMenuStrip_CopyAndPaste_ClearRxCounter_Click(object sender, System.EventArgs e)
		{
			Global.Connection[m_ConnectionIndex].ResetReceivedCount();
		}

		private void ContextMenuStrip_CopyAndPaste_ClearTxCounter_Click(object sender, System.EventArgs e)
		{
			Global.Connection[m_ConnectionIndex].ResetSentCount();
		}

		/// <summary>
		/// Copy is enabled only while text is selected, and Paste is hidden here. Separator 5 and
		/// the buffer items 6 and 7 are shown only for a SerialConnection, which is what lets the
		/// casts in their click handlers succeed.
		/// </summary>
		protected virtual void ContextMenuStrip_CopyAndPaste_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			ContextMenuStrip_CopyAndPaste.Items[0].Enabled = (RichTextBox_DataField.SelectedText != "");
			ContextMenuStrip_CopyAndPaste.Items[1].Visible = false;
			ContextMenuStrip_CopyAndPaste.Items[5].Visible = ContextMenuStrip_CopyAndPaste.Items[6].Visible = ContextMenuStrip_CopyAndPaste.Items[7].Visible = (Global.Connection[m_ConnectionIndex] is SerialConnection);
		}

		protected void ContextMenuStrip_CopyAndPaste_CopyClick(object sender, EventArgs e)
		{
			Clipboard.SetText(RichTextBox_DataField.SelectedText, TextDataFormat.Text);
		}

		protected void ContextMenuStrip_CopyAndPaste_PasteClick(object sender, EventArgs e)
		{
			RichTextBox_DataField.Paste(DataFormats.GetFormat(DataFormats.Text));
		}
		/// <summary>
		/// The cast relies on the Opening handler, which shows this item only when the connection
		/// is a SerialConnection.
		/// </summary>
		protected void ContextMenuStrip_CopyAndPaste_ClearTxBuffer_Click(object sender, EventArgs e)
		{
			((SerialConnection)Global.Connection[m_ConnectionIndex]).ClearTxBuffer();
		}

		protected void ContextMenuStrip_CopyAndPaste_ClearRxBuffer_Click(object sender, EventArgs e)
		{
			((SerialConnection)Global.Connection[m_ConnectionIndex]).ClearRxBuffer();
		}

		/// <summary>
		/// Marks the window as not displayed before notifying subscribers, so appends arriving from
		/// other threads are dropped from this point on. The event args are passed by ref.
		/// </summary>
		private void ChildWindow_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			Global.IsWindowShown[m_ConnectionIndex, (byte)m_Window] = WindowStatus.NotDisplayed;

			// Event: ChildWindowFormClosed
			ChildWindowFormClosedDelegate handler = ChildWindowFormClosedHandlers;
			if (null != handler)
			{
				handler(m_ConnectionIndex, (byte)m_Window, ref e);
			}
		}

		public abstract void AppendString(string data);

		/// <summary>
		/// Convenience overload covering the whole array; a null array throws when its Length is
		/// read.
		/// </summary>
		public void AppendBinary(byte[] data)
		{
			AppendBinary(data, 0, data.Length);
		}

		public abstract void AppendBinary(byte[] data, int offset, int count);

		/// <summary>
		/// The shown-status check comes before marshalling, so text for a closed window is
		/// discarded on the caller's thread. Invoke blocks the caller until the UI thread has
		/// appended. SelectionColor is set before AppendText so the new text takes that colour.
		/// </summary>
		protected void InternalAppendString(string data, Color textColor)
		{
			// A closed window is no longer written to.
			if (Global.IsWindowShown[m_ConnectionIndex, (byte)m_Window] != WindowStatus.NowDisplayed) return;
			if (RichTextBox_DataField.InvokeRequired)
			{
				this.Invoke((AppendTextDelegate)
					delegate (string _data, Color _textColor)
					{
						InternalAppendString(_data, _textColor);
					}, data, textColor);
				return;
			}

			RichTextBox_DataField.SelectionColor = textColor;
			RichTextBox_DataField.AppendText(data);
			TextBoxScrollToCaret();
			CheckTextLength();
		}

		protected void InternalAppendString(string data)
		{
			InternalAppendString(data, m_CurrentWindowColor);
		}

		/// <summary>
		/// When the length exceeds MaxTextLength, only the latter half is kept: with TextLength
		/// 1000, startPos is 500 and characters 500 to 999 remain. The text is rebuilt from the
		/// plain Text string, so earlier colours are lost, and the caret is moved to the end.
		/// </summary>
		private void CheckTextLength()
		{
			if (RichTextBox_DataField.TextLength > MaxTextLength)
			{
				m_WaitTransmit = true;
				lock (RichTextBox_DataField)
				{
					int startPos = RichTextBox_DataField.TextLength / 2;
					string temp = RichTextBox_DataField.Text.Substring(startPos, RichTextBox_DataField.TextLength - startPos);

					RichTextBox_DataField.Clear();
					RichTextBox_DataField.AppendText(temp);
					RichTextBox_DataField.Select(RichTextBox_DataField.TextLength, 0);
				}
				m_WaitTransmit = false;
			}
		}

		/// <summary>
		/// Marshals onto the UI thread like the append methods and raises m_WaitTransmit around the
		/// Clear call.
		/// </summary>
		public virtual void ClearWindow()
		{
			if (RichTextBox_DataField.InvokeRequired)
			{
				this.Invoke((ClearWindowDelegate)
					delegate()
					{
						ClearWindow();
					});
				return;
			}

			m_WaitTransmit = true;
			RichTextBox_DataField.Clear();
			m_WaitTransmit = false;
		}

		//---------- RichTextBox_DataField ----------

		protected virtual void RichTextBox_DataField_TextChanged(object sender, System.EventArgs e)
		{
		}

		protected virtual void RichTextBox_DataField_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
		}

		protected virtual void RichTextBox_DataField_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
		}

		/// <summary>
		/// Records this window's connection as the active one before notifying subscribers.
		/// </summary>
		private void ChildWindow_Activated(object sender, System.EventArgs e)
		{
			Global.ActiveConnectionIndex = m_ConnectionIndex;

			// Event: ChildWindowActivated
			var handler = ChildWindowActivatedHandlers;
			if (null != handler)
			{
				handler(m_ConnectionIndex);
			}
		}

		/// <summary>
		/// A read-only box is shown with the ControlLight background and an editable one with the
		/// Window background; the title is then refreshed.
		/// </summary>
		public void SetReadOnly(bool set)
		{
			if (RichTextBox_DataField.InvokeRequired)
			{
				this.Invoke((SetReadOnlyDelegate)
					delegate (bool _set)
					{
						SetReadOnly(_set);
					}, set);
				return;
			}

			RichTextBox_DataField.ReadOnly = set;
			RichTextBox_DataField.BackColor = (set) ? SystemColors.ControlLight : SystemColors.Window;
			UpdateTitleBar();
		}

		/// <summary>
		/// Reading Handle creates the RichTextBox's window handle if it does not exist yet, so the
		/// message always has a target.
		/// </summary>
		protected void TextBoxScrollToCaret()
		{
			SendMessage(RichTextBox_DataField.Handle, WM_VSCROLL, SB_BOTTOM, 0);
		}

		/// <summary>
		/// The first subscriber is stored directly. Later adds and removes lock on the delegate
		/// object that is current at that moment.
		/// </summary>
		public event ChildWindowFormClosedDelegate ChildWindowFormClosedEvent
		{
			add
			{
				if (this.ChildWindowFormClosedHandlers == null)
				{
					this.ChildWindowFormClosedHandlers = value;
					return;
				}
				lock (this.ChildWindowFormClosedHandlers)
				{
					this.ChildWindowFormClosedHandlers += value;
				}
			}
			remove
			{
				lock (this.ChildWindowFormClosedHandlers)
				{
					this.ChildWindowFormClosedHandlers -= value;
				}
			}
		}

		/// <summary>
		/// Uses the same accessor pattern as ChildWindowFormClosedEvent.
		/// </summary>
		public event ChildWindowActivatedDelegate ChildWindowActivatedEvent
		{
			add
			{
				if (this.ChildWindowActivatedHandlers == null)
				{
					this.ChildWindowActivatedHandlers = value;
					return;
				}
				lock (this.ChildWindowActivatedHandlers)
				{
					this.ChildWindowActivatedHandlers += value;
				}
			}
			remove
			{
				lock (this.ChildWindowActivatedHandlers)
				{
					this.ChildWindowActivatedHandlers -= value;
				}
			}
		}

		/// <summary>
		/// Writes a new line, the profile preamble, the current time in
		/// Global.DateTimeStringFormat, the postamble and a space in grey. It then restores
		/// m_CurrentWindowColor so the received text that follows keeps its own colour.
		/// </summary>
		public void AppendRxTimeTag()
		{
			// A closed window is no longer written to.
			if (Global.IsWindowShown[m_ConnectionIndex, (byte)m_Window] != WindowStatus.NowDisplayed) return;
			if (RichTextBox_DataField.InvokeRequired)
			{
				this.Invoke((AppendRxTimeTagDelegate)
					delegate()
					{
						AppendRxTimeTag();
					});
				return;
			}

			string tempString = "\r\n"
				+ Global.ConnectionTerminalProfile[m_ConnectionIndex].RxPreamble
				+ System.DateTime.Now.ToString(Global.DateTimeStringFormat)
				+ Global.ConnectionTerminalProfile[m_ConnectionIndex].RxPostamble
				+ " ";

			RichTextBox_DataField.SelectionColor = Color.FromArgb(96, 96, 96);
			RichTextBox_DataField.AppendText(tempString);
			RichTextBox_DataField.SelectionColor = m_CurrentWindowColor;

			m_LfCounter = 0;
		}

		public void SetCurrentColor(Color color)
		{
			m_CurrentWindowColor = color;
		}

		/// <summary>
		/// Starts a new line if the box does not already end in CR or LF. The given colour is then
		/// stored as the current colour, so later InternalAppendString(data) calls use it. The name
		/// "A" produces "A&gt; ".
		/// </summary>
		public void AppendChatTag(Color textColor, string name)
		{
			// A closed window is no longer written to.
			if (Global.IsWindowShown[m_ConnectionIndex, (byte)m_Window] != WindowStatus.NowDisplayed) return;
			if (RichTextBox_DataField.InvokeRequired)
			{
				this.Invoke((AppendChatTagDelegate)
					delegate (Color _textColor, string _name)
					{
						AppendChatTag(_textColor, _name);
					}, textColor, name);
				return;
			}

			if (!RichTextBox_DataField.Text.EndsWith("\r") && !RichTextBox_DataField.Text.EndsWith("\n"))
			{
				RichTextBox_DataField.AppendText("\r\n");
			}

			RichTextBox_DataField.SelectionColor = m_CurrentWindowColor = textColor;
			RichTextBox_DataField.AppendText(name + "> ");

			m_LfCounter = 0;
		}

		/// <summary>
		/// Cancels every tooltip popup, from a double-click or from Disconnected, while
		/// Global.PopupInfo is false.
		/// </summary>
		private void ToolTip_ChildWindow_Popup(object sender, System.Windows.Forms.PopupEventArgs e)
		{
			e.Cancel = !Global.PopupInfo;
		}
	}
}
