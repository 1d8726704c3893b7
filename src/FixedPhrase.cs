/*
 * Keeps 36 byte phrases, one per key 0–9 and A–Z, and lets the user edit them either as encoded
 * text or as space-separated hex, then sends the selected phrase to the checked connections. The
 * bytes live in m_DataBytes, copied from Global.FixedPhrasesData on load. TextModeUpdate and
 * BinaryModeUpdate turn box contents into bytes, while UpdateReadonly and TextModeUpdate(true)
 * redraw the boxes from bytes when the expression buttons flip. Registration writes every slot
 * back on OK; SendData writes only the selected slot and calls the owning MainForm once per
 * checked connection.
 */
namespace TunaTerm
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Globalization;
    using System.Text;
    using System.Windows.Forms;

    /// <summary>
    /// The slot index is the key shared by every table: 0–9 for the digits and 10–35 for A–Z. So
    /// m_RadioButtonTable[i], m_TextBoxTable[i], m_DataBytes[i] and m_TextBox_UserChanged[i] all
    /// describe the same phrase.
    /// </summary>
    public class FixedPhrase : Form
    {
        /// <summary>
        /// Windows message ids, compared with Message.Msg in ProcessCmdKey and ProcessKeyPreview.
        /// </summary>
        private const int WM_KEYDOWN = 0x100;
        private const int WM_KEYUP = 0x101;
        private const int WM_SYSKEYDOWN = 260;
        private const int WM_SYSKEYUP = 0x105;

        /// <summary>
        /// Builds index tables over the designer controls so the rest of the class can loop by slot
        /// number. m_DataBytes only gets its array here, and its 36 lists are created in
        /// FixedPhrase_Load, so no handler that touches m_DataBytes may run before the form loads.
        /// </summary>
        public FixedPhrase()
        {
            this.InitializeComponent();
            this.m_RadioButtonTable = new RadioButton[0x24];
            this.m_TextBoxTable = new TextBox[0x24];
            this.m_TransmitTargetTable = new CheckBox[Global.MaxConnection];
            this.m_RadioButtonTable[0] = this.RadioButton_Key0;
            this.m_RadioButtonTable[1] = this.RadioButton_Key1;
            this.m_RadioButtonTable[2] = this.RadioButton_Key2;
            this.m_RadioButtonTable[3] = this.RadioButton_Key3;
            this.m_RadioButtonTable[4] = this.RadioButton_Key4;
            this.m_RadioButtonTable[5] = this.RadioButton_Key5;
            this.m_RadioButtonTable[6] = this.RadioButton_Key6;
            this.m_RadioButtonTable[7] = this.RadioButton_Key7;
            this.m_RadioButtonTable[8] = this.RadioButton_Key8;
            this.m_RadioButtonTable[9] = this.RadioButton_Key9;
            this.m_RadioButtonTable[10] = this.RadioButton_KeyA;
            this.m_RadioButtonTable[11] = this.RadioButton_KeyB;
            this.m_RadioButtonTable[12] = this.RadioButton_KeyC;
            this.m_RadioButtonTable[13] = this.RadioButton_KeyD;
            this.m_RadioButtonTable[14] = this.RadioButton_KeyE;
            this.m_RadioButtonTable[15] = this.RadioButton_KeyF;
            this.m_RadioButtonTable[0x10] = this.RadioButton_KeyG;
            this.m_RadioButtonTable[0x11] = this.RadioButton_KeyH;
            this.m_RadioButtonTable[0x12] = this.RadioButton_KeyI;
            this.m_RadioButtonTable[0x13] = this.RadioButton_KeyJ;
            this.m_RadioButtonTable[20] = this.RadioButton_KeyK;
            this.m_RadioButtonTable[0x15] = this.RadioButton_KeyL;
            this.m_RadioButtonTable[0x16] = this.RadioButton_KeyM;
            this.m_RadioButtonTable[0x17] = this.RadioButton_KeyN;
            this.m_RadioButtonTable[0x18] = this.RadioButton_KeyO;
            this.m_RadioButtonTable[0x19] = this.RadioButton_KeyP;
            this.m_RadioButtonTable[0x1a] = this.RadioButton_KeyQ;
            this.m_RadioButtonTable[0x1b] = this.RadioButton_KeyR;
            this.m_RadioButtonTable[0x1c] = this.RadioButton_KeyS;
            this.m_RadioButtonTable[0x1d] = this.RadioButton_KeyT;
            this.m_RadioButtonTable[30] = this.RadioButton_KeyU;
            this.m_RadioButtonTable[0x1f] = this.RadioButton_KeyV;
            this.m_RadioButtonTable[0x20] = this.RadioButton_KeyW;
            this.m_RadioButtonTable[0x21] = this.RadioButton_KeyX;
            this.m_RadioButtonTable[0x22] = this.RadioButton_KeyY;
            this.m_RadioButtonTable[0x23] = this.RadioButton_KeyZ;
            this.m_TextBoxTable[0] = this.TextBox_Key0;
            this.m_TextBoxTable[1] = this.TextBox_Key1;
            this.m_TextBoxTable[2] = this.TextBox_Key2;
            this.m_TextBoxTable[3] = this.TextBox_Key3;
            this.m_TextBoxTable[4] = this.TextBox_Key4;
            this.m_TextBoxTable[5] = this.TextBox_Key5;
            this.m_TextBoxTable[6] = this.TextBox_Key6;
            this.m_TextBoxTable[7] = this.TextBox_Key7;
            this.m_TextBoxTable[8] = this.TextBox_Key8;
            this.m_TextBoxTable[9] = this.TextBox_Key9;
            this.m_TextBoxTable[10] = this.TextBox_KeyA;
            this.m_TextBoxTable[11] = this.TextBox_KeyB;
            this.m_TextBoxTable[12] = this.TextBox_KeyC;
            this.m_TextBoxTable[13] = this.TextBox_KeyD;
            this.m_TextBoxTable[14] = this.TextBox_KeyE;
            this.m_TextBoxTable[15] = this.TextBox_KeyF;
            this.m_TextBoxTable[0x10] = this.TextBox_KeyG;
            this.m_TextBoxTable[0x11] = this.TextBox_KeyH;
            this.m_TextBoxTable[0x12] = this.TextBox_KeyI;
            this.m_TextBoxTable[0x13] = this.TextBox_KeyJ;
            this.m_TextBoxTable[20] = this.TextBox_KeyK;
            this.m_TextBoxTable[0x15] = this.TextBox_KeyL;
            this.m_TextBoxTable[0x16] = this.TextBox_KeyM;
            this.m_TextBoxTable[0x17] = this.TextBox_KeyN;
            this.m_TextBoxTable[0x18] = this.TextBox_KeyO;
            this.m_TextBoxTable[0x19] = this.TextBox_KeyP;
            this.m_TextBoxTable[0x1a] = this.TextBox_KeyQ;
            this.m_TextBoxTable[0x1b] = this.TextBox_KeyR;
            this.m_TextBoxTable[0x1c] = this.TextBox_KeyS;
            this.m_TextBoxTable[0x1d] = this.TextBox_KeyT;
            this.m_TextBoxTable[30] = this.TextBox_KeyU;
            this.m_TextBoxTable[0x1f] = this.TextBox_KeyV;
            this.m_TextBoxTable[0x20] = this.TextBox_KeyW;
            this.m_TextBoxTable[0x21] = this.TextBox_KeyX;
            this.m_TextBoxTable[0x22] = this.TextBox_KeyY;
            this.m_TextBoxTable[0x23] = this.TextBox_KeyZ;
            // Check box j stands for connection j, so index 0 is the box labelled 1; the load loop
            // and SendData rely on this order.
            this.m_TransmitTargetTable[0] = this.CheckBox_Transmit1;
            this.m_TransmitTargetTable[1] = this.CheckBox_Transmit2;
            this.m_TransmitTargetTable[2] = this.CheckBox_Transmit3;
            this.m_TransmitTargetTable[3] = this.CheckBox_Transmit4;
            this.m_TransmitTargetTable[4] = this.CheckBox_Transmit5;
            this.m_TransmitTargetTable[5] = this.CheckBox_Transmit6;
            this.m_TransmitTargetTable[6] = this.CheckBox_Transmit7;
            this.m_TransmitTargetTable[7] = this.CheckBox_Transmit8;
            this.m_TransmitTargetTable[8] = this.CheckBox_Transmit9;
            this.m_TransmitTargetTable[9] = this.CheckBox_Transmit10;
            this.m_DataBytes = new List<byte>[0x24];
            this.m_TextBox_UserChanged = new bool[0x24];
            // Every transmit box shares one handler, which keeps at least one connection checked.
            for (int i = 0; i < Global.MaxConnection; i++)
            {
                this.m_TransmitTargetTable[i].CheckedChanged += new EventHandler(this.CheckBox_Transmit_CheckedChanged);
            }
        }

        /// <summary>
        /// Parses the hex of all 36 boxes and stops at the first bad box. Slots before it keep
        /// their newly parsed bytes, and that slot and later ones keep their old bytes. When
        /// switching to text, UpdateReadonly then redraws every box from the bytes.
        /// </summary>
        private bool BinaryModeUpdate(bool toTextMode)
        {
            for (int i = 0; i < 0x24; i++)
            {
                if (!this.BinaryModeUpdate(toTextMode, i))
                {
                    return false;
                }
            }
            if (toTextMode)
            {
                this.UpdateReadonly();
            }
            return true;
        }

        /// <summary>
        /// Replaces one slot's bytes with the hex in its box. Empty pieces from leading, trailing
        /// or doubled spaces are skipped, so "  0A  ff" gives {0x0A, 0xFF} and a blank box gives an
        /// empty slot. A piece that is not hex, or above FF such as "100", throws in byte.Parse.
        /// The slot then stays as it was, because the new list is copied in only after every piece
        /// has parsed.
        /// </summary>
        private bool BinaryModeUpdate(bool toTextMode, int target)
        {
            string[] strArray = this.m_TextBoxTable[target].Text.Split(new char[] { ' ' });
            List<byte> list = new List<byte>();
            foreach (string str in strArray)
            {
                try
                {
                    if (str != "")
                    {
                        list.Add(byte.Parse(str, NumberStyles.HexNumber));
                    }
                    continue;
                }
                catch
                {
                    this.ErrorDataDetected(target);
                    // Setting this flag first makes the CheckedChanged handler skip the switch it
                    // is about to raise. Otherwise the handler would try to convert the rejected
                    // text again and loop back here. Already in binary mode (OK or Send), no
                    // switch is raised, so the flag stays clear for the user's next one.
                    this.m_AutoRadioButtonChanged = this.RadioButton_TextExpression.Checked;
                    this.RadioButton_BinaryExpression.Checked = true;
                    return false;
                }
            }
            // Clear then AddRange refills the same List instance rather than swapping in a new
            // one.
            this.m_DataBytes[target].Clear();
            this.m_DataBytes[target].AddRange(list);
            return true;
        }

        /// <summary>
        /// Empties every slot and unlocks every box, including boxes that showed the control-code
        /// notice. Setting Text fires TextChanged, so each slot is marked user-changed, and in text
        /// mode the empty text later encodes to no bytes. Global.FixedPhrasesData is not touched
        /// until OK or Send.
        /// </summary>
        private void Button_Clear_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < 0x24; i++)
            {
                this.m_DataBytes[i].Clear();
                this.m_TextBoxTable[i].ReadOnly = false;
                this.m_TextBoxTable[i].Text = "";
            }
        }

        /// <summary>
        /// Closes only when Registration succeeded, so a hex error keeps the dialog open after the
        /// bad box has been reported.
        /// </summary>
        private void Button_OK_Click(object sender, EventArgs e)
        {
            if (this.Registration())
            {
                base.Close();
            }
        }

        /// <summary>
        /// Send is also the form's AcceptButton, so pressing Enter reaches this handler too; it
        /// acts only on the selected slot.
        /// </summary>
        private void Button_Send_Click(object sender, EventArgs e)
        {
            this.SendData();
        }

        /// <summary>
        /// Maps a key character to its slot; lower and upper case give the same slot, so 'c' gives
        /// 10 + 2 = 12. Any other character gives -1.
        /// </summary>
        private int Char2Index(char target)
        {
            if ((target >= '0') && (target <= '9'))
            {
                return (target - '0');
            }
            if ((target >= 'a') && (target <= 'z'))
            {
                return (10 + (target - 'a'));
            }
            if ((target >= 'A') && (target <= 'Z'))
            {
                return (10 + (target - 'A'));
            }
            return -1;
        }

        /// <summary>
        /// Keeps at least one connection checked. Any checked box ends the scan at once, so the
        /// code below runs only when the last checked box was just cleared, and index is then the
        /// sender's position. Example: only box 3 is checked and the user clears it. index becomes
        /// 2, the message shows and box 3 is checked again, which re-enters this handler, finds a
        /// checked box and returns.
        /// </summary>
        private void CheckBox_Transmit_CheckedChanged(object sender, EventArgs e)
        {
            int index = -1;
            for (int j = 0; j < Global.MaxConnection; j++)
            {
                if (this.m_TransmitTargetTable[j].Checked)
                {
                    return;
                }
                if (object.ReferenceEquals(sender, this.m_TransmitTargetTable[j]))
                {
                    index = j;
                }
            }
            MainForm.ShowMessageBox(Global.SelectText("最低一つの接続にチェックを入れる必要があります。", "At least one connection must be checked."), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            this.m_TransmitTargetTable[index].Checked = true;
        }

        /// <summary>
        /// Names the bad box by its key label, with Index2Char turning the slot back into '0'–'9'
        /// or 'A'–'Z'.
        /// </summary>
        private void ErrorDataDetected(int id)
        {
            MainForm.ShowMessageBox(Global.SelectText(string.Format("'{0}' の入力データが不正です。", this.Index2Char(id)), string.Format("Invalid data input detected at '{0}'", this.Index2Char(id))), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Sets the localised captions, offers only suitable connections and pre-checks the active
        /// one. It then hooks the per-slot events, copies each stored phrase into a fresh list so
        /// edits stay local until OK or Send, and fills the boxes as text, because text expression
        /// starts checked.
        /// </summary>
        private void FixedPhrase_Load(object sender, EventArgs e)
        {
            this.Text = Global.SelectText("定型文送信設定 - TunaTerm", "Fixed Phrases Transmission Settings - TunaTerm");
            this.Label_Description.Text = Global.SelectText("定型文を36通り登録し、選択するだけで簡単に送信することができます。", "You can register 36 fixed phrases and easily send them just by selecting the phrase.");
            this.GroupBox_Expression.Text = Global.SelectText("データ表示・入力方法", "Expression for data display and input");
            this.RadioButton_TextExpression.Text = Global.SelectText("テキスト表示 (&T)", "&Text expression");
            this.RadioButton_BinaryExpression.Text = Global.SelectText("バイナリ表示 (&B)", "&Binary expression");
            this.Label_Example.Text = Global.SelectText("例：TunaTerm", "Example: TunaTerm");
            this.GroupBox_TransmitTarget.Text = Global.SelectText("送信対象", "Transmit Target");
            this.Label_TargetID.Text = Global.SelectText("接続番号", "Connection ID");
            this.GroupBox_Trigger.Text = Global.SelectText("送信タイミング", "Transmission timing");
            this.RadioButton_ButtonTrigger.Text = Global.SelectText("送信ボタンが押されるまで送信待機 (&W)", "&Wait until \"Send\" button is clicked");
            this.RadioButton_KeyTrigger.Text = Global.SelectText("ラジオボタンによる選択時に即送信 (&R)", "On selection by &radio buttons");
            this.Label_Notice.Text = Global.SelectText("＜本機能ご利用の際の注意事項＞\r\n・送信ウィンドウでのキーボード入力は受け付けません。\r\n・「編集不可」と表示されている場合は、制御コードを内容に含んでいます。バイナリ表示モードで編集してください。\r\n・0-9に登録した定型文は、このフォームを閉じてもショートカットキーで送信できます。例えば、0に登録した定型文は \"Ctrl + 0\" で送信できます。0-9以外への登録定型文は、このフォームを閉じると無効になります。", "[Notice when using this function]\r\n* Keyboard input on TX window cannot be captured.\r\n* If you find the warning saying \"Not Editable,\" some control codes are included. Please change to the binary expression mode to edit the textbox.\r\n* Fixed phrases registered to 0-9 can be transmitted with shortcut keys even after closing this form. For example, you can send the phrase registered to 0 by \"Ctrl + 0.\" Phrases registered to other than 0-9 will be disabled after you close this form.");
            this.Button_Send.Text = Global.SelectText("送信 (&S)", "&Send");
            for (int i = 0; i < Global.MaxConnection; i++)
            {
                // A connection is offered only when its type is not Void and its input source is
                // FixedPhrase; otherwise its box is disabled and left unchecked.
                if ((Global.ConnectionTypeList[i] == ConnectionType.Void) || (Global.ConnInputSrc[i] != InputSource.FixedPhrase))
                {
                    this.m_TransmitTargetTable[i].Enabled = false;
                }
                else if (Global.ActiveConnectionIndex == i)
                {
                    // Going from unchecked to checked raises CheckedChanged, which finds this
                    // checked box and returns at once.
                    this.m_TransmitTargetTable[i].Checked = true;
                }
            }
            foreach (RadioButton button in this.m_RadioButtonTable)
            {
                // Click is used rather than CheckedChanged, so the programmatic Checked = true in
                // ProcessCmdKey does not reach this handler; ProcessCmdKey updates the index and
                // sends by itself.
                button.Click += new EventHandler(this.RadioButton_KeySelection_Clicked);
            }
            foreach (TextBox box in this.m_TextBoxTable)
            {
                // TextChanged marks the slot as edited. Enter and Leave track whether a box has
                // focus, which turns off key selection in ProcessCmdKey.
                box.TextChanged += new EventHandler(this.TextBox_ContentsChanged);
                box.Enter += new EventHandler(this.TextBox_Focused);
                box.Leave += new EventHandler(this.TextBox_Unfocused);
            }
            // Slot 10 is 'A', the radio button the designer checks, so the selected index matches
            // the initial screen.
            this.m_CurrentSelectedIndex = 10;
            for (int j = 0; j < 0x24; j++)
            {
                // A null stored phrase becomes an empty list. new List copies the array, so
                // editing does not change the stored data.
                if (Global.FixedPhrasesData[j] != null)
                {
                    this.m_DataBytes[j] = new List<byte>(Global.FixedPhrasesData[j]);
                }
                else
                {
                    this.m_DataBytes[j] = new List<byte>();
                }
            }
            this.m_TextBoxFocused = false;
            this.m_IsAltActivated = false;
            // Fills the boxes from the bytes and clears the user-changed flags that this fill
            // raised.
            this.UpdateReadonly();
        }

        /// <summary>
        /// Turns a plain key press into a slot choice while no text box has focus and no Alt
        /// sequence is active. WParam holds the virtual-key code, which for letters and top-row
        /// digits equals the uppercase character: 0x43 ('C') gives 10 + 2 = 12, and 0x35 ('5')
        /// gives 5. Numpad keys have other codes and fall through. Returning true consumes the key
        /// so base handling never sees it.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if ((msg.Msg == WM_KEYDOWN) && (!this.m_IsAltActivated && !this.m_TextBoxFocused))
            {
                int index = -1;
                if (((int)msg.WParam >= 0x41) && ((int)msg.WParam <= 0x5A))
                {
                    index = 10 + (((int)msg.WParam) - 0x41);
                }
                else if (((int)msg.WParam >= 0x30) && ((int)msg.WParam <= 0x39))
                {
                    index = ((int)msg.WParam) - 0x30;
                }
                if (index >= 0)
                {
                    this.m_RadioButtonTable[index].Checked = true;
                    this.m_CurrentSelectedIndex = index;
                    if (this.RadioButton_KeyTrigger.Checked)
                    {
                        this.SendData();
                    }
                    return true;
                }
            }
            else if (msg.Msg == WM_SYSKEYDOWN)
            {
                // Until WM_SYSKEYUP clears this flag in ProcessKeyPreview, key downs pass to base
                // handling, where mnemonics such as &Send act, instead of choosing a slot.
                this.m_IsAltActivated = true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Clears the Alt flag when a WM_SYSKEYUP is previewed, so key selection resumes after the
        /// Alt sequence.
        /// </summary>
        protected override bool ProcessKeyPreview(ref Message m)
        {
            if (m.Msg == WM_SYSKEYUP)
            {
                this.m_IsAltActivated = false;
            }
            return base.ProcessKeyPreview(ref m);
        }

        /// <summary>
        /// Send can be clicked only in wait-for-button mode; when a choice sends at once, the
        /// button is greyed out.
        /// </summary>
        private void RadioButton_ButtonTrigger_CheckedChanged(object sender, EventArgs e)
        {
            this.Button_Send.Enabled = this.RadioButton_ButtonTrigger.Checked;
        }

        /// <summary>
        /// Wired only to the text radio button, but it fires on both changes of the pair. When text
        /// becomes checked, the boxes hold hex that is parsed into bytes and redrawn as text. When
        /// it becomes unchecked, the boxes hold text that is encoded and redrawn as hex. The
        /// example label changes only after a successful conversion, so a failed parse leaves the
        /// hex example with binary mode restored.
        /// </summary>
        private void RadioButton_Expression_CheckedChanged(object sender, EventArgs e)
        {
            if (this.m_AutoRadioButtonChanged)
            {
                this.m_AutoRadioButtonChanged = false;
            }
            else if (this.RadioButton_TextExpression.Checked)
            {
                if (this.BinaryModeUpdate(true))
                {
                    this.Label_Example.Text = Global.SelectText("例：TunaTerm", "Example: TunaTerm");
                }
            }
            else
            {
                this.TextModeUpdate(true);
                this.Label_Example.Text = Global.SelectText("例：54 75 6E 61 54 65 72 6D", "Example: 54 75 6E 61 54 65 72 6D");
            }
        }

        /// <summary>
        /// Runs after the clicked radio button has checked itself, so the scan finds the new
        /// choice.
        /// </summary>
        private void RadioButton_KeySelection_Clicked(object sender, EventArgs e)
        {
            for (int i = 0; i < 0x24; i++)
            {
                if (this.m_RadioButtonTable[i].Checked)
                {
                    this.m_CurrentSelectedIndex = i;
                    if (this.RadioButton_KeyTrigger.Checked)
                    {
                        this.SendData();
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Converts every box using the current expression, then copies every slot into
        /// Global.FixedPhrasesData as new arrays. Text conversion cannot fail. A hex error returns
        /// false before any slot is stored, though m_DataBytes may already be partly updated.
        /// </summary>
        private bool Registration()
        {
            if (this.RadioButton_TextExpression.Checked)
            {
                this.TextModeUpdate(false);
            }
            else if (!this.BinaryModeUpdate(false))
            {
                return false;
            }
            for (int i = 0; i < 0x24; i++)
            {
                Global.FixedPhrasesData[i] = this.m_DataBytes[i].ToArray();
            }
            return true;
        }

        /// <summary>
        /// True when the slot holds a byte below 0x20 or equal to 0x7F, as in {0x41, 0x0D}; such
        /// slots are locked as not editable in text mode. With a Unicode encoding no slot is
        /// flagged, so every slot is decoded as text.
        /// </summary>
        private bool IncludeControlCode(int i)
        {
            if (Global.IsUnicode())
            {
                return false;
            }
            foreach (byte num in this.m_DataBytes[i])
            {
                if ((num <= 0x1f) || (num == 0x7f))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Designer layout: key A and text expression start checked, Send is the AcceptButton and
        /// Cancel the CancelButton. The expression and trigger handlers are attached after their
        /// Checked values are set, so no conversion runs during construction, while m_DataBytes
        /// still has no lists.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FixedPhrase));
            this.Label_Description = new Label();
            this.GroupBox_Expression = new GroupBox();
            this.Label_Example = new Label();
            this.RadioButton_BinaryExpression = new RadioButton();
            this.RadioButton_TextExpression = new RadioButton();
            this.GroupBox_Trigger = new GroupBox();
            this.RadioButton_KeyTrigger = new RadioButton();
            this.RadioButton_ButtonTrigger = new RadioButton();
            this.RadioButton_KeyA = new RadioButton();
            this.Label_KeyA = new Label();
            this.TextBox_KeyA = new TextBox();
            this.TextBox_KeyB = new TextBox();
            this.Label_KeyB = new Label();
            this.RadioButton_KeyB = new RadioButton();
            this.TextBox_KeyC = new TextBox();
            this.Label_KeyC = new Label();
            this.RadioButton_KeyC = new RadioButton();
            this.TextBox_KeyD = new TextBox();
            this.Label_KeyD = new Label();
            this.RadioButton_KeyD = new RadioButton();
            this.TextBox_KeyH = new TextBox();
            this.Label_KeyH = new Label();
            this.RadioButton_KeyH = new RadioButton();
            this.TextBox_KeyG = new TextBox();
            this.Label_KeyG = new Label();
            this.RadioButton_KeyG = new RadioButton();
            this.TextBox_KeyF = new TextBox();
            this.Label_KeyF = new Label();
            this.RadioButton_KeyF = new RadioButton();
            this.TextBox_KeyE = new TextBox();
            this.Label_KeyE = new Label();
            this.RadioButton_KeyE = new RadioButton();
            this.TextBox_KeyL = new TextBox();
            this.Label_KeyL = new Label();
            this.RadioButton_KeyL = new RadioButton();
            this.TextBox_KeyK = new TextBox();
            this.Label_KeyK = new Label();
            this.RadioButton_KeyK = new RadioButton();
            this.TextBox_KeyJ = new TextBox();
            this.Label_KeyJ = new Label();
            this.RadioButton_KeyJ = new RadioButton();
            this.TextBox_KeyI = new TextBox();
            this.Label_KeyI = new Label();
            this.RadioButton_KeyI = new RadioButton();
            this.TextBox_KeyP = new TextBox();
            this.Label_KeyP = new Label();
            this.RadioButton_KeyP = new RadioButton();
            this.TextBox_KeyO = new TextBox();
            this.Label_KeyO = new Label();
            this.RadioButton_KeyO = new RadioButton();
            this.TextBox_KeyN = new TextBox();
            this.Label_KeyN = new Label();
            this.RadioButton_KeyN = new RadioButton();
            this.TextBox_KeyM = new TextBox();
            this.Label_KeyM = new Label();
            this.RadioButton_KeyM = new RadioButton();
            this.TextBox_KeyT = new TextBox();
            this.Label_KeyT = new Label();
            this.RadioButton_KeyT = new RadioButton();
            this.TextBox_KeyS = new TextBox();
            this.Label_KeyS = new Label();
            this.RadioButton_KeyS = new RadioButton();
            this.TextBox_KeyR = new TextBox();
            this.Label_KeyR = new Label();
            this.RadioButton_KeyR = new RadioButton();
            this.TextBox_KeyQ = new TextBox();
            this.Label_KeyQ = new Label();
            this.RadioButton_KeyQ = new RadioButton();
            this.TextBox_KeyX = new TextBox();
            this.Label_KeyX = new Label();
            this.RadioButton_KeyX = new RadioButton();
            this.TextBox_KeyW = new TextBox();
            this.Label_KeyW = new Label();
            this.RadioButton_KeyW = new RadioButton();
            this.TextBox_KeyV = new TextBox();
            this.Label_KeyV = new Label();
            this.RadioButton_KeyV = new RadioButton();
            this.TextBox_KeyU = new TextBox();
            this.Label_KeyU = new Label();
            this.RadioButton_KeyU = new RadioButton();
            this.TextBox_Key1 = new TextBox();
            this.Label_Key1 = new Label();
            this.RadioButton_Key1 = new RadioButton();
            this.TextBox_Key0 = new TextBox();
            this.Label_Key0 = new Label();
            this.RadioButton_Key0 = new RadioButton();
            this.TextBox_KeyZ = new TextBox();
            this.Label_KeyZ = new Label();
            this.RadioButton_KeyZ = new RadioButton();
            this.TextBox_KeyY = new TextBox();
            this.Label_KeyY = new Label();
            this.RadioButton_KeyY = new RadioButton();
            this.TextBox_Key5 = new TextBox();
            this.Label_Key5 = new Label();
            this.RadioButton_Key5 = new RadioButton();
            this.TextBox_Key4 = new TextBox();
            this.Label_Key4 = new Label();
            this.RadioButton_Key4 = new RadioButton();
            this.TextBox_Key3 = new TextBox();
            this.Label_Key3 = new Label();
            this.RadioButton_Key3 = new RadioButton();
            this.TextBox_Key2 = new TextBox();
            this.Label_Key2 = new Label();
            this.RadioButton_Key2 = new RadioButton();
            this.TextBox_Key9 = new TextBox();
            this.Label_Key9 = new Label();
            this.RadioButton_Key9 = new RadioButton();
            this.TextBox_Key8 = new TextBox();
            this.Label_Key8 = new Label();
            this.RadioButton_Key8 = new RadioButton();
            this.TextBox_Key7 = new TextBox();
            this.Label_Key7 = new Label();
            this.RadioButton_Key7 = new RadioButton();
            this.TextBox_Key6 = new TextBox();
            this.Label_Key6 = new Label();
            this.RadioButton_Key6 = new RadioButton();
            this.Button_Send = new Button();
            this.Button_OK = new Button();
            this.Label_Notice = new Label();
            this.Button_Clear = new Button();
            this.Button_Cancel = new Button();
            this.GroupBox_TransmitTarget = new GroupBox();
            this.Label_TargetID = new Label();
            this.CheckBox_Transmit10 = new CheckBox();
            this.CheckBox_Transmit3 = new CheckBox();
            this.CheckBox_Transmit9 = new CheckBox();
            this.CheckBox_Transmit1 = new CheckBox();
            this.CheckBox_Transmit8 = new CheckBox();
            this.CheckBox_Transmit2 = new CheckBox();
            this.CheckBox_Transmit7 = new CheckBox();
            this.CheckBox_Transmit4 = new CheckBox();
            this.CheckBox_Transmit6 = new CheckBox();
            this.CheckBox_Transmit5 = new CheckBox();
            this.GroupBox_Expression.SuspendLayout();
            this.GroupBox_Trigger.SuspendLayout();
            this.GroupBox_TransmitTarget.SuspendLayout();
            base.SuspendLayout();
            this.Label_Description.AutoSize = true;
            this.Label_Description.Location = new Point(14, 9);
            this.Label_Description.Name = "Label_Description";
            this.Label_Description.Size = new Size(440, 12);
            this.Label_Description.TabIndex = 0;
            this.Label_Description.Text = "You can register 36 fixed phrases and send them easily just by selecting the phrase.\r\n";
            this.GroupBox_Expression.Controls.Add(this.Label_Example);
            this.GroupBox_Expression.Controls.Add(this.RadioButton_BinaryExpression);
            this.GroupBox_Expression.Controls.Add(this.RadioButton_TextExpression);
            this.GroupBox_Expression.Location = new Point(0x10, 0x1d);
            this.GroupBox_Expression.Name = "GroupBox_Expression";
            this.GroupBox_Expression.Size = new Size(0xf2, 0x3e);
            this.GroupBox_Expression.TabIndex = 1;
            this.GroupBox_Expression.TabStop = false;
            this.GroupBox_Expression.Text = "データ表示・入力方法";
            this.Label_Example.Location = new Point(10, 0x2a);
            this.Label_Example.Name = "Label_Example";
            this.Label_Example.Size = new Size(0xd5, 12);
            this.Label_Example.TabIndex = 2;
            this.Label_Example.Text = "Example: 54 75 6E 61 54 65 72 6D";
            this.RadioButton_BinaryExpression.AutoSize = true;
            this.RadioButton_BinaryExpression.Location = new Point(120, 0x15);
            this.RadioButton_BinaryExpression.Name = "RadioButton_BinaryExpression";
            this.RadioButton_BinaryExpression.Size = new Size(0x73, 0x10);
            this.RadioButton_BinaryExpression.TabIndex = 1;
            this.RadioButton_BinaryExpression.Text = "&Binary expression";
            this.RadioButton_BinaryExpression.UseVisualStyleBackColor = true;
            this.RadioButton_TextExpression.AutoSize = true;
            this.RadioButton_TextExpression.Checked = true;
            this.RadioButton_TextExpression.Location = new Point(12, 0x15);
            this.RadioButton_TextExpression.Name = "RadioButton_TextExpression";
            this.RadioButton_TextExpression.Size = new Size(0x69, 0x10);
            this.RadioButton_TextExpression.TabIndex = 0;
            this.RadioButton_TextExpression.TabStop = true;
            this.RadioButton_TextExpression.Text = "&Text expression";
            this.RadioButton_TextExpression.UseVisualStyleBackColor = true;
            this.RadioButton_TextExpression.CheckedChanged += new EventHandler(this.RadioButton_Expression_CheckedChanged);
            this.GroupBox_Trigger.Controls.Add(this.RadioButton_KeyTrigger);
            this.GroupBox_Trigger.Controls.Add(this.RadioButton_ButtonTrigger);
            this.GroupBox_Trigger.Location = new Point(0x108, 0x1d);
            this.GroupBox_Trigger.Name = "GroupBox_Trigger";
            this.GroupBox_Trigger.Size = new Size(0x153, 0x3e);
            this.GroupBox_Trigger.TabIndex = 2;
            this.GroupBox_Trigger.TabStop = false;
            this.GroupBox_Trigger.Text = "送信タイミング";
            this.RadioButton_KeyTrigger.AutoSize = true;
            this.RadioButton_KeyTrigger.Location = new Point(12, 40);
            this.RadioButton_KeyTrigger.Name = "RadioButton_KeyTrigger";
            this.RadioButton_KeyTrigger.Size = new Size(0xbc, 0x10);
            this.RadioButton_KeyTrigger.TabIndex = 1;
            this.RadioButton_KeyTrigger.Text = "On the selection by &radio button";
            this.RadioButton_KeyTrigger.UseVisualStyleBackColor = true;
            this.RadioButton_ButtonTrigger.AutoSize = true;
            this.RadioButton_ButtonTrigger.Checked = true;
            this.RadioButton_ButtonTrigger.Location = new Point(12, 0x15);
            this.RadioButton_ButtonTrigger.Name = "RadioButton_ButtonTrigger";
            this.RadioButton_ButtonTrigger.Size = new Size(0xd4, 0x10);
            this.RadioButton_ButtonTrigger.TabIndex = 0;
            this.RadioButton_ButtonTrigger.TabStop = true;
            this.RadioButton_ButtonTrigger.Text = "送信ボタンが押されるまで送信待機 (&W)";
            this.RadioButton_ButtonTrigger.UseVisualStyleBackColor = true;
            this.RadioButton_ButtonTrigger.CheckedChanged += new EventHandler(this.RadioButton_ButtonTrigger_CheckedChanged);
            this.RadioButton_KeyA.AutoSize = true;
            this.RadioButton_KeyA.Checked = true;
            this.RadioButton_KeyA.Location = new Point(0x12, 0x9c);
            this.RadioButton_KeyA.Name = "RadioButton_KeyA";
            this.RadioButton_KeyA.Size = new Size(14, 13);
            this.RadioButton_KeyA.TabIndex = 4;
            this.RadioButton_KeyA.TabStop = true;
            this.RadioButton_KeyA.UseVisualStyleBackColor = true;
            this.Label_KeyA.AutoSize = true;
            this.Label_KeyA.Location = new Point(0x22, 0x9e);
            this.Label_KeyA.Name = "Label_KeyA";
            this.Label_KeyA.Size = new Size(13, 12);
            this.Label_KeyA.TabIndex = 5;
            this.Label_KeyA.Text = "A";
            this.TextBox_KeyA.Location = new Point(0x35, 0x99);
            this.TextBox_KeyA.Name = "TextBox_KeyA";
            this.TextBox_KeyA.Size = new Size(100, 0x13);
            this.TextBox_KeyA.TabIndex = 6;
            this.TextBox_KeyB.Location = new Point(0xcb, 0x99);
            this.TextBox_KeyB.Name = "TextBox_KeyB";
            this.TextBox_KeyB.Size = new Size(100, 0x13);
            this.TextBox_KeyB.TabIndex = 9;
            this.Label_KeyB.AutoSize = true;
            this.Label_KeyB.Location = new Point(0xb8, 0x9e);
            this.Label_KeyB.Name = "Label_KeyB";
            this.Label_KeyB.Size = new Size(13, 12);
            this.Label_KeyB.TabIndex = 8;
            this.Label_KeyB.Text = "B";
            this.RadioButton_KeyB.AutoSize = true;
            this.RadioButton_KeyB.Location = new Point(0xa8, 0x9c);
            this.RadioButton_KeyB.Name = "RadioButton_KeyB";
            this.RadioButton_KeyB.Size = new Size(14, 13);
            this.RadioButton_KeyB.TabIndex = 7;
            this.RadioButton_KeyB.UseVisualStyleBackColor = true;
            this.TextBox_KeyC.Location = new Point(0x161, 0x99);
            this.TextBox_KeyC.Name = "TextBox_KeyC";
            this.TextBox_KeyC.Size = new Size(100, 0x13);
            this.TextBox_KeyC.TabIndex = 12;
            this.Label_KeyC.AutoSize = true;
            this.Label_KeyC.Location = new Point(0x14e, 0x9e);
            this.Label_KeyC.Name = "Label_KeyC";
            this.Label_KeyC.Size = new Size(13, 12);
            this.Label_KeyC.TabIndex = 11;
            this.Label_KeyC.Text = "C";
            this.RadioButton_KeyC.AutoSize = true;
            this.RadioButton_KeyC.Location = new Point(0x13e, 0x9c);
            this.RadioButton_KeyC.Name = "RadioButton_KeyC";
            this.RadioButton_KeyC.Size = new Size(14, 13);
            this.RadioButton_KeyC.TabIndex = 10;
            this.RadioButton_KeyC.UseVisualStyleBackColor = true;
            this.TextBox_KeyD.Location = new Point(0x1f7, 0x99);
            this.TextBox_KeyD.Name = "TextBox_KeyD";
            this.TextBox_KeyD.Size = new Size(100, 0x13);
            this.TextBox_KeyD.TabIndex = 15;
            this.Label_KeyD.AutoSize = true;
            this.Label_KeyD.Location = new Point(0x1e4, 0x9e);
            this.Label_KeyD.Name = "Label_KeyD";
            this.Label_KeyD.Size = new Size(13, 12);
            this.Label_KeyD.TabIndex = 14;
            this.Label_KeyD.Text = "D";
            this.RadioButton_KeyD.AutoSize = true;
            this.RadioButton_KeyD.Location = new Point(0x1d4, 0x9c);
            this.RadioButton_KeyD.Name = "RadioButton_KeyD";
            this.RadioButton_KeyD.Size = new Size(14, 13);
            this.RadioButton_KeyD.TabIndex = 13;
            this.RadioButton_KeyD.UseVisualStyleBackColor = true;
            this.TextBox_KeyH.Location = new Point(0x1f7, 0xb2);
            this.TextBox_KeyH.Name = "TextBox_KeyH";
            this.TextBox_KeyH.Size = new Size(100, 0x13);
            this.TextBox_KeyH.TabIndex = 0x1b;
            this.Label_KeyH.AutoSize = true;
            this.Label_KeyH.Location = new Point(0x1e4, 0xb7);
            this.Label_KeyH.Name = "Label_KeyH";
            this.Label_KeyH.Size = new Size(13, 12);
            this.Label_KeyH.TabIndex = 0x1a;
            this.Label_KeyH.Text = "H";
            this.RadioButton_KeyH.AutoSize = true;
            this.RadioButton_KeyH.Location = new Point(0x1d4, 0xb5);
            this.RadioButton_KeyH.Name = "RadioButton_KeyH";
            this.RadioButton_KeyH.Size = new Size(14, 13);
            this.RadioButton_KeyH.TabIndex = 0x19;
            this.RadioButton_KeyH.UseVisualStyleBackColor = true;
            this.TextBox_KeyG.Location = new Point(0x161, 0xb2);
            this.TextBox_KeyG.Name = "TextBox_KeyG";
            this.TextBox_KeyG.Size = new Size(100, 0x13);
            this.TextBox_KeyG.TabIndex = 0x18;
            this.Label_KeyG.AutoSize = true;
            this.Label_KeyG.Location = new Point(0x14e, 0xb7);
            this.Label_KeyG.Name = "Label_KeyG";
            this.Label_KeyG.Size = new Size(13, 12);
            this.Label_KeyG.TabIndex = 0x17;
            this.Label_KeyG.Text = "G";
            this.RadioButton_KeyG.AutoSize = true;
            this.RadioButton_KeyG.Location = new Point(0x13e, 0xb5);
            this.RadioButton_KeyG.Name = "RadioButton_KeyG";
            this.RadioButton_KeyG.Size = new Size(14, 13);
            this.RadioButton_KeyG.TabIndex = 0x16;
            this.RadioButton_KeyG.UseVisualStyleBackColor = true;
            this.TextBox_KeyF.Location = new Point(0xcb, 0xb2);
            this.TextBox_KeyF.Name = "TextBox_KeyF";
            this.TextBox_KeyF.Size = new Size(100, 0x13);
            this.TextBox_KeyF.TabIndex = 0x15;
            this.Label_KeyF.AutoSize = true;
            this.Label_KeyF.Location = new Point(0xb8, 0xb7);
            this.Label_KeyF.Name = "Label_KeyF";
            this.Label_KeyF.Size = new Size(12, 12);
            this.Label_KeyF.TabIndex = 20;
            this.Label_KeyF.Text = "F";
            this.RadioButton_KeyF.AutoSize = true;
            this.RadioButton_KeyF.Location = new Point(0xa8, 0xb5);
            this.RadioButton_KeyF.Name = "RadioButton_KeyF";
            this.RadioButton_KeyF.Size = new Size(14, 13);
            this.RadioButton_KeyF.TabIndex = 0x13;
            this.RadioButton_KeyF.UseVisualStyleBackColor = true;
            this.TextBox_KeyE.Location = new Point(0x35, 0xb2);
            this.TextBox_KeyE.Name = "TextBox_KeyE";
            this.TextBox_KeyE.Size = new Size(100, 0x13);
            this.TextBox_KeyE.TabIndex = 0x12;
            this.Label_KeyE.AutoSize = true;
            this.Label_KeyE.Location = new Point(0x22, 0xb7);
            this.Label_KeyE.Name = "Label_KeyE";
            this.Label_KeyE.Size = new Size(12, 12);
            this.Label_KeyE.TabIndex = 0x11;
            this.Label_KeyE.Text = "E";
            this.RadioButton_KeyE.AutoSize = true;
            this.RadioButton_KeyE.Location = new Point(0x12, 0xb5);
            this.RadioButton_KeyE.Name = "RadioButton_KeyE";
            this.RadioButton_KeyE.Size = new Size(14, 13);
            this.RadioButton_KeyE.TabIndex = 0x10;
            this.RadioButton_KeyE.UseVisualStyleBackColor = true;
            this.TextBox_KeyL.Location = new Point(0x1f7, 0xcb);
            this.TextBox_KeyL.Name = "TextBox_KeyL";
            this.TextBox_KeyL.Size = new Size(100, 0x13);
            this.TextBox_KeyL.TabIndex = 0x27;
            this.Label_KeyL.AutoSize = true;
            this.Label_KeyL.Location = new Point(0x1e4, 0xd0);
            this.Label_KeyL.Name = "Label_KeyL";
            this.Label_KeyL.Size = new Size(11, 12);
            this.Label_KeyL.TabIndex = 0x26;
            this.Label_KeyL.Text = "L";
            this.RadioButton_KeyL.AutoSize = true;
            this.RadioButton_KeyL.Location = new Point(0x1d4, 0xce);
            this.RadioButton_KeyL.Name = "RadioButton_KeyL";
            this.RadioButton_KeyL.Size = new Size(14, 13);
            this.RadioButton_KeyL.TabIndex = 0x25;
            this.RadioButton_KeyL.UseVisualStyleBackColor = true;
            this.TextBox_KeyK.Location = new Point(0x161, 0xcb);
            this.TextBox_KeyK.Name = "TextBox_KeyK";
            this.TextBox_KeyK.Size = new Size(100, 0x13);
            this.TextBox_KeyK.TabIndex = 0x24;
            this.Label_KeyK.AutoSize = true;
            this.Label_KeyK.Location = new Point(0x14e, 0xd0);
            this.Label_KeyK.Name = "Label_KeyK";
            this.Label_KeyK.Size = new Size(12, 12);
            this.Label_KeyK.TabIndex = 0x23;
            this.Label_KeyK.Text = "K";
            this.RadioButton_KeyK.AutoSize = true;
            this.RadioButton_KeyK.Location = new Point(0x13e, 0xce);
            this.RadioButton_KeyK.Name = "RadioButton_KeyK";
            this.RadioButton_KeyK.Size = new Size(14, 13);
            this.RadioButton_KeyK.TabIndex = 0x22;
            this.RadioButton_KeyK.UseVisualStyleBackColor = true;
            this.TextBox_KeyJ.Location = new Point(0xcb, 0xcb);
            this.TextBox_KeyJ.Name = "TextBox_KeyJ";
            this.TextBox_KeyJ.Size = new Size(100, 0x13);
            this.TextBox_KeyJ.TabIndex = 0x21;
            this.Label_KeyJ.AutoSize = true;
            this.Label_KeyJ.Location = new Point(0xb8, 0xd0);
            this.Label_KeyJ.Name = "Label_KeyJ";
            this.Label_KeyJ.Size = new Size(12, 12);
            this.Label_KeyJ.TabIndex = 0x20;
            this.Label_KeyJ.Text = "J";
            this.RadioButton_KeyJ.AutoSize = true;
            this.RadioButton_KeyJ.Location = new Point(0xa8, 0xce);
            this.RadioButton_KeyJ.Name = "RadioButton_KeyJ";
            this.RadioButton_KeyJ.Size = new Size(14, 13);
            this.RadioButton_KeyJ.TabIndex = 0x1f;
            this.RadioButton_KeyJ.UseVisualStyleBackColor = true;
            this.TextBox_KeyI.Location = new Point(0x35, 0xcb);
            this.TextBox_KeyI.Name = "TextBox_KeyI";
            this.TextBox_KeyI.Size = new Size(100, 0x13);
            this.TextBox_KeyI.TabIndex = 30;
            this.Label_KeyI.AutoSize = true;
            this.Label_KeyI.Location = new Point(0x22, 0xd0);
            this.Label_KeyI.Name = "Label_KeyI";
            this.Label_KeyI.Size = new Size(8, 12);
            this.Label_KeyI.TabIndex = 0x1d;
            this.Label_KeyI.Text = "I";
            this.RadioButton_KeyI.AutoSize = true;
            this.RadioButton_KeyI.Location = new Point(0x12, 0xce);
            this.RadioButton_KeyI.Name = "RadioButton_KeyI";
            this.RadioButton_KeyI.Size = new Size(14, 13);
            this.RadioButton_KeyI.TabIndex = 0x1c;
            this.RadioButton_KeyI.UseVisualStyleBackColor = true;
            this.TextBox_KeyP.Location = new Point(0x1f7, 0xe4);
            this.TextBox_KeyP.Name = "TextBox_KeyP";
            this.TextBox_KeyP.Size = new Size(100, 0x13);
            this.TextBox_KeyP.TabIndex = 0x33;
            this.Label_KeyP.AutoSize = true;
            this.Label_KeyP.Location = new Point(0x1e4, 0xe9);
            this.Label_KeyP.Name = "Label_KeyP";
            this.Label_KeyP.Size = new Size(12, 12);
            this.Label_KeyP.TabIndex = 50;
            this.Label_KeyP.Text = "P";
            this.RadioButton_KeyP.AutoSize = true;
            this.RadioButton_KeyP.Location = new Point(0x1d4, 0xe7);
            this.RadioButton_KeyP.Name = "RadioButton_KeyP";
            this.RadioButton_KeyP.Size = new Size(14, 13);
            this.RadioButton_KeyP.TabIndex = 0x31;
            this.RadioButton_KeyP.UseVisualStyleBackColor = true;
            this.TextBox_KeyO.Location = new Point(0x161, 0xe4);
            this.TextBox_KeyO.Name = "TextBox_KeyO";
            this.TextBox_KeyO.Size = new Size(100, 0x13);
            this.TextBox_KeyO.TabIndex = 0x30;
            this.Label_KeyO.AutoSize = true;
            this.Label_KeyO.Location = new Point(0x14e, 0xe9);
            this.Label_KeyO.Name = "Label_KeyO";
            this.Label_KeyO.Size = new Size(13, 12);
            this.Label_KeyO.TabIndex = 0x2f;
            this.Label_KeyO.Text = "O";
            this.RadioButton_KeyO.AutoSize = true;
            this.RadioButton_KeyO.Location = new Point(0x13e, 0xe7);
            this.RadioButton_KeyO.Name = "RadioButton_KeyO";
            this.RadioButton_KeyO.Size = new Size(14, 13);
            this.RadioButton_KeyO.TabIndex = 0x2e;
            this.RadioButton_KeyO.UseVisualStyleBackColor = true;
            this.TextBox_KeyN.Location = new Point(0xcb, 0xe4);
            this.TextBox_KeyN.Name = "TextBox_KeyN";
            this.TextBox_KeyN.Size = new Size(100, 0x13);
            this.TextBox_KeyN.TabIndex = 0x2d;
            this.Label_KeyN.AutoSize = true;
            this.Label_KeyN.Location = new Point(0xb8, 0xe9);
            this.Label_KeyN.Name = "Label_KeyN";
            this.Label_KeyN.Size = new Size(13, 12);
            this.Label_KeyN.TabIndex = 0x2c;
            this.Label_KeyN.Text = "N";
            this.RadioButton_KeyN.AutoSize = true;
            this.RadioButton_KeyN.Location = new Point(0xa8, 0xe7);
            this.RadioButton_KeyN.Name = "RadioButton_KeyN";
            this.RadioButton_KeyN.Size = new Size(14, 13);
            this.RadioButton_KeyN.TabIndex = 0x2b;
            this.RadioButton_KeyN.UseVisualStyleBackColor = true;
            this.TextBox_KeyM.Location = new Point(0x35, 0xe4);
            this.TextBox_KeyM.Name = "TextBox_KeyM";
            this.TextBox_KeyM.Size = new Size(100, 0x13);
            this.TextBox_KeyM.TabIndex = 0x2a;
            this.Label_KeyM.AutoSize = true;
            this.Label_KeyM.Location = new Point(0x22, 0xe9);
            this.Label_KeyM.Name = "Label_KeyM";
            this.Label_KeyM.Size = new Size(14, 12);
            this.Label_KeyM.TabIndex = 0x29;
            this.Label_KeyM.Text = "M";
            this.RadioButton_KeyM.AutoSize = true;
            this.RadioButton_KeyM.Location = new Point(0x12, 0xe7);
            this.RadioButton_KeyM.Name = "RadioButton_KeyM";
            this.RadioButton_KeyM.Size = new Size(14, 13);
            this.RadioButton_KeyM.TabIndex = 40;
            this.RadioButton_KeyM.UseVisualStyleBackColor = true;
            this.TextBox_KeyT.Location = new Point(0x1f7, 0xfd);
            this.TextBox_KeyT.Name = "TextBox_KeyT";
            this.TextBox_KeyT.Size = new Size(100, 0x13);
            this.TextBox_KeyT.TabIndex = 0x3f;
            this.Label_KeyT.AutoSize = true;
            this.Label_KeyT.Location = new Point(0x1e4, 0x102);
            this.Label_KeyT.Name = "Label_KeyT";
            this.Label_KeyT.Size = new Size(12, 12);
            this.Label_KeyT.TabIndex = 0x3e;
            this.Label_KeyT.Text = "T";
            this.RadioButton_KeyT.AutoSize = true;
            this.RadioButton_KeyT.Location = new Point(0x1d4, 0x100);
            this.RadioButton_KeyT.Name = "RadioButton_KeyT";
            this.RadioButton_KeyT.Size = new Size(14, 13);
            this.RadioButton_KeyT.TabIndex = 0x3d;
            this.RadioButton_KeyT.UseVisualStyleBackColor = true;
            this.TextBox_KeyS.Location = new Point(0x161, 0xfd);
            this.TextBox_KeyS.Name = "TextBox_KeyS";
            this.TextBox_KeyS.Size = new Size(100, 0x13);
            this.TextBox_KeyS.TabIndex = 60;
            this.Label_KeyS.AutoSize = true;
            this.Label_KeyS.Location = new Point(0x14e, 0x102);
            this.Label_KeyS.Name = "Label_KeyS";
            this.Label_KeyS.Size = new Size(12, 12);
            this.Label_KeyS.TabIndex = 0x3b;
            this.Label_KeyS.Text = "S";
            this.RadioButton_KeyS.AutoSize = true;
            this.RadioButton_KeyS.Location = new Point(0x13e, 0x100);
            this.RadioButton_KeyS.Name = "RadioButton_KeyS";
            this.RadioButton_KeyS.Size = new Size(14, 13);
            this.RadioButton_KeyS.TabIndex = 0x3a;
            this.RadioButton_KeyS.UseVisualStyleBackColor = true;
            this.TextBox_KeyR.Location = new Point(0xcb, 0xfd);
            this.TextBox_KeyR.Name = "TextBox_KeyR";
            this.TextBox_KeyR.Size = new Size(100, 0x13);
            this.TextBox_KeyR.TabIndex = 0x39;
            this.Label_KeyR.AutoSize = true;
            this.Label_KeyR.Location = new Point(0xb8, 0x102);
            this.Label_KeyR.Name = "Label_KeyR";
            this.Label_KeyR.Size = new Size(13, 12);
            this.Label_KeyR.TabIndex = 0x38;
            this.Label_KeyR.Text = "R";
            this.RadioButton_KeyR.AutoSize = true;
            this.RadioButton_KeyR.Location = new Point(0xa8, 0x100);
            this.RadioButton_KeyR.Name = "RadioButton_KeyR";
            this.RadioButton_KeyR.Size = new Size(14, 13);
            this.RadioButton_KeyR.TabIndex = 0x37;
            this.RadioButton_KeyR.UseVisualStyleBackColor = true;
            this.TextBox_KeyQ.Location = new Point(0x35, 0xfd);
            this.TextBox_KeyQ.Name = "TextBox_KeyQ";
            this.TextBox_KeyQ.Size = new Size(100, 0x13);
            this.TextBox_KeyQ.TabIndex = 0x36;
            this.Label_KeyQ.AutoSize = true;
            this.Label_KeyQ.Location = new Point(0x22, 0x102);
            this.Label_KeyQ.Name = "Label_KeyQ";
            this.Label_KeyQ.Size = new Size(13, 12);
            this.Label_KeyQ.TabIndex = 0x35;
            this.Label_KeyQ.Text = "Q";
            this.RadioButton_KeyQ.AutoSize = true;
            this.RadioButton_KeyQ.Location = new Point(0x12, 0x100);
            this.RadioButton_KeyQ.Name = "RadioButton_KeyQ";
            this.RadioButton_KeyQ.Size = new Size(14, 13);
            this.RadioButton_KeyQ.TabIndex = 0x34;
            this.RadioButton_KeyQ.UseVisualStyleBackColor = true;
            this.TextBox_KeyX.Location = new Point(0x1f7, 0x116);
            this.TextBox_KeyX.Name = "TextBox_KeyX";
            this.TextBox_KeyX.Size = new Size(100, 0x13);
            this.TextBox_KeyX.TabIndex = 0x4b;
            this.Label_KeyX.AutoSize = true;
            this.Label_KeyX.Location = new Point(0x1e4, 0x11b);
            this.Label_KeyX.Name = "Label_KeyX";
            this.Label_KeyX.Size = new Size(12, 12);
            this.Label_KeyX.TabIndex = 0x4a;
            this.Label_KeyX.Text = "X";
            this.RadioButton_KeyX.AutoSize = true;
            this.RadioButton_KeyX.Location = new Point(0x1d4, 0x119);
            this.RadioButton_KeyX.Name = "RadioButton_KeyX";
            this.RadioButton_KeyX.Size = new Size(14, 13);
            this.RadioButton_KeyX.TabIndex = 0x49;
            this.RadioButton_KeyX.UseVisualStyleBackColor = true;
            this.TextBox_KeyW.Location = new Point(0x161, 0x116);
            this.TextBox_KeyW.Name = "TextBox_KeyW";
            this.TextBox_KeyW.Size = new Size(100, 0x13);
            this.TextBox_KeyW.TabIndex = 0x48;
            this.Label_KeyW.AutoSize = true;
            this.Label_KeyW.Location = new Point(0x14e, 0x11b);
            this.Label_KeyW.Name = "Label_KeyW";
            this.Label_KeyW.Size = new Size(14, 12);
            this.Label_KeyW.TabIndex = 0x47;
            this.Label_KeyW.Text = "W";
            this.RadioButton_KeyW.AutoSize = true;
            this.RadioButton_KeyW.Location = new Point(0x13e, 0x119);
            this.RadioButton_KeyW.Name = "RadioButton_KeyW";
            this.RadioButton_KeyW.Size = new Size(14, 13);
            this.RadioButton_KeyW.TabIndex = 70;
            this.RadioButton_KeyW.UseVisualStyleBackColor = true;
            this.TextBox_KeyV.Location = new Point(0xcb, 0x116);
            this.TextBox_KeyV.Name = "TextBox_KeyV";
            this.TextBox_KeyV.Size = new Size(100, 0x13);
            this.TextBox_KeyV.TabIndex = 0x45;
            this.Label_KeyV.AutoSize = true;
            this.Label_KeyV.Location = new Point(0xb8, 0x11b);
            this.Label_KeyV.Name = "Label_KeyV";
            this.Label_KeyV.Size = new Size(13, 12);
            this.Label_KeyV.TabIndex = 0x44;
            this.Label_KeyV.Text = "V";
            this.RadioButton_KeyV.AutoSize = true;
            this.RadioButton_KeyV.Location = new Point(0xa8, 0x119);
            this.RadioButton_KeyV.Name = "RadioButton_KeyV";
            this.RadioButton_KeyV.Size = new Size(14, 13);
            this.RadioButton_KeyV.TabIndex = 0x43;
            this.RadioButton_KeyV.UseVisualStyleBackColor = true;
            this.TextBox_KeyU.Location = new Point(0x35, 0x116);
            this.TextBox_KeyU.Name = "TextBox_KeyU";
            this.TextBox_KeyU.Size = new Size(100, 0x13);
            this.TextBox_KeyU.TabIndex = 0x42;
            this.Label_KeyU.AutoSize = true;
            this.Label_KeyU.Location = new Point(0x22, 0x11b);
            this.Label_KeyU.Name = "Label_KeyU";
            this.Label_KeyU.Size = new Size(13, 12);
            this.Label_KeyU.TabIndex = 0x41;
            this.Label_KeyU.Text = "U";
            this.RadioButton_KeyU.AutoSize = true;
            this.RadioButton_KeyU.Location = new Point(0x12, 0x119);
            this.RadioButton_KeyU.Name = "RadioButton_KeyU";
            this.RadioButton_KeyU.Size = new Size(14, 13);
            this.RadioButton_KeyU.TabIndex = 0x40;
            this.RadioButton_KeyU.UseVisualStyleBackColor = true;
            this.TextBox_Key1.BackColor = Color.Brown;
            this.TextBox_Key1.ForeColor = Color.White;
            this.TextBox_Key1.Location = new Point(0x1f7, 0x12f);
            this.TextBox_Key1.Name = "TextBox_Key1";
            this.TextBox_Key1.Size = new Size(100, 0x13);
            this.TextBox_Key1.TabIndex = 0x57;
            this.Label_Key1.AutoSize = true;
            this.Label_Key1.Location = new Point(0x1e4, 0x134);
            this.Label_Key1.Name = "Label_Key1";
            this.Label_Key1.Size = new Size(11, 12);
            this.Label_Key1.TabIndex = 0x56;
            this.Label_Key1.Text = "1";
            this.RadioButton_Key1.AutoSize = true;
            this.RadioButton_Key1.Location = new Point(0x1d4, 0x132);
            this.RadioButton_Key1.Name = "RadioButton_Key1";
            this.RadioButton_Key1.Size = new Size(14, 13);
            this.RadioButton_Key1.TabIndex = 0x55;
            this.RadioButton_Key1.UseVisualStyleBackColor = true;
            this.TextBox_Key0.BackColor = Color.Black;
            this.TextBox_Key0.ForeColor = Color.White;
            this.TextBox_Key0.Location = new Point(0x161, 0x12f);
            this.TextBox_Key0.Name = "TextBox_Key0";
            this.TextBox_Key0.Size = new Size(100, 0x13);
            this.TextBox_Key0.TabIndex = 0x54;
            this.Label_Key0.AutoSize = true;
            this.Label_Key0.Location = new Point(0x14e, 0x134);
            this.Label_Key0.Name = "Label_Key0";
            this.Label_Key0.Size = new Size(11, 12);
            this.Label_Key0.TabIndex = 0x53;
            this.Label_Key0.Text = "0";
            this.RadioButton_Key0.AutoSize = true;
            this.RadioButton_Key0.Location = new Point(0x13e, 0x132);
            this.RadioButton_Key0.Name = "RadioButton_Key0";
            this.RadioButton_Key0.Size = new Size(14, 13);
            this.RadioButton_Key0.TabIndex = 0x52;
            this.RadioButton_Key0.UseVisualStyleBackColor = true;
            this.TextBox_KeyZ.Location = new Point(0xcb, 0x12f);
            this.TextBox_KeyZ.Name = "TextBox_KeyZ";
            this.TextBox_KeyZ.Size = new Size(100, 0x13);
            this.TextBox_KeyZ.TabIndex = 0x51;
            this.Label_KeyZ.AutoSize = true;
            this.Label_KeyZ.Location = new Point(0xb8, 0x134);
            this.Label_KeyZ.Name = "Label_KeyZ";
            this.Label_KeyZ.Size = new Size(12, 12);
            this.Label_KeyZ.TabIndex = 80;
            this.Label_KeyZ.Text = "Z";
            this.RadioButton_KeyZ.AutoSize = true;
            this.RadioButton_KeyZ.Location = new Point(0xa8, 0x132);
            this.RadioButton_KeyZ.Name = "RadioButton_KeyZ";
            this.RadioButton_KeyZ.Size = new Size(14, 13);
            this.RadioButton_KeyZ.TabIndex = 0x4f;
            this.RadioButton_KeyZ.UseVisualStyleBackColor = true;
            this.TextBox_KeyY.Location = new Point(0x35, 0x12f);
            this.TextBox_KeyY.Name = "TextBox_KeyY";
            this.TextBox_KeyY.Size = new Size(100, 0x13);
            this.TextBox_KeyY.TabIndex = 0x4e;
            this.Label_KeyY.AutoSize = true;
            this.Label_KeyY.Location = new Point(0x22, 0x134);
            this.Label_KeyY.Name = "Label_KeyY";
            this.Label_KeyY.Size = new Size(12, 12);
            this.Label_KeyY.TabIndex = 0x4d;
            this.Label_KeyY.Text = "Y";
            this.RadioButton_KeyY.AutoSize = true;
            this.RadioButton_KeyY.Location = new Point(0x12, 0x132);
            this.RadioButton_KeyY.Name = "RadioButton_KeyY";
            this.RadioButton_KeyY.Size = new Size(14, 13);
            this.RadioButton_KeyY.TabIndex = 0x4c;
            this.RadioButton_KeyY.UseVisualStyleBackColor = true;
            this.TextBox_Key5.BackColor = Color.Green;
            this.TextBox_Key5.ForeColor = Color.White;
            this.TextBox_Key5.Location = new Point(0x1f7, 0x148);
            this.TextBox_Key5.Name = "TextBox_Key5";
            this.TextBox_Key5.Size = new Size(100, 0x13);
            this.TextBox_Key5.TabIndex = 0x63;
            this.Label_Key5.AutoSize = true;
            this.Label_Key5.Location = new Point(0x1e4, 0x14d);
            this.Label_Key5.Name = "Label_Key5";
            this.Label_Key5.Size = new Size(11, 12);
            this.Label_Key5.TabIndex = 0x62;
            this.Label_Key5.Text = "5";
            this.RadioButton_Key5.AutoSize = true;
            this.RadioButton_Key5.Location = new Point(0x1d4, 0x14b);
            this.RadioButton_Key5.Name = "RadioButton_Key5";
            this.RadioButton_Key5.Size = new Size(14, 13);
            this.RadioButton_Key5.TabIndex = 0x61;
            this.RadioButton_Key5.UseVisualStyleBackColor = true;
            this.TextBox_Key4.BackColor = Color.Yellow;
            this.TextBox_Key4.Location = new Point(0x161, 0x148);
            this.TextBox_Key4.Name = "TextBox_Key4";
            this.TextBox_Key4.Size = new Size(100, 0x13);
            this.TextBox_Key4.TabIndex = 0x60;
            this.Label_Key4.AutoSize = true;
            this.Label_Key4.Location = new Point(0x14e, 0x14d);
            this.Label_Key4.Name = "Label_Key4";
            this.Label_Key4.Size = new Size(11, 12);
            this.Label_Key4.TabIndex = 0x5f;
            this.Label_Key4.Text = "4";
            this.RadioButton_Key4.AutoSize = true;
            this.RadioButton_Key4.Location = new Point(0x13e, 0x14b);
            this.RadioButton_Key4.Name = "RadioButton_Key4";
            this.RadioButton_Key4.Size = new Size(14, 13);
            this.RadioButton_Key4.TabIndex = 0x5e;
            this.RadioButton_Key4.UseVisualStyleBackColor = true;
            this.TextBox_Key3.BackColor = Color.Orange;
            this.TextBox_Key3.ForeColor = SystemColors.WindowText;
            this.TextBox_Key3.Location = new Point(0xcb, 0x148);
            this.TextBox_Key3.Name = "TextBox_Key3";
            this.TextBox_Key3.Size = new Size(100, 0x13);
            this.TextBox_Key3.TabIndex = 0x5d;
            this.Label_Key3.AutoSize = true;
            this.Label_Key3.Location = new Point(0xb8, 0x14d);
            this.Label_Key3.Name = "Label_Key3";
            this.Label_Key3.Size = new Size(11, 12);
            this.Label_Key3.TabIndex = 0x5c;
            this.Label_Key3.Text = "3";
            this.RadioButton_Key3.AutoSize = true;
            this.RadioButton_Key3.Location = new Point(0xa8, 0x14b);
            this.RadioButton_Key3.Name = "RadioButton_Key3";
            this.RadioButton_Key3.Size = new Size(14, 13);
            this.RadioButton_Key3.TabIndex = 0x5b;
            this.RadioButton_Key3.UseVisualStyleBackColor = true;
            this.TextBox_Key2.BackColor = Color.Red;
            this.TextBox_Key2.ForeColor = Color.White;
            this.TextBox_Key2.Location = new Point(0x35, 0x148);
            this.TextBox_Key2.Name = "TextBox_Key2";
            this.TextBox_Key2.Size = new Size(100, 0x13);
            this.TextBox_Key2.TabIndex = 90;
            this.Label_Key2.AutoSize = true;
            this.Label_Key2.Location = new Point(0x22, 0x14d);
            this.Label_Key2.Name = "Label_Key2";
            this.Label_Key2.Size = new Size(11, 12);
            this.Label_Key2.TabIndex = 0x59;
            this.Label_Key2.Text = "2";
            this.RadioButton_Key2.AutoSize = true;
            this.RadioButton_Key2.Location = new Point(0x12, 0x14b);
            this.RadioButton_Key2.Name = "RadioButton_Key2";
            this.RadioButton_Key2.Size = new Size(14, 13);
            this.RadioButton_Key2.TabIndex = 0x58;
            this.RadioButton_Key2.UseVisualStyleBackColor = true;
            this.TextBox_Key9.BackColor = Color.White;
            this.TextBox_Key9.Location = new Point(0x1f7, 0x161);
            this.TextBox_Key9.Name = "TextBox_Key9";
            this.TextBox_Key9.Size = new Size(100, 0x13);
            this.TextBox_Key9.TabIndex = 0x6f;
            this.Label_Key9.AutoSize = true;
            this.Label_Key9.Location = new Point(0x1e4, 0x166);
            this.Label_Key9.Name = "Label_Key9";
            this.Label_Key9.Size = new Size(11, 12);
            this.Label_Key9.TabIndex = 110;
            this.Label_Key9.Text = "9";
            this.RadioButton_Key9.AutoSize = true;
            this.RadioButton_Key9.Location = new Point(0x1d4, 0x164);
            this.RadioButton_Key9.Name = "RadioButton_Key9";
            this.RadioButton_Key9.Size = new Size(14, 13);
            this.RadioButton_Key9.TabIndex = 0x6d;
            this.RadioButton_Key9.UseVisualStyleBackColor = true;
            this.TextBox_Key8.BackColor = Color.Gray;
            this.TextBox_Key8.ForeColor = Color.White;
            this.TextBox_Key8.Location = new Point(0x161, 0x161);
            this.TextBox_Key8.Name = "TextBox_Key8";
            this.TextBox_Key8.Size = new Size(100, 0x13);
            this.TextBox_Key8.TabIndex = 0x6c;
            this.Label_Key8.AutoSize = true;
            this.Label_Key8.Location = new Point(0x14e, 0x166);
            this.Label_Key8.Name = "Label_Key8";
            this.Label_Key8.Size = new Size(11, 12);
            this.Label_Key8.TabIndex = 0x6b;
            this.Label_Key8.Text = "8";
            this.RadioButton_Key8.AutoSize = true;
            this.RadioButton_Key8.Location = new Point(0x13e, 0x164);
            this.RadioButton_Key8.Name = "RadioButton_Key8";
            this.RadioButton_Key8.Size = new Size(14, 13);
            this.RadioButton_Key8.TabIndex = 0x6a;
            this.RadioButton_Key8.UseVisualStyleBackColor = true;
            this.TextBox_Key7.BackColor = Color.Purple;
            this.TextBox_Key7.ForeColor = Color.White;
            this.TextBox_Key7.Location = new Point(0xcb, 0x161);
            this.TextBox_Key7.Name = "TextBox_Key7";
            this.TextBox_Key7.Size = new Size(100, 0x13);
            this.TextBox_Key7.TabIndex = 0x69;
            this.Label_Key7.AutoSize = true;
            this.Label_Key7.Location = new Point(0xb8, 0x166);
            this.Label_Key7.Name = "Label_Key7";
            this.Label_Key7.Size = new Size(11, 12);
            this.Label_Key7.TabIndex = 0x68;
            this.Label_Key7.Text = "7";
            this.RadioButton_Key7.AutoSize = true;
            this.RadioButton_Key7.Location = new Point(0xa8, 0x164);
            this.RadioButton_Key7.Name = "RadioButton_Key7";
            this.RadioButton_Key7.Size = new Size(14, 13);
            this.RadioButton_Key7.TabIndex = 0x67;
            this.RadioButton_Key7.UseVisualStyleBackColor = true;
            this.TextBox_Key6.BackColor = Color.Blue;
            this.TextBox_Key6.ForeColor = Color.White;
            this.TextBox_Key6.Location = new Point(0x35, 0x161);
            this.TextBox_Key6.Name = "TextBox_Key6";
            this.TextBox_Key6.Size = new Size(100, 0x13);
            this.TextBox_Key6.TabIndex = 0x66;
            this.Label_Key6.AutoSize = true;
            this.Label_Key6.Location = new Point(0x22, 0x166);
            this.Label_Key6.Name = "Label_Key6";
            this.Label_Key6.Size = new Size(11, 12);
            this.Label_Key6.TabIndex = 0x65;
            this.Label_Key6.Text = "6";
            this.RadioButton_Key6.AutoSize = true;
            this.RadioButton_Key6.Location = new Point(0x12, 0x164);
            this.RadioButton_Key6.Name = "RadioButton_Key6";
            this.RadioButton_Key6.Size = new Size(14, 13);
            this.RadioButton_Key6.TabIndex = 100;
            this.RadioButton_Key6.UseVisualStyleBackColor = true;
            this.Button_Send.Location = new Point(0xe7, 0x1da);
            this.Button_Send.Name = "Button_Send";
            this.Button_Send.Size = new Size(0x9f, 0x1f);
            this.Button_Send.TabIndex = 0x72;
            this.Button_Send.Text = "送信 (&S)";
            this.Button_Send.UseVisualStyleBackColor = true;
            this.Button_Send.Click += new EventHandler(this.Button_Send_Click);
            this.Button_OK.Location = new Point(400, 0x1da);
            this.Button_OK.Name = "Button_OK";
            this.Button_OK.Size = new Size(0x67, 0x1f);
            this.Button_OK.TabIndex = 0x73;
            this.Button_OK.Text = "&OK";
            this.Button_OK.UseVisualStyleBackColor = true;
            this.Button_OK.Click += new EventHandler(this.Button_OK_Click);
            this.Label_Notice.Location = new Point(14, 0x181);
            this.Label_Notice.Name = "Label_Notice";
            this.Label_Notice.Size = new Size(0x24d, 0x54);
            this.Label_Notice.TabIndex = 0x70;
            this.Label_Notice.Text = resources.GetString("Label_Notice.Text");
            this.Button_Clear.Location = new Point(12, 0x1da);
            this.Button_Clear.Name = "Button_Clear";
            this.Button_Clear.Size = new Size(0x67, 0x1f);
            this.Button_Clear.TabIndex = 0x71;
            this.Button_Clear.Text = "すべてクリア (&C)";
            this.Button_Clear.UseVisualStyleBackColor = true;
            this.Button_Clear.Click += new EventHandler(this.Button_Clear_Click);
            this.Button_Cancel.DialogResult = DialogResult.Cancel;
            this.Button_Cancel.Location = new Point(0x1f7, 0x1da);
            this.Button_Cancel.Name = "Button_Cancel";
            this.Button_Cancel.Size = new Size(100, 0x1f);
            this.Button_Cancel.TabIndex = 0x74;
            this.Button_Cancel.Text = "キャンセル (&X)";
            this.Button_Cancel.UseVisualStyleBackColor = true;
            this.GroupBox_TransmitTarget.Controls.Add(this.Label_TargetID);
            this.GroupBox_TransmitTarget.Controls.Add(this.CheckBox_Transmit10);
            this.GroupBox_TransmitTarget.Controls.Add(this.CheckBox_Transmit3);
            this.GroupBox_TransmitTarget.Controls.Add(this.CheckBox_Transmit9);
            this.GroupBox_TransmitTarget.Controls.Add(this.CheckBox_Transmit1);
            this.GroupBox_TransmitTarget.Controls.Add(this.CheckBox_Transmit8);
            this.GroupBox_TransmitTarget.Controls.Add(this.CheckBox_Transmit2);
            this.GroupBox_TransmitTarget.Controls.Add(this.CheckBox_Transmit7);
            this.GroupBox_TransmitTarget.Controls.Add(this.CheckBox_Transmit4);
            this.GroupBox_TransmitTarget.Controls.Add(this.CheckBox_Transmit6);
            this.GroupBox_TransmitTarget.Controls.Add(this.CheckBox_Transmit5);
            this.GroupBox_TransmitTarget.Location = new Point(0x10, 0x5e);
            this.GroupBox_TransmitTarget.Name = "GroupBox_TransmitTarget";
            this.GroupBox_TransmitTarget.Size = new Size(0x24b, 0x2c);
            this.GroupBox_TransmitTarget.TabIndex = 3;
            this.GroupBox_TransmitTarget.TabStop = false;
            this.GroupBox_TransmitTarget.Text = "送信対象";
            this.Label_TargetID.AutoSize = true;
            this.Label_TargetID.Location = new Point(0x16, 0x13);
            this.Label_TargetID.Name = "Label_TargetID";
            this.Label_TargetID.Size = new Size(0x4d, 12);
            this.Label_TargetID.TabIndex = 0;
            this.Label_TargetID.Text = "Connection ID";
            this.CheckBox_Transmit10.AutoSize = true;
            this.CheckBox_Transmit10.Location = new Point(0x1fb, 0x12);
            this.CheckBox_Transmit10.Name = "CheckBox_Transmit10";
            this.CheckBox_Transmit10.Size = new Size(0x24, 0x10);
            this.CheckBox_Transmit10.TabIndex = 10;
            this.CheckBox_Transmit10.Text = "10";
            this.CheckBox_Transmit10.UseVisualStyleBackColor = true;
            this.CheckBox_Transmit3.AutoSize = true;
            this.CheckBox_Transmit3.Location = new Point(0xce, 0x12);
            this.CheckBox_Transmit3.Name = "CheckBox_Transmit3";
            this.CheckBox_Transmit3.Size = new Size(30, 0x10);
            this.CheckBox_Transmit3.TabIndex = 3;
            this.CheckBox_Transmit3.Text = "3";
            this.CheckBox_Transmit3.UseVisualStyleBackColor = true;
            this.CheckBox_Transmit9.AutoSize = true;
            this.CheckBox_Transmit9.Location = new Point(0x1d0, 0x12);
            this.CheckBox_Transmit9.Name = "CheckBox_Transmit9";
            this.CheckBox_Transmit9.Size = new Size(30, 0x10);
            this.CheckBox_Transmit9.TabIndex = 9;
            this.CheckBox_Transmit9.Text = "9";
            this.CheckBox_Transmit9.UseVisualStyleBackColor = true;
            this.CheckBox_Transmit1.AutoSize = true;
            this.CheckBox_Transmit1.Location = new Point(120, 0x12);
            this.CheckBox_Transmit1.Name = "CheckBox_Transmit1";
            this.CheckBox_Transmit1.Size = new Size(30, 0x10);
            this.CheckBox_Transmit1.TabIndex = 1;
            this.CheckBox_Transmit1.Text = "1";
            this.CheckBox_Transmit1.UseVisualStyleBackColor = true;
            this.CheckBox_Transmit8.AutoSize = true;
            this.CheckBox_Transmit8.Location = new Point(0x1a5, 0x12);
            this.CheckBox_Transmit8.Name = "CheckBox_Transmit8";
            this.CheckBox_Transmit8.Size = new Size(30, 0x10);
            this.CheckBox_Transmit8.TabIndex = 8;
            this.CheckBox_Transmit8.Text = "8";
            this.CheckBox_Transmit8.UseVisualStyleBackColor = true;
            this.CheckBox_Transmit2.AutoSize = true;
            this.CheckBox_Transmit2.Location = new Point(0xa3, 0x12);
            this.CheckBox_Transmit2.Name = "CheckBox_Transmit2";
            this.CheckBox_Transmit2.Size = new Size(30, 0x10);
            this.CheckBox_Transmit2.TabIndex = 2;
            this.CheckBox_Transmit2.Text = "2";
            this.CheckBox_Transmit2.UseVisualStyleBackColor = true;
            this.CheckBox_Transmit7.AutoSize = true;
            this.CheckBox_Transmit7.Location = new Point(0x17a, 0x12);
            this.CheckBox_Transmit7.Name = "CheckBox_Transmit7";
            this.CheckBox_Transmit7.Size = new Size(30, 0x10);
            this.CheckBox_Transmit7.TabIndex = 7;
            this.CheckBox_Transmit7.Text = "7";
            this.CheckBox_Transmit7.UseVisualStyleBackColor = true;
            this.CheckBox_Transmit4.AutoSize = true;
            this.CheckBox_Transmit4.Location = new Point(0xf9, 0x12);
            this.CheckBox_Transmit4.Name = "CheckBox_Transmit4";
            this.CheckBox_Transmit4.Size = new Size(30, 0x10);
            this.CheckBox_Transmit4.TabIndex = 4;
            this.CheckBox_Transmit4.Text = "4";
            this.CheckBox_Transmit4.UseVisualStyleBackColor = true;
            this.CheckBox_Transmit6.AutoSize = true;
            this.CheckBox_Transmit6.Location = new Point(0x14f, 0x12);
            this.CheckBox_Transmit6.Name = "CheckBox_Transmit6";
            this.CheckBox_Transmit6.Size = new Size(30, 0x10);
            this.CheckBox_Transmit6.TabIndex = 6;
            this.CheckBox_Transmit6.Text = "6";
            this.CheckBox_Transmit6.UseVisualStyleBackColor = true;
            this.CheckBox_Transmit5.AutoSize = true;
            this.CheckBox_Transmit5.Location = new Point(0x124, 0x12);
            this.CheckBox_Transmit5.Name = "CheckBox_Transmit5";
            this.CheckBox_Transmit5.Size = new Size(30, 0x10);
            this.CheckBox_Transmit5.TabIndex = 5;
            this.CheckBox_Transmit5.Text = "5";
            this.CheckBox_Transmit5.UseVisualStyleBackColor = true;
            base.AcceptButton = this.Button_Send;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.CancelButton = this.Button_Cancel;
            base.ClientSize = new Size(0x268, 0x201);
            base.Controls.Add(this.GroupBox_TransmitTarget);
            base.Controls.Add(this.Button_Cancel);
            base.Controls.Add(this.Button_Clear);
            base.Controls.Add(this.Label_Notice);
            base.Controls.Add(this.Button_OK);
            base.Controls.Add(this.Button_Send);
            base.Controls.Add(this.TextBox_Key9);
            base.Controls.Add(this.Label_Key9);
            base.Controls.Add(this.RadioButton_Key9);
            base.Controls.Add(this.TextBox_Key8);
            base.Controls.Add(this.Label_Key8);
            base.Controls.Add(this.RadioButton_Key8);
            base.Controls.Add(this.TextBox_Key7);
            base.Controls.Add(this.Label_Key7);
            base.Controls.Add(this.RadioButton_Key7);
            base.Controls.Add(this.TextBox_Key6);
            base.Controls.Add(this.Label_Key6);
            base.Controls.Add(this.RadioButton_Key6);
            base.Controls.Add(this.TextBox_Key5);
            base.Controls.Add(this.Label_Key5);
            base.Controls.Add(this.RadioButton_Key5);
            base.Controls.Add(this.TextBox_Key4);
            base.Controls.Add(this.Label_Key4);
            base.Controls.Add(this.RadioButton_Key4);
            base.Controls.Add(this.TextBox_Key3);
            base.Controls.Add(this.Label_Key3);
            base.Controls.Add(this.RadioButton_Key3);
            base.Controls.Add(this.TextBox_Key2);
            base.Controls.Add(this.Label_Key2);
            base.Controls.Add(this.RadioButton_Key2);
            base.Controls.Add(this.TextBox_Key1);
            base.Controls.Add(this.Label_Key1);
            base.Controls.Add(this.RadioButton_Key1);
            base.Controls.Add(this.TextBox_Key0);
            base.Controls.Add(this.Label_Key0);
            base.Controls.Add(this.RadioButton_Key0);
            base.Controls.Add(this.TextBox_KeyZ);
            base.Controls.Add(this.Label_KeyZ);
            base.Controls.Add(this.RadioButton_KeyZ);
            base.Controls.Add(this.TextBox_KeyY);
            base.Controls.Add(this.Label_KeyY);
            base.Controls.Add(this.RadioButton_KeyY);
            base.Controls.Add(this.TextBox_KeyX);
            base.Controls.Add(this.Label_KeyX);
            base.Controls.Add(this.RadioButton_KeyX);
            base.Controls.Add(this.TextBox_KeyW);
            base.Controls.Add(this.Label_KeyW);
            base.Controls.Add(this.RadioButton_KeyW);
            base.Controls.Add(this.TextBox_KeyV);
            base.Controls.Add(this.Label_KeyV);
            base.Controls.Add(this.RadioButton_KeyV);
            base.Controls.Add(this.TextBox_KeyU);
            base.Controls.Add(this.Label_KeyU);
            base.Controls.Add(this.RadioButton_KeyU);
            base.Controls.Add(this.TextBox_KeyT);
            base.Controls.Add(this.Label_KeyT);
            base.Controls.Add(this.RadioButton_KeyT);
            base.Controls.Add(this.TextBox_KeyS);
            base.Controls.Add(this.Label_KeyS);
            base.Controls.Add(this.RadioButton_KeyS);
            base.Controls.Add(this.TextBox_KeyR);
            base.Controls.Add(this.Label_KeyR);
            base.Controls.Add(this.RadioButton_KeyR);
            base.Controls.Add(this.TextBox_KeyQ);
            base.Controls.Add(this.Label_KeyQ);
            base.Controls.Add(this.RadioButton_KeyQ);
            base.Controls.Add(this.TextBox_KeyP);
            base.Controls.Add(this.Label_KeyP);
            base.Controls.Add(this.RadioButton_KeyP);
            base.Controls.Add(this.TextBox_KeyO);
            base.Controls.Add(this.Label_KeyO);
            base.Controls.Add(this.RadioButton_KeyO);
            base.Controls.Add(this.TextBox_KeyN);
            base.Controls.Add(this.Label_KeyN);
            base.Controls.Add(this.RadioButton_KeyN);
            base.Controls.Add(this.TextBox_KeyM);
            base.Controls.Add(this.Label_KeyM);
            base.Controls.Add(this.RadioButton_KeyM);
            base.Controls.Add(this.TextBox_KeyL);
            base.Controls.Add(this.Label_KeyL);
            base.Controls.Add(this.RadioButton_KeyL);
            base.Controls.Add(this.TextBox_KeyK);
            base.Controls.Add(this.Label_KeyK);
            base.Controls.Add(this.RadioButton_KeyK);
            base.Controls.Add(this.TextBox_KeyJ);
            base.Controls.Add(this.Label_KeyJ);
            base.Controls.Add(this.RadioButton_KeyJ);
            base.Controls.Add(this.TextBox_KeyI);
            base.Controls.Add(this.Label_KeyI);
            base.Controls.Add(this.RadioButton_KeyI);
            base.Controls.Add(this.TextBox_KeyH);
            base.Controls.Add(this.Label_KeyH);
            base.Controls.Add(this.RadioButton_KeyH);
            base.Controls.Add(this.TextBox_KeyG);
            base.Controls.Add(this.Label_KeyG);
            base.Controls.Add(this.RadioButton_KeyG);
            base.Controls.Add(this.TextBox_KeyF);
            base.Controls.Add(this.Label_KeyF);
            base.Controls.Add(this.RadioButton_KeyF);
            base.Controls.Add(this.TextBox_KeyE);
            base.Controls.Add(this.Label_KeyE);
            base.Controls.Add(this.RadioButton_KeyE);
            base.Controls.Add(this.TextBox_KeyD);
            base.Controls.Add(this.Label_KeyD);
            base.Controls.Add(this.RadioButton_KeyD);
            base.Controls.Add(this.TextBox_KeyC);
            base.Controls.Add(this.Label_KeyC);
            base.Controls.Add(this.RadioButton_KeyC);
            base.Controls.Add(this.TextBox_KeyB);
            base.Controls.Add(this.Label_KeyB);
            base.Controls.Add(this.RadioButton_KeyB);
            base.Controls.Add(this.TextBox_KeyA);
            base.Controls.Add(this.Label_KeyA);
            base.Controls.Add(this.RadioButton_KeyA);
            base.Controls.Add(this.GroupBox_Trigger);
            base.Controls.Add(this.GroupBox_Expression);
            base.Controls.Add(this.Label_Description);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "FixedPhrase";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "FixedPhrase";
            base.Load += new EventHandler(this.FixedPhrase_Load);
            this.GroupBox_Expression.ResumeLayout(false);
            this.GroupBox_Expression.PerformLayout();
            this.GroupBox_Trigger.ResumeLayout(false);
            this.GroupBox_Trigger.PerformLayout();
            this.GroupBox_TransmitTarget.ResumeLayout(false);
            this.GroupBox_TransmitTarget.PerformLayout();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Inverse of the slot numbering, used in messages: 5 gives '5' and 12 gives 'C'. Expects a
        /// value from 0 to 35.
        /// </summary>
        private char Index2Char(int target)
        {
            if (target <= 9)
            {
                return (char)('0' + target);
            }
            return (char)('A' + (target - 10));
        }

        /// <summary>
        /// Converts only the selected slot with the current expression, stores it and asks the
        /// owning MainForm to send it once per checked connection. Nothing is stored or sent when
        /// the hex is bad or the slot is empty. Owner must be the MainForm that opened this dialog,
        /// because it is cast directly.
        /// </summary>
        private void SendData()
        {
            bool converted = true;
            if (this.RadioButton_TextExpression.Checked)
            {
                this.TextModeUpdate(false, this.m_CurrentSelectedIndex);
            }
            else
            {
                converted = this.BinaryModeUpdate(false, this.m_CurrentSelectedIndex);
            }
            if (converted && (this.m_DataBytes[this.m_CurrentSelectedIndex].Count > 0))
            {
                // The owner receives only the connection and slot numbers, not the bytes. This
                // store also remains after a later Cancel.
                Global.FixedPhrasesData[this.m_CurrentSelectedIndex] = this.m_DataBytes[this.m_CurrentSelectedIndex].ToArray();
                for (int i = 0; i < Global.MaxConnection; i++)
                {
                    if (this.m_TransmitTargetTable[i].Checked)
                    {
                        ((MainForm)base.Owner).FixedPhrases_SendExecuted(i, this.m_CurrentSelectedIndex);
                    }
                }
            }
        }

        /// <summary>
        /// Marks the slot whose box raised TextChanged. Text set by code also lands here, which is
        /// why UpdateReadonly resets the flags after filling the boxes.
        /// </summary>
        private void TextBox_ContentsChanged(object sender, EventArgs e)
        {
            for (int i = 0; i < 0x24; i++)
            {
                if (ReferenceEquals(sender, this.m_TextBoxTable[i]))
                {
                    this.m_TextBox_UserChanged[i] = true;
                    break;
                }
            }
        }

        /// <summary>
        /// While any slot box has focus, typed letters go into the box instead of choosing a slot.
        /// </summary>
        private void TextBox_Focused(object sender, EventArgs e)
        {
            this.m_TextBoxFocused = true;
        }

        private void TextBox_Unfocused(object sender, EventArgs e)
        {
            this.m_TextBoxFocused = false;
        }

        /// <summary>
        /// Encodes every slot; unlike the hex parse, this cannot fail.
        /// </summary>
        private void TextModeUpdate(bool toBinaryMode)
        {
            for (int i = 0; i < 0x24; i++)
            {
                this.TextModeUpdate(toBinaryMode, i);
            }
        }

        /// <summary>
        /// Re-encodes a box only when it is editable and was changed since the last redraw.
        /// Skipping read-only boxes keeps their control-code bytes instead of encoding the notice.
        /// Unchanged boxes keep their exact bytes even where the encoding would not round-trip
        /// them. With toBinaryMode the box is unlocked and filled with two-digit uppercase hex, so
        /// {0x0A, 0xFF} becomes "0A FF".
        /// </summary>
        private void TextModeUpdate(bool toBinaryMode, int target)
        {
            if (!this.m_TextBoxTable[target].ReadOnly && this.m_TextBox_UserChanged[target])
            {
                this.m_DataBytes[target].Clear();
                this.m_DataBytes[target].AddRange(Global.CurrentEncoding.GetBytes(this.m_TextBoxTable[target].Text));
            }
            if (toBinaryMode)
            {
                this.m_TextBoxTable[target].ReadOnly = false;
                StringBuilder builder = new StringBuilder();
                foreach (byte num in this.m_DataBytes[target])
                {
                    builder.Append(num.ToString("X2") + " ");
                }
                if (builder.Length > 0)
                {
                    // Drops the space added after the last byte, so "0A FF " becomes "0A FF".
                    builder.Length--;
                    this.m_TextBoxTable[target].Text = builder.ToString();
                }
                else
                {
                    this.m_TextBoxTable[target].Text = "";
                }
            }
        }

        /// <summary>
        /// Redraws every box as text after the bytes changed. Slots with control codes show a
        /// notice and are locked, so the notice cannot be edited and encoded. Other slots show
        /// decoded text and are unlocked.
        /// </summary>
        private void UpdateReadonly()
        {
            for (int i = 0; i < 0x24; i++)
            {
                if (this.IncludeControlCode(i))
                {
                    this.m_TextBoxTable[i].Text = Global.SelectText("編集不可", "Not Editable");
                    this.m_TextBoxTable[i].ReadOnly = true;
                }
                else
                {
                    this.m_TextBoxTable[i].Text = Global.CurrentEncoding.GetString(this.m_DataBytes[i].ToArray());
                    this.m_TextBoxTable[i].ReadOnly = false;
                }
                // The Text assignments above fired TextChanged; clearing the flag afterwards means
                // only later user edits count.
                this.m_TextBox_UserChanged[i] = false;
            }
        }

        private IContainer components;
        private Label Label_Description;
        private GroupBox GroupBox_Expression;
        private RadioButton RadioButton_BinaryExpression;
        private RadioButton RadioButton_TextExpression;
        private GroupBox GroupBox_Trigger;
        private RadioButton RadioButton_KeyTrigger;
        private RadioButton RadioButton_ButtonTrigger;
        private RadioButton RadioButton_KeyA;
        private Label Label_KeyA;
        private TextBox TextBox_KeyA;
        private TextBox TextBox_KeyB;
        private Label Label_KeyB;
        private RadioButton RadioButton_KeyB;
        private TextBox TextBox_KeyC;
        private Label Label_KeyC;
        private RadioButton RadioButton_KeyC;
        private TextBox TextBox_KeyD;
        private Label Label_KeyD;
        private RadioButton RadioButton_KeyD;
        private TextBox TextBox_KeyH;
        private Label Label_KeyH;
        private RadioButton RadioButton_KeyH;
        private TextBox TextBox_KeyG;
        private Label Label_KeyG;
        private RadioButton RadioButton_KeyG;
        private TextBox TextBox_KeyF;
        private Label Label_KeyF;
        private RadioButton RadioButton_KeyF;
        private TextBox TextBox_KeyE;
        private Label Label_KeyE;
        private RadioButton RadioButton_KeyE;
        private TextBox TextBox_KeyL;
        private Label Label_KeyL;
        private RadioButton RadioButton_KeyL;
        private TextBox TextBox_KeyK;
        private Label Label_KeyK;
        private RadioButton RadioButton_KeyK;
        private TextBox TextBox_KeyJ;
        private Label Label_KeyJ;
        private RadioButton RadioButton_KeyJ;
        private TextBox TextBox_KeyI;
        private Label Label_KeyI;
        private RadioButton RadioButton_KeyI;
        private TextBox TextBox_KeyP;
        private Label Label_KeyP;
        private RadioButton RadioButton_KeyP;
        private TextBox TextBox_KeyO;
        private Label Label_KeyO;
        private RadioButton RadioButton_KeyO;
        private TextBox TextBox_KeyN;
        private Label Label_KeyN;
        private RadioButton RadioButton_KeyN;
        private TextBox TextBox_KeyM;
        private Label Label_KeyM;
        private RadioButton RadioButton_KeyM;
        private TextBox TextBox_KeyT;
        private Label Label_KeyT;
        private RadioButton RadioButton_KeyT;
        private TextBox TextBox_KeyS;
        private Label Label_KeyS;
        private RadioButton RadioButton_KeyS;
        private TextBox TextBox_KeyR;
        private Label Label_KeyR;
        private RadioButton RadioButton_KeyR;
        private TextBox TextBox_KeyQ;
        private Label Label_KeyQ;
        private RadioButton RadioButton_KeyQ;
        private TextBox TextBox_KeyX;
        private Label Label_KeyX;
        private RadioButton RadioButton_KeyX;
        private TextBox TextBox_KeyW;
        private Label Label_KeyW;
        private RadioButton RadioButton_KeyW;
        private TextBox TextBox_KeyV;
        private Label Label_KeyV;
        private RadioButton RadioButton_KeyV;
        private TextBox TextBox_KeyU;
        private Label Label_KeyU;
        private RadioButton RadioButton_KeyU;
        private TextBox TextBox_Key1;
        private Label Label_Key1;
        private RadioButton RadioButton_Key1;
        private TextBox TextBox_Key0;
        private Label Label_Key0;
        private RadioButton RadioButton_Key0;
        private TextBox TextBox_KeyZ;
        private Label Label_KeyZ;
        private RadioButton RadioButton_KeyZ;
        private TextBox TextBox_KeyY;
        private Label Label_KeyY;
        private RadioButton RadioButton_KeyY;
        private TextBox TextBox_Key5;
        private Label Label_Key5;
        private RadioButton RadioButton_Key5;
        private TextBox TextBox_Key4;
        private Label Label_Key4;
        private RadioButton RadioButton_Key4;
        private TextBox TextBox_Key3;
        private Label Label_Key3;
        private RadioButton RadioButton_Key3;
        private TextBox TextBox_Key2;
        private Label Label_Key2;
        private RadioButton RadioButton_Key2;
        private TextBox TextBox_Key9;
        private Label Label_Key9;
        private RadioButton RadioButton_Key9;
        private TextBox TextBox_Key8;
        private Label Label_Key8;
        private RadioButton RadioButton_Key8;
        private TextBox TextBox_Key7;
        private Label Label_Key7;
        private RadioButton RadioButton_Key7;
        private TextBox TextBox_Key6;
        private Label Label_Key6;
        private RadioButton RadioButton_Key6;
        private Button Button_Send;
        private Label Label_Example;
        private Button Button_OK;
        private Label Label_Notice;
        private Button Button_Clear;
        private Button Button_Cancel;
        private GroupBox GroupBox_TransmitTarget;
        private CheckBox CheckBox_Transmit1;
        private Label Label_TargetID;
        private CheckBox CheckBox_Transmit10;
        private CheckBox CheckBox_Transmit3;
        private CheckBox CheckBox_Transmit9;
        private CheckBox CheckBox_Transmit8;
        private CheckBox CheckBox_Transmit2;
        private CheckBox CheckBox_Transmit7;
        private CheckBox CheckBox_Transmit4;
        private CheckBox CheckBox_Transmit6;
        private CheckBox CheckBox_Transmit5;
        /// <summary>
        /// Per-slot lookup tables filled in the constructor, indexed 0–35, digits first and then
        /// letters.
        /// </summary>
        private RadioButton[] m_RadioButtonTable;
        private TextBox[] m_TextBoxTable;
        private CheckBox[] m_TransmitTargetTable;
        /// <summary>
        /// The slot SendData works on, set by key presses and radio clicks.
        /// </summary>
        private int m_CurrentSelectedIndex;
        /// <summary>
        /// Working copy of each phrase. The boxes are views of it, and Global.FixedPhrasesData is
        /// written only by Registration and SendData.
        /// </summary>
        private List<byte>[] m_DataBytes;
        /// <summary>
        /// True when a slot's box text changed since the last UpdateReadonly; TextModeUpdate
        /// encodes only flagged slots.
        /// </summary>
        private bool[] m_TextBox_UserChanged;
        /// <summary>
        /// Set by WM_SYSKEYDOWN and cleared by WM_SYSKEYUP; while it is set, key downs do not
        /// choose slots.
        /// </summary>
        private bool m_IsAltActivated;
        /// <summary>
        /// True while any slot text box has focus.
        /// </summary>
        private bool m_TextBoxFocused;
        /// <summary>
        /// One-shot flag that tells RadioButton_Expression_CheckedChanged to ignore the next change
        /// it receives.
        /// </summary>
        private bool m_AutoRadioButtonChanged;
    }
}
