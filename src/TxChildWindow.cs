/*
 * Runs a terminal's transmit pane, a rich text box whose text before m_TransmittedPoint has
 * already been sent or was written by the program, and whose text after it is the user's unsent
 * input. Depending on the profile's SendTiming, typed text is sent on each TextChanged, when Enter
 * is pressed (DetectDelimiter), or as one control byte per key (InputAndSend), always through
 * Global.Connection for this window's connection index. Fixed phrases, cascaded data and file
 * chunks are sent by the program, echoed in their own colors, and also move m_TransmittedPoint to
 * the end. m_WaitTransmit is raised around the program's own edits so the TextChanged handler does
 * not send that text again. Methods that touch the box call Invoke to re-run themselves on the UI
 * thread when called from another thread.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;

namespace TunaTerm
{
    public class TxChildWindow : ChildWindow
    {
        /// <summary>
        /// Character index where unsent text begins; anything before it counts as sent and is kept
        /// from editing by the key check and the caret moves below. ClearWindow resets it to 0.
        /// </summary>
        private int m_TransmittedPoint = 0;

        /// <summary>
        /// True only while the connection's input source is File; it is set solely in
        /// UpdateTitleBar and suppresses time tags and local line breaks.
        /// </summary>
        private bool m_UnderFileTransfer = false;

        /// <summary>
        /// True while input comes from Cascade or FixedPhrase; it suppresses local line breaks and
        /// keeps AppendTxTimeTag from resetting colors and caret.
        /// </summary>
        private bool m_SystemTransfer = false;

        /// <summary>
        /// Set by FileTransfer when it writes a First, Last or Interrupted marker; UpdateTitleBar
        /// consumes it when input leaves File mode, appending one time tag.
        /// </summary>
        private bool m_AddTagAfterFileTransfer = false;

        // Designer形式では、同じフォルダ内に置かないと、認識できない
        #region TxChildWindowデザイナ生成コード

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion

        // コンストラクタ
        public TxChildWindow(int index)
            : base(index)
        {
            // Marks this pane as the TX kind, so lookups such as Global.IsWindowShown[index,
            // (byte)m_Window] hit the TX slot.
            this.m_Window = WindowKind.Tx;
        }

        private delegate void ChildWindowLoadDelegateTx(object sender, EventArgs e);

        // TX Windowのインスタンスが生成されたとき
        protected override void ChildWindow_Load(object sender, EventArgs e)
        {
            // Load may be raised off the UI thread; the body is re-run there with the same
            // arguments, and the early return keeps it from running twice.
            if (this.RichTextBox_DataField.InvokeRequired)
            {
                this.Invoke(new ChildWindowLoadDelegateTx((_sender, _e) =>
                {
                    this.ChildWindow_Load(_sender, _e);
                }), new object[] { sender, e });
                return;
            }

            // The TX pane starts editable with the normal window background; Disconnected reverses
            // both.
            this.RichTextBox_DataField.ReadOnly = false;
            this.RichTextBox_DataField.BackColor = SystemColors.Window;

            // LCID を Unicode に設定する
            this.RichTextBox_DataField.LanguageOption &= ~(RichTextBoxLanguageOptions.AutoFont | RichTextBoxLanguageOptions.DualFont);

            // Registers the key check below, which compares the caret with m_TransmittedPoint,
            // with the box's key-detection event.
            this.RichTextBox_DataField.CheckKeyDetectedEvent += new CheckKeyDetectedDelegate(this.RichTextBox_DataField_CheckKeyDetectedEvent);
            UpdateTitleBar();

            // Only keyboard input may be typed here; with File, Cascade or FixedPhrase input the
            // pane is made read-only.
            if (Global.ConnInputSrc[this.m_ConnectionIndex] != InputSource.Keyboard)
            {
                SetReadOnly(true);
            }

            base.ChildWindow_Load(sender, e);
        }

        // コンテキストメニューが開いたとき
        protected override void ContextMenuStrip_CopyAndPaste_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            base.ContextMenuStrip_CopyAndPaste_Opening(sender, e);
            this.ContextMenuStrip_CopyAndPaste.Items[1].Visible = true;
            // The second menu item is enabled only when the clipboard holds text and the caret is
            // not inside the sent region, so a paste can land only in unsent text.
            this.ContextMenuStrip_CopyAndPaste.Items[1].Enabled = (Clipboard.ContainsText() && (GetCurrentCaret() >= this.m_TransmittedPoint));
        }

        /// <summary>
        /// Returns whether a key may act at the caret: true when the caret is at or after
        /// m_TransmittedPoint. With DetectDelimiter, Backspace needs the caret strictly after it;
        /// with the point at 10 and the caret at 10, Backspace gets false (it would erase sent
        /// text) while other keys get true. Ctrl+V also rewrites the clipboard first.
        /// </summary>
        private bool RichTextBox_DataField_CheckKeyDetectedEvent(VirtualKey key)
        {
            if (key == VirtualKey.VK_V)
            {
                if (Clipboard.ContainsText())
                {
                    // テキスト形式で取得する
                    String pasteText = Clipboard.GetText(TextDataFormat.Text);
                    // クリップボードからゴミを排除するため、一度クリアしてから
                    Clipboard.Clear();
                    // 再度テキスト形式でクリップボードにセットする（BaseBox_WrappedTextで使用するため）
                    Clipboard.SetText(pasteText, TextDataFormat.Text);
                }
                else
                {
                    // When the clipboard holds no text it is emptied, so non-text content cannot
                    // be pasted.
                    Clipboard.Clear();
                }
            }
            if (key == VirtualKey.VK_BACK)
            {
                // Commitタイプでバックスペースが押されたときは、きちんとトリミングする。
                if (Global.ConnectionTerminalProfile[this.m_ConnectionIndex].SendTiming == SendTimingType.DetectDelimiter)
                {
                    // Strict comparison so Backspace cannot delete the character just before the
                    // sent boundary.
                    return (GetCurrentCaret() > this.m_TransmittedPoint);
                }
            }
            return (GetCurrentCaret() >= this.m_TransmittedPoint);
        }

        private delegate void UpdateTitleBarDelegateTx();

        // タイトルバーのテキストを更新します。
        public override void UpdateTitleBar()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new UpdateTitleBarDelegateTx(() =>
                {
                    this.UpdateTitleBar();
                }));
                return;
            }

            // The title is rebuilt from "TX " on every call; the base adds its part, then a suffix
            // for the current input source.
            this.Text = "TX ";
            base.UpdateTitleBar();
            // The previous file-transfer state is kept to detect the change from File to another
            // source. Both flags are cleared first so only the current source's case sets them
            // again.
            bool wasUnderFileTransfer = this.m_UnderFileTransfer;
            this.m_UnderFileTransfer = false;
            this.m_SystemTransfer = false;
            switch (Global.ConnInputSrc[this.m_ConnectionIndex])
            {
                case InputSource.Keyboard:
                    this.Text += " <K>";
                    break;
                case InputSource.File:
                    // ファイル転送中はトリミングを行わない
                    this.m_UnderFileTransfer = true;
                    // Entering File mode drops any pending tag request and records the start time;
                    // each call made while still in File mode refreshes that time.
                    this.m_AddTagAfterFileTransfer = false;
                    Global.LastFileTransferExec = DateTime.Now;
                    this.Text += " <F>";
                    break;
                case InputSource.Cascade:
                    this.m_SystemTransfer = true;
                    // Shows the source connection as a 1-based number, e.g. CascadedFrom 0 gives "
                    // <C1>".
                    this.Text += " <C" + (Global.CascadedFrom[this.m_ConnectionIndex] + 1).ToString () + ">";
                    break;
                case InputSource.FixedPhrase:
                    this.m_SystemTransfer = true;
                    this.Text += " <P>";
                    break;
            }

            // On leaving File mode with time tags enabled, one tag is appended only if
            // FileTransfer wrote a marker. Because m_UnderFileTransfer is already false here,
            // AppendTxTimeTag does not return early. LastFileTransferExec is then reset to
            // DateTime.MinValue.
            if (this.m_UnderFileTransfer == false)
            {
                // ファイル転送終了後の時間タグ付加
                if (wasUnderFileTransfer && Global.ConnectionTerminalProfile[this.m_ConnectionIndex].UseTxTimeTag)
                {
                    if (this.m_AddTagAfterFileTransfer != false)
                    {
                        this.AppendTxTimeTag();
                    }
                    Global.LastFileTransferExec = DateTime.MinValue;
                    this.m_AddTagAfterFileTransfer = false;
                }
            }

            return;

        }

        public override void ClearWindow()
        {
            // Moves the unsent boundary back to the start, since the pane's text is cleared by the
            // base.
            this.m_TransmittedPoint = 0;
            base.ClearWindow();
        }

        private delegate void DisconnectedDelegateTx();

        // Disconnect時の処理
        public override void Disconnected()
        {

            if (this.InvokeRequired)
            {
                this.Invoke(new DisconnectedDelegateTx(() =>
                {
                    this.Disconnected();
                }));
                return;
            }

            // A disconnected pane shows the bare "TX " title and is grayed and read-only.
            this.Text = "TX ";
            this.RichTextBox_DataField.ReadOnly = true;
            this.RichTextBox_DataField.BackColor = SystemColors.ControlLight;
            base.Disconnected();
        }

        public override void AppendString(string data)
        {
            this.InternalAppendString(data);
        }

        /// <summary>
        /// Copies count bytes starting at offset, turning each zero byte into '.' (0x2E) unless the
        /// current encoding is Unicode, then decodes them with Global.CurrentEncoding. For example
        /// {0x41, 0x00} is shown as "A." with a single-byte encoding.
        /// </summary>
        public override void AppendBinary(byte[] data, int offset, int count)
        {
            byte[] buff = new byte[count];
            for (int i = 0; i < count; i++)
            {
                if ((data[i + offset] == 0) && (!Global.IsUnicode()))
                {
                    buff[i] = 0x2E; // Nullは"."として表示する
                }
                else
                {
                    buff[i] = data[i + offset];
                }
            }
            this.InternalAppendString(Global.CurrentEncoding.GetString(buff));
        }

        private delegate void AppendTxTimeTagDelegate(TimeSpan minus);

        /// <summary>
        /// Appends a gray line holding " ", the profile's TxPreamble, the time now minus the given
        /// span in Global.DateTimeStringFormat, TxPostamble and a newline; a span of 2 seconds
        /// stamps the time 2 seconds ago. Nothing is written while a file transfer runs or when the
        /// TX window is not displayed. The tag then counts as sent.
        /// </summary>
        public void AppendTxTimeTag(TimeSpan minus)
        {
            // A closed window is no longer written to.
            if (Global.IsWindowShown[m_ConnectionIndex, (byte)m_Window] != WindowStatus.NowDisplayed) return;
            if (this.m_UnderFileTransfer)
            {
                // ファイル転送中はTimeTagを付加しない
                return;
            }

            if (this.RichTextBox_DataField.InvokeRequired)
            {
                this.Invoke(new AppendTxTimeTagDelegate((_minus) =>
                {
                    this.AppendTxTimeTag(_minus);
                }), new object[] { minus });
                return;
            }

            // Keeps TextChanged from sending the tag as if it had been typed.
            this.m_WaitTransmit = true;
            string insert = " "
                + Global.ConnectionTerminalProfile[this.m_ConnectionIndex].TxPreamble
                + (DateTime.Now - minus).ToString(Global.DateTimeStringFormat)
                + Global.ConnectionTerminalProfile[this.m_ConnectionIndex].TxPostamble
                + Environment.NewLine;                
            // Gray text on ControlLight marks the tag as written by the program rather than typed.
            this.RichTextBox_DataField.SelectionColor = Color.FromArgb(96, 96, 96);
            this.RichTextBox_DataField.SelectionBackColor = SystemColors.ControlLight;
            this.RichTextBox_DataField.AppendText(insert);
            
            // During cascade or fixed-phrase input, colors and caret are left as they are;
            // otherwise black text and the caret at the end are restored for typing.
            if (this.m_SystemTransfer == false)
            {
                this.RichTextBox_DataField.SelectionColor = Color.Black;
                this.RichTextBox_DataField.SelectionBackColor = Color.Transparent;
                this.MoveCaretToLast();
            }
            // The tag moves the boundary, so it can neither be edited nor sent.
            this.m_TransmittedPoint = this.RichTextBox_DataField.TextLength;
            this.m_WaitTransmit = false;
        }

        public void AppendTxTimeTag()
        {
            // Zero offset stamps the current time.
            this.AppendTxTimeTag(TimeSpan.Zero);
        }

        private delegate void AppendLineBreakDelegate();

        /// <summary>
        /// Adds a local CRLF and marks it as sent; nothing goes to the connection. It does nothing
        /// while the window is hidden, during a file transfer, or while cascade or fixed-phrase
        /// input runs.
        /// </summary>
        public void AppendLineBreak()
        {
            // A closed window is no longer written to.
            if (Global.IsWindowShown[m_ConnectionIndex, (byte)m_Window] != WindowStatus.NowDisplayed) return;

            if ((this.m_UnderFileTransfer == true) 
                || (this.m_SystemTransfer == true))
            {
                // ファイル転送中や定型文送信中はLineBreakを付加しない
                return;
            }

            if (this.RichTextBox_DataField.InvokeRequired)
            {
                this.Invoke(new AppendLineBreakDelegate(() =>
                {
                    this.AppendLineBreak();
                }));
                return;
            }
            this.m_WaitTransmit = true;
            this.RichTextBox_DataField.AppendText("\r\n");
            this.MoveCaretToLast();
            this.m_TransmittedPoint = this.RichTextBox_DataField.TextLength;
            this.m_WaitTransmit = false;
        }

        /// <summary>
        /// In the modes other than DetectDelimiter, each change to the text sends whatever lies
        /// after the boundary at once, unless the program itself is editing (m_WaitTransmit). With
        /// DetectDelimiter the text waits for Enter in KeyDown.
        /// </summary>
        protected override void RichTextBox_DataField_TextChanged(object sender, EventArgs e)
        {
            if ((this.m_WaitTransmit == true) 
                || (Global.ConnectionTerminalProfile[this.m_ConnectionIndex].SendTiming == SendTimingType.DetectDelimiter))
            {
                // CommitのときはKeyDownイベントで処理
                return;
            }
            else
            {
                // それ以外のときはここに流れ着く
                this.TransmitDataByKeyboardInput();
            }
        }

        // 外から強制的に送信する場合の処理
        internal void SendWaitingData()
        {
            // Sends pending text only when the caret is past the boundary; the caret position is
            // compared, not the text length.
            if (this.GetCurrentCaret() > this.m_TransmittedPoint)
            {
                this.TransmitDataByKeyboardInput();
            }

        }

        // RichTextBoxでキーが押下されたとき
        protected override void RichTextBox_DataField_KeyDown(object sender, KeyEventArgs e)
        {

            // キー入力で異常終了するかもしれないため、try catchで捕捉し、継続動作する。
            try
            {
                // 以下のキー操作はそのまま処理させる（修飾キーのみも含む）
                if ((e.KeyCode == Keys.Up)
                    || (e.KeyCode == Keys.Down)
                    || (e.KeyCode == Keys.Left)
                    || (e.KeyCode == Keys.Right)
                    || (e.KeyCode == Keys.PageUp)
                    || (e.KeyCode == Keys.PageDown)
                    || (e.KeyCode == Keys.Home)
                    || (e.KeyCode == Keys.End)
                    || (e.Control && (!e.Alt))
                    || ((!e.Control) && e.Alt)
                    || (e.Shift)
                )
                {
                    // Navigation keys, Ctrl-only or Alt-only combinations and any key with Shift
                    // are left to the box. Ctrl+Alt together falls through, which the control-code
                    // branch below needs.
                    return;
                }

                // 入力・編集エリアに送信済みのデータがカレット位置より後にあったら
                // カレットは必ず送信済みデータより後ろに移動する
                if (this.GetCurrentCaret() < this.m_TransmittedPoint)
                {
                    // Typing always goes to the unsent region: a caret inside the sent text is
                    // moved to the end first.
                    this.MoveCaretToLast();
                }

                // IME入力中は以降の判定を行わない
                if ((e.KeyCode == Keys.ProcessKey) || (this.ImeMode == ImeMode.On))
                {
                    // While the IME composes (ProcessKey) or is switched on, Enter and control-key
                    // handling are skipped.
                    return;
                }

                // 改行文字なら
                if ((e.KeyCode == Keys.Enter) || (e.KeyCode == Keys.Return))
                {

                    // CommitがTextBox_WrappedTextで行われている場合（すなわち、「入力・編集エリアのデータ」が送信されていない場合）には
                    // TransmitterWindowのデータを送信する
                    if (Global.ConnectionTerminalProfile[this.m_ConnectionIndex].SendTiming == SendTimingType.DetectDelimiter)
                    {
                        // With DetectDelimiter, Enter first sends the pending line, then the
                        // delimiter below.
                        this.TransmitDataByKeyboardInput();
                    }

                    // 改行送信中にTransmittedPointがズレた場合の回避策
                    this.m_WaitTransmit = true;
                    this.MoveCaretToLast();

                    byte[] bytes = null;

                    // 改行文字送信
                    switch (Global.ConnectionTerminalProfile[this.m_ConnectionIndex].DelimiterCode)
                    {
                        case DelimiterCodeType.Cr:
                            bytes = Global.CurrentEncoding.GetBytes("\r");
                            break;
                        case DelimiterCodeType.Lf:
                            bytes = Global.CurrentEncoding.GetBytes("\n");
                            break;
                        case DelimiterCodeType.CrLf:
                            bytes = Global.CurrentEncoding.GetBytes("\r\n");
                            break;
                    }

                    // Marked handled so the box does not insert its own newline; the delimiter is
                    // sent but not echoed.
                    e.Handled = true;
                    Global.Connection[this.m_ConnectionIndex].Send(bytes, 0, bytes.Length);
                    this.m_WaitTransmit = false;
                    return;

                }

                // 即時送信
                if (Global.ConnectionTerminalProfile[this.m_ConnectionIndex].SendTiming == SendTimingType.InputAndSend)
                {
                    // InputAndSend: certain keys each send a single byte and are echoed as "[XX]".
                    // Plain characters are not handled here; they are inserted and sent by
                    // TextChanged.
                    byte[] buff = new byte[1];
                    bool sendFlag = false;

                    MoveCaretToLast();

                    // ControlCodeは[]で囲んで括弧内は2デジットとする。

                    // BSキー
                    if (e.KeyCode == Keys.Back)
                    {
                        this.m_WaitTransmit = true;
                        // Backspace sends BS (0x08), Delete sends DEL (0x7F) and Escape sends ESC
                        // (0x1B).
                        buff[0] = 0x08;
                        sendFlag = true;
                    }
                    // Deleteキー
                    else if (e.KeyCode == Keys.Delete)
                    {
                        this.m_WaitTransmit = true;
                        buff[0] = 0x7f;
                        sendFlag = true;
                    }
                    // エスケープキー
                    else if (e.KeyCode == Keys.Escape)
                    {
                        this.m_WaitTransmit = true;
                        buff[0] = 0x1b;
                        sendFlag = true;
                    }
                    else
                    {
                        // Ctrlキーの処理
                        if ((e.Alt) && (e.Control))
                        {
                            // Pressing Ctrl or Alt by itself sends nothing.
                            if ((e.KeyCode != Keys.ControlKey) && (e.KeyCode != Keys.Menu))
                            {
                                if ((e.KeyCode >= Keys.A) && (e.KeyCode <= Keys.Z))
                                {
                                    this.m_WaitTransmit = true;
                                    sendFlag = true;
                                    // Letters map by subtracting 0x40 from the key value: A (0x41)
                                    // gives 0x01 and Z (0x5A) gives 0x1A.
                                    buff[0] = (byte)(e.KeyValue - 0x40);
                                }
                                else if ((e.KeyCode >= Keys.D0) && (e.KeyCode <= Keys.D9))
                                {
                                    this.m_WaitTransmit = true;
                                    sendFlag = true;
                                    // Top-row digits subtract 0x30: D0 (0x30) gives 0x00 and D9
                                    // (0x39) gives 0x09.
                                    buff[0] = (byte)(e.KeyValue - 0x30);
                                }
                                else if ((e.KeyCode >= Keys.NumPad0) && (e.KeyCode <= Keys.NumPad9))
                                {
                                    this.m_WaitTransmit = true;
                                    sendFlag = true;
                                    // Numeric-pad digits subtract 0x56: NumPad0 (0x60) gives 0x0A
                                    // and NumPad9 (0x69) gives 0x13.
                                    buff[0] = (byte)(e.KeyValue - 0x56);
                                }
                                else
                                {
                                    this.m_WaitTransmit = true;
                                    sendFlag = true;
                                    // Listed punctuation keys map to fixed codes; any other key
                                    // clears both flags, so nothing is sent and the key is left to
                                    // the box.
                                    switch (e.KeyCode)
                                    {
                                        case Keys.Oemtilde:
                                            buff[0] = 0x00;
                                            break;
                                        case Keys.OemOpenBrackets:
                                            buff[0] = 0x1b;
                                            break;
                                        case Keys.OemBackslash:
                                            buff[0] = 0x1c;
                                            break;
                                        case Keys.OemCloseBrackets:
                                            buff[0] = 0x1d;
                                            break;
                                        case Keys.OemQuotes:
                                            buff[0] = 0x1e;
                                            break;
                                        case Keys.OemMinus:
                                            buff[0] = 0x1f;
                                            break;
                                        // Ctrlコードの入力が受け付けられないキー
                                        //（以下の1かっこ内は制御コード）
                                        //   VK_SCROLL  (0x0D)
                                        //   VK_OEM_2   (0x10)
                                        //   VK_HOME    (0x18)
                                        //   VK_UP      (0x19)
                                        //   VK_PRIOR   (0x1A)
                                        //   VK_LEFT    (0x1B)
                                        //   VK_BEGIN   (0x1C)
                                        //   VK_RIGHT   (0x1D)
                                        //   VK_END     (0x1E)
                                        //   VK_DOWN    (0x1F)
                                        default:
                                            this.m_WaitTransmit = false;
                                            sendFlag = false;
                                            break;
                                    }
                                }
                            }
                        }
                    }

                    // どこかでTrueになっていれば送信する
                    if (sendFlag == true)
                    {
                        // The byte is sent, echoed as text and marked handled so the key's own
                        // character is not inserted.
                        Global.Connection[this.m_ConnectionIndex].Send(buff, 0, buff.Length);
                        this.AddControlCode(buff[0]);

                        e.Handled = true;
                        this.m_WaitTransmit = false;
                    }

                }

            }
            // エラーが発生しても継続する
            // The wait flag is cleared, so later keyboard input is still sent.
            catch { this.m_WaitTransmit = false; }

        }

        private delegate void AddControlCodeDelegate(byte code);

        // 即時送信時コントロールコードを[]で囲んでテキスト化
        protected void AddControlCode(byte code)
        {
            if (this.RichTextBox_DataField.InvokeRequired)
            {
                this.Invoke(new AddControlCodeDelegate((_code) =>
                {
                    this.AddControlCode(_code);
                }), new object[] { code });
                return;
            }
            this.m_WaitTransmit = true;
            // The X2 format always yields four characters, e.g. 0x1B gives "[1B]"; the Select of
            // the last 4 characters below relies on this.
            String text = String.Format("[{0:X2}]", code);
            this.RichTextBox_DataField.AppendText(text);
            this.RichTextBox_DataField.Select(this.RichTextBox_DataField.TextLength - 4, 4);
            this.RichTextBox_DataField.SelectionColor = Color.Purple;
            this.RichTextBox_DataField.SelectionBackColor = SystemColors.ControlLight;
            // The echo counts as sent, and the caret goes to the end.
            this.m_TransmittedPoint = this.RichTextBox_DataField.SelectionStart = this.RichTextBox_DataField.TextLength;
            this.RichTextBox_DataField.Focus();
            TextBoxScrollToCaret();
            // Black on transparent is restored so the next typed text is not purple.
            this.RichTextBox_DataField.SelectionColor = Color.Black;
            this.RichTextBox_DataField.SelectionBackColor = Color.Transparent;
            this.RichTextBox_DataField.SelectionStart = this.RichTextBox_DataField.TextLength;
            this.m_WaitTransmit = false;
        }

        public void FixedPhrasesTransmission(byte[] data)
        {
            // Fixed phrases are sent and echoed in blue.
            this.TransmitDataBySystem(data, Color.Blue);
        }

        private delegate void FileTransferDelegate(string filename, byte[] data, FileTransferStatus status);

        /// <summary>
        /// Handles one chunk of a file transfer: unsent typed text is discarded, the chunk is sent
        /// without being echoed, and a red marker line is written for the first chunk, the last
        /// chunk, or an interruption (null data). A middle chunk only moves the boundary.
        /// </summary>
        public void FileTransfer(string filename, byte[] data, FileTransferStatus status)
        {
            if (this.RichTextBox_DataField.InvokeRequired)
            {
                this.Invoke(new FileTransferDelegate((_filename, _data, _status) =>
                {
                    this.FileTransfer(_filename, _data, _status);
                }), new object[] { filename, data, status });
                return;
            }

            // Keeps TextChanged from sending the discarded text or the marker.
            this.m_WaitTransmit = true;

            // TransmitterWindowを含むそれ以降の未送信データを削除
            if (this.RichTextBox_DataField.TextLength > this.m_TransmittedPoint)
            {
                // Deletes everything after the boundary so leftover typed text is neither sent nor
                // mixed with the transfer.
                this.RichTextBox_DataField.Select(this.m_TransmittedPoint, (this.RichTextBox_DataField.TextLength - this.m_TransmittedPoint));
                this.RichTextBox_DataField.SelectedText = "";
            }

            string temp = "";
            // 転送中のデータがあれば送信・表示し、そうでなければファイル転送を中断した旨を表示。
            if (data != null)
            {
                Global.Connection[this.m_ConnectionIndex].Send(data, 0, data.Length);

                // 転送の最初か最後に特別なマークを入れる。
                if (status == FileTransferStatus.First)
                    temp = " (First Data)";
                else if (status == FileTransferStatus.Last)
                    temp = " (Last Data)";
            }
            else
                temp = " (Interrupted by User)";

            // A marker is written for First or Last status, or whenever data is null, whatever the
            // status.
            if (status != FileTransferStatus.Others || data == null)
            {
                string insert = "\n[[ File \"" + filename + "\" Transfer" + temp + " ]]\n";
                this.RichTextBox_DataField.AppendText(insert);
                // When the box held nothing but the marker, all of it is selected; otherwise only
                // the last insert.Length characters are colored.
                if (this.RichTextBox_DataField.TextLength > insert.Length)
                {
                    this.RichTextBox_DataField.Select(this.RichTextBox_DataField.TextLength - insert.Length, insert.Length);
                }
                else
                {
                    this.RichTextBox_DataField.SelectAll();
                }
                this.RichTextBox_DataField.SelectionColor = Color.Red;
                this.RichTextBox_DataField.SelectionBackColor = SystemColors.ControlLight;

                // ファイル転送終了後に時間タグを送信する
                this.m_AddTagAfterFileTransfer = true;
            }

            // The boundary moves to the end, so the marker counts as sent.
            this.m_TransmittedPoint = this.RichTextBox_DataField.SelectionStart = this.RichTextBox_DataField.TextLength;
            this.TextBoxScrollToCaret();
            this.RichTextBox_DataField.SelectionColor = Color.Black;
            this.RichTextBox_DataField.SelectionBackColor = Color.Transparent;
            this.RichTextBox_DataField.SelectionStart = this.RichTextBox_DataField.TextLength;
            this.m_WaitTransmit = false;
        }

        public void CascadeTransfer(byte[] data)
        {
            // Cascaded data is sent and echoed in green.
            this.TransmitDataBySystem(data, Color.Green);
        }

        private delegate void TransmitDataBySystemDelegate(byte[] data, Color textColor);

        /// <summary>
        /// Sends data on the connection even when the TX window is hidden, then, only if it is
        /// displayed, replaces unsent typed text with an echo of the data in the given color. Zero
        /// bytes are echoed as '.' unless the encoding is Unicode, as in AppendBinary. The echo
        /// then counts as sent.
        /// </summary>
        private void TransmitDataBySystem(byte[] data, Color textColor)
        {
            if (this.RichTextBox_DataField.InvokeRequired)
            {
                this.Invoke(new TransmitDataBySystemDelegate((_data, _textColor) =>
                {
                    this.TransmitDataBySystem(_data, _textColor);
                }), new object[] { data, textColor });
                return;
            }

            Global.Connection[this.m_ConnectionIndex].Send(data, 0, data.Length);

            // TX-ON表示されているときのみエコーバックする。
            if (Global.IsWindowShown[this.m_ConnectionIndex, ChildWindow.TxIndex] == WindowStatus.NowDisplayed)
            {
                this.m_WaitTransmit = true;
                // Typed but unsent text is dropped before the echo so it does not stay after the
                // boundary.
                if (this.RichTextBox_DataField.TextLength > this.m_TransmittedPoint)
                {
                    this.RichTextBox_DataField.Select(this.m_TransmittedPoint, (this.RichTextBox_DataField.TextLength - this.m_TransmittedPoint));
                    this.RichTextBox_DataField.SelectedText = "";
                }
                byte[] buff = new byte[data.Length];

                for (int i = 0; i < data.Length; i++)
                {
                    if ((data[i] == 0) && (!Global.IsUnicode()))
                    {
                        buff[i] = 0x2e; // Nullは"."として表示する
                    }
                    else
                    {
                        buff[i] = data[i];
                    }
                }
                string insert = Global.CurrentEncoding.GetString(buff);
                this.RichTextBox_DataField.AppendText(insert);
                // When the echo is the whole text, all of it is selected; otherwise just its last
                // insert.Length characters are colored.
                if (this.RichTextBox_DataField.TextLength > insert.Length)
                {
                    this.RichTextBox_DataField.Select(this.RichTextBox_DataField.TextLength - insert.Length, insert.Length);
                }
                else
                {
                    this.RichTextBox_DataField.SelectAll();
                }
                this.RichTextBox_DataField.SelectionColor = textColor;
                this.RichTextBox_DataField.SelectionBackColor = SystemColors.ControlLight;
                // The boundary moves past the echo, then black on transparent is restored for
                // typing.
                this.m_TransmittedPoint = this.RichTextBox_DataField.SelectionStart = this.RichTextBox_DataField.TextLength;
                this.TextBoxScrollToCaret();
                this.RichTextBox_DataField.SelectionColor = Color.Black;
                this.RichTextBox_DataField.SelectionBackColor = Color.Transparent;
                this.RichTextBox_DataField.SelectionStart = this.RichTextBox_DataField.TextLength;
                this.m_WaitTransmit = false;
            }
        }

        private delegate void MoveCaretToLastDelegate(int checkPoint);

        // 現在のカレットが指定位置より前にあったら文末に移動して入力可能状態にする
        protected void MoveCaretToLast(int checkPoint)
        {
            if (this.RichTextBox_DataField.InvokeRequired)
            {
                this.Invoke(new MoveCaretToLastDelegate((_checkPoint) =>
                {
                    this.MoveCaretToLast(_checkPoint);
                }), new object[] { checkPoint });
                return;
            }

            if ((checkPoint < 0) || (this.RichTextBox_DataField.SelectionStart < checkPoint))
            {
                this.RichTextBox_DataField.SelectionStart = this.RichTextBox_DataField.TextLength;
                this.RichTextBox_DataField.Focus();
                this.TextBoxScrollToCaret();
                this.RichTextBox_DataField.SelectionStart = this.RichTextBox_DataField.TextLength;
            }
        }

        protected void MoveCaretToLast()
        {
            // -1 makes the move unconditional.
            this.MoveCaretToLast(-1);
        }

        private delegate int CurrentCaretDelegate();

        // RichTextBoxのカレット位置を返す
        protected int GetCurrentCaret()
        {
            if (this.RichTextBox_DataField.InvokeRequired)
            {
                // From another thread the position is read on the UI thread, and Invoke's object
                // result is cast back to int.
                return (int)this.Invoke(new CurrentCaretDelegate(() =>
                            {
                                return this.GetCurrentCaret();
                            }));
            }
            else
            {
                return this.RichTextBox_DataField.SelectionStart;
            }
        }

        private delegate void TransmitDataByKeyboardInputDelegate();

        // キーボードから入力された未送信データを送信する
        private void TransmitDataByKeyboardInput()
        {
            if (this.RichTextBox_DataField.InvokeRequired)
            {
                this.Invoke(new TransmitDataByKeyboardInputDelegate(() =>
                {
                    this.TransmitDataByKeyboardInput();
                }));
                return;
            }

            // Nothing after the boundary means nothing to send.
            if (this.RichTextBox_DataField.TextLength <= this.m_TransmittedPoint)
            {
                return;
            }

            try
            {
                this.RichTextBox_DataField.Select(this.m_TransmittedPoint, (this.RichTextBox_DataField.TextLength - this.m_TransmittedPoint));
                byte[] bytes = Global.CurrentEncoding.GetBytes(this.RichTextBox_DataField.SelectedText);
                // An empty encoding sends nothing and leaves the boundary where it is.
                if (bytes.Length == 0)
                {
                    return;
                }
                Global.Connection[this.m_ConnectionIndex].Send(bytes, 0, bytes.Length);
                this.RichTextBox_DataField.SelectionBackColor = SystemColors.ControlLight;
                // The boundary moves only after Send returns; if anything before this throws, the
                // catch swallows it and the text stays unsent.
                this.m_TransmittedPoint = this.RichTextBox_DataField.TextLength;
                this.RichTextBox_DataField.Focus();
                this.TextBoxScrollToCaret();
                this.RichTextBox_DataField.SelectionStart = this.RichTextBox_DataField.TextLength;
                this.RichTextBox_DataField.SelectionBackColor = Color.Transparent;
            }
            catch { }

        }

    }
}
