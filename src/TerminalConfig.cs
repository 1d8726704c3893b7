/*
 * Lets the user edit terminal profiles from Global.TerminalProfileStore and assign them to
 * connections. Load fills the list with "(Default)" and then the stored profile names, and selects
 * the one assigned to the active connection. Selecting an entry copies that profile into the
 * controls while m_AutoChange is set, so the change handlers do not mark it as edited. User edits
 * reach ProfileChanged and set m_ChangedButNotApplied. ModifyProfile writes the controls back into
 * a profile and assigns it to connections according to the scope radio buttons. Apply, OK and the
 * "Yes" answer of the switch prompt all call it.
 */
using System;
using System.Windows.Forms;

namespace TunaTerm
{
    public partial class TerminalConfig : Form
    {
        /// <summary>
        /// Set by the constructor and read only in Load, where it limits the scope choice to the
        /// selected profile's connections.
        /// </summary>
        bool m_FromConnectionConfig;
        /// <summary>
        /// Captured once in Load, so the tag example labels show one fixed time while the user
        /// types preambles and postambles.
        /// </summary>
        DateTime m_LoadTimeDt;

        /// <summary>
        /// 変更された後で適用操作がまだなら true
        /// </summary>
        bool m_ChangedButNotApplied;
        /// <summary>
        /// プログラムで操作しているなら true
        /// </summary>
        bool m_AutoChange;
        /// <summary>
        /// 最後に選択されたプロファイルのインデックス
        /// </summary>
        int m_LastSelectedProfile;

        /// <summary>
        /// 読み込み時に選択されたプロファイル名
        /// </summary>
        string m_CurrentProfile;

        /// <summary>
        /// The flag is stored before InitializeComponent, but nothing reads it until the Load
        /// event.
        /// </summary>
        public TerminalConfig(bool fromConnectionConfig)
        {
            m_FromConnectionConfig = fromConnectionConfig;
            InitializeComponent();
        }

        /// <summary>
        /// Index into ListBox_Profiles, where 0 is always the "(Default)" entry. The selection
        /// handler updates it, and the prompt branches use it to restore the previous selection.
        /// </summary>
        public int LastSelectedProfile
        {
            get { return m_LastSelectedProfile; }
        }

        private void TerminalConfig_Load(object sender, EventArgs e)
        {
            // Taken before the selection below fires the handler, because that handler's text
            // changes reach PrePostAmbleUpdate, which formats this time.
            m_LoadTimeDt = DateTime.Now;
            m_LastSelectedProfile = 0;

            // The designer adds "(Default)" too, so the list is rebuilt here with it at index 0
            // and the stored profiles after it in store order.
            ListBox_Profiles.Items.Clear();

            ListBox_Profiles.Items.Add("(Default)");

            m_CurrentProfile = null;
            foreach (TerminalProfile item in Global.TerminalProfileStore)
            {
                ListBox_Profiles.Items.Add(item.ProfileName);

                // A negative index means no connection is active, so nothing matches,
                // m_CurrentProfile stays null and the default entry is selected below.
                if (Global.ActiveConnectionIndex >= 0)
                    // どの接続が選ばれているかに依存
                    if (Global.ConnectionTerminalProfile[Global.ActiveConnectionIndex] == item)
                        ListBox_Profiles.SelectedItem = m_CurrentProfile = item.ProfileName ;
            }

            // もしもここまで選択プロファイル名が空なら強制的に "(Default)"
            if (m_CurrentProfile == null)
                ListBox_Profiles.SelectedIndex = 0;

            // When called from connection settings, only the current connection and its profile
            // may be changed, so the two wider scopes are disabled.
            if (m_FromConnectionConfig)
            {
                RadioButton_ApplyAllConnections.Enabled = false;
                RadioButton_ApplyNonAllocatedConnection.Enabled = false;
                RadioButton_ApplyOnlyThisProfile.Checked = true;
            }

            #region concept text
            // Each Global.SelectText call gets the Japanese text first and the English text
            // second.
            Text = Global.SelectText("ターミナル設定 - TunaTerm", "Terminal Settings - TunaTerm");
            Button_Cancel.Text = Global.SelectText("キャンセル (&X)", "Cancel (&X)");
            Button_Apply.Text = Global.SelectText("適用 (&P)", "A&pply");

            Label_SelectProfile.Text = Global.SelectText("登録されているプロファイルから選択 (&P)", "Select from registered &profiles");
            Button_NewProfile.Text = Global.SelectText("プロファイルの新規作成 (&B)", "Add New Profile (&B)");
            Button_DeleteProfile.Text = Global.SelectText("選択中のプロファイルを削除 (&Z)", "Delete Selected Profile (&Z)");

            GroupBox_DelimiterConfig.Text = Global.SelectText("送信ウィンドウ デリミタ設定", "TX Window Delimiter Setting");
            Label_DelimiterCode.Text = Global.SelectText("デリミタコード [Enterキーに対応]", "Delimiter Code [Equiv. Enter Key]");
            Label_SendTiming.Text = Global.SelectText("送信タイミング", "Transmission Timing");
            RadioButton_DetectDelimiter.Text = Global.SelectText("デリミタを検出して送信 (&D)", "After &delimiter detection");
            RadioButton_SendAsInput.Text = Global.SelectText("入力と同時に送信 (&S)", "Input and &send");

            GroupBox_TimeTagConfig.Text = Global.SelectText("タイムタグ設定", "Time Tag Setting");
            CheckBox_AddSendTag.Text = Global.SelectText("送信タイムタグを使用する (&T)", "Use &TX time tag");
            CheckBox_AddReceiveTag.Text = Global.SelectText("受信タイムタグを使用する (&R)", "Use &RX time tag");
            Label_NoSendReceiveTime.Text = Global.SelectText("タイムタグをつけるために必要な無送受信時間","Silent time necessary to add time tag");
            Label_Amble.Text = Global.SelectText("プリアンブル・ポストアンブル", "Preamble, Postamble");
            Label_SendTag.Text = Global.SelectText("送信タイムタグ例", "TX tag example");
            Label_ReceiveTag.Text = Global.SelectText("受信タイムタグ例", "RX tag example");
            Label_TX.Text = Global.SelectText("送信 (&G)", "TX (&G)");
            Label_RX.Text = Global.SelectText("受信 (&H)", "RX (&H)");

            Label_SendPreamble.Text = Global.SelectText("送信プリアンブル (&Q)", "TX preamble (&Q)");
            Label_ReceivePreamble.Text = Global.SelectText("受信プリアンブル (&U)", "RX preamble (&U)");
            Label_SendPostamble.Text = Global.SelectText("送信ポストアンブル (&V)", "TX postamble (&V)");
            Label_ReceivePostamble.Text = Global.SelectText("受信ポストアンブル (&W)", "RX postamble (&W)");

            GroupBox_ApplyConfig.Text = Global.SelectText("適用範囲", "Connections to apply");
            RadioButton_ApplyAllConnections.Text = Global.SelectText("すべての接続 (&A)", "&All connections");
            RadioButton_ApplyNonAllocatedConnection.Text = Global.SelectText("プロファイル未割り当てのすべての接続 (&Y)", "All connections without any profile assigned (&Y)");
            // The wording mentions "this connection" only when ModifyProfile's last branch can
            // actually assign to an active connection, or when opened from connection settings.
            if (Global.ActiveConnectionIndex >= 0 || m_FromConnectionConfig)
            {
                RadioButton_ApplyOnlyThisProfile.Text = Global.SelectText("この接続および選択中のプロファイルが割り当てられている接続 (&N)", "This connection/connections with selected profile assigned (&N)");
            }
            else
            {
                RadioButton_ApplyOnlyThisProfile.Text = Global.SelectText("選択中のプロファイルが割り当てられている接続 (&N)", "Connections with selected profile assigned (&N)");
            }
            #endregion

            // The handler sets the checkboxes, but CheckedChanged does not fire when a value is
            // unchanged, so the enabled state and the examples are synced here explicitly.
            CheckTimeTag();
            PrePostAmbleUpdate();

            // Starts the dialog with no pending edit, whatever the loading steps above did to the
            // flags.
            m_ChangedButNotApplied = false;
            m_AutoChange = false;
        }

        /// <summary>
        /// CheckTimeTag runs even for programmatic changes so the enabled state always follows the
        /// checkbox. ProfileChanged itself ignores changes made while m_AutoChange is set.
        /// </summary>
        private void CheckBox_AddTag_CheckedChanged(object sender, EventArgs e)
        {
            CheckTimeTag();
            ProfileChanged(sender, e);
        }

        /// <summary>
        /// Each direction's silent time, preamble and postamble boxes are editable only while that
        /// direction's time tag is checked. The boxes keep their text when disabled.
        /// </summary>
        private void CheckTimeTag()
        {
            TextBox_NoSendTimeForAddingTag.Enabled =
               TextBox_SendPreamble.Enabled =
               TextBox_SendPostamble.Enabled =
               CheckBox_AddSendTag.Checked;
            TextBox_NoReceiveTimeForAddingTag.Enabled =
                TextBox_ReceivePreamble.Enabled =
                TextBox_ReceivePostamble.Enabled =
                CheckBox_AddReceiveTag.Checked;
        }

        /// <summary>
        /// Like the checkbox handler, the example is refreshed on every change, and only user edits
        /// count as pending.
        /// </summary>
        private void PrePostAmbleTextChanged(object sender, EventArgs e)
        {
            PrePostAmbleUpdate();
            ProfileChanged(sender, e);
        }

        /// <summary>
        /// For example, with preamble "[" and postamble "S]" the send label shows "[" followed by
        /// the load time formatted with Global.DateTimeStringFormat, followed by "S]".
        /// </summary>
        private void PrePostAmbleUpdate()
        {
            Label_SendTagExample.Text = TextBox_SendPreamble.Text +
                m_LoadTimeDt.ToString(Global.DateTimeStringFormat) + TextBox_SendPostamble.Text;
            Label_ReceiveTagExample.Text = TextBox_ReceivePreamble.Text +
                m_LoadTimeDt.ToString(Global.DateTimeStringFormat) + TextBox_ReceivePostamble.Text;
        }

        /// <summary>
        /// 「プロファイル一覧」における選択しているプロファイルが変更された時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ListBox_Profiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Covers the selection resets at 823, 840 and 829, so they do not prompt again or
            // reload the controls.
            if (m_AutoChange)    // プログラムにより変更された場合は何もしない
                return;

            // The controls still hold the previous profile's edits, and the list already shows the
            // new selection.
            if (m_ChangedButNotApplied)
            {
                DialogResult dr;
                int si;

                dr = MainForm.ShowMessageBox(Global.SelectText("プロファイルの内容が変更されましたが、まだ適用されていません。\n操作を次から選んでください。\n\n「はい」：変更を適用し、新しいプロファイルの編集を始めます。\n「いいえ」：変更を適用せず、新しいプロファイルの編集を始めます。\n「キャンセル」：現在のプロファイルの編集を続けます。",
                    "Profile contents have changed, but not yet been applied.\nPlease choose from the following options.\n\n\"Yes\" : Apply changes, and start editing the new profile.\n\"No\" : DO NOT apply changes, and start editing the new profile.\n\"Cancel\" : Continue editing the current profile."), "Question", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, false, DialogResult.Yes);

                switch (dr)
                {
                    // ModifyProfile finds its target through ListBox_Profiles.Text, so the old
                    // selection is restored first. For example, when moving from index 2 to 3, si
                    // is 3, index 2 is reselected and saved, and then index 3 is selected.
                    case DialogResult.Yes:
                        m_AutoChange = true;
                        si = ListBox_Profiles.SelectedIndex;
                        ListBox_Profiles.SelectedIndex = m_LastSelectedProfile;
                        ModifyProfile();
                        m_AutoChange = false;
                        // This is set after m_AutoChange is cleared, so the handler runs again for
                        // the newly chosen profile and loads its values. If ModifyProfile rejected
                        // the silent time, m_ChangedButNotApplied is still true and the prompt
                        // appears again. That run has done all there is to do, so this one ends.
                        ListBox_Profiles.SelectedIndex = si;
                        return;

                    // Falling through to the loading code below overwrites the edited controls
                    // with the new profile's values.
                    case DialogResult.No:
                        // 何もしない。変更したい値は後で代入するので初期化する必要はない
                        m_ChangedButNotApplied = false; // Global への反映は行わないので、生成された値は捨てられる
                        break;

                    // The edited controls are left as they are, and the list points back at the
                    // profile they belong to.
                    case DialogResult.Cancel:
                        m_AutoChange = true;
                        ListBox_Profiles.SelectedIndex = m_LastSelectedProfile;
                        // m_ChangedButNotApplied はそのままにしておく
                        m_AutoChange = false;
                        return;
                }
            }

            // Recorded only once a selection is accepted, so a later prompt can return to it.
            m_LastSelectedProfile = ListBox_Profiles.SelectedIndex;

            // Index 0 is "(Default)", which cannot be edited or deleted, so its settings panel
            // stays disabled.
            if (ListBox_Profiles.SelectedIndex > 0)
            {
                Button_DeleteProfile.Enabled = true;
                Panel_TerminalConfig.Enabled = true;
            }
            else
            {
                Button_DeleteProfile.Enabled = false;
                Panel_TerminalConfig.Enabled = false;
            }

            TerminalProfile tp;

            // When the lookup returns null, the controls show the default profile's values
            // instead.
            tp = Global.GetTerminalProfile(ListBox_Profiles.Text);
            if (tp == null)
                tp = TerminalProfile.GetDefaultProfile();

            // Suppresses ProfileChanged while the controls are filled. An enum value outside the
            // listed cases leaves its radio group as it was.
            m_AutoChange = true;
            switch (tp.DelimiterCode)
            {
                case DelimiterCodeType.Cr:
                    RadioButton_CR.Checked = true;
                    break;
                case DelimiterCodeType.CrLf:
                    RadioButton_CRLF.Checked = true;
                    break;
                case DelimiterCodeType.Lf:
                    RadioButton_LF.Checked = true;
                    break;
                default:
                    break;
            }
            switch (tp.SendTiming)
            {
                case SendTimingType.DetectDelimiter :
                    RadioButton_DetectDelimiter.Checked = true;
                    break;
                case SendTimingType.InputAndSend :
                    RadioButton_SendAsInput.Checked = true ;
                    break;
                default:
                    break;
            }
            CheckBox_AddSendTag.Checked = tp.UseTxTimeTag;
            CheckBox_AddReceiveTag.Checked = tp.UseRxTimeTag;
            TextBox_NoSendTimeForAddingTag.Text = tp.TxSilentTime.ToString();
            TextBox_NoReceiveTimeForAddingTag.Text = tp.RxSilentTime.ToString();

            TextBox_SendPreamble.Text = tp.TxPreamble;
            TextBox_SendPostamble.Text = tp.TxPostamble;
            TextBox_ReceivePreamble.Text = tp.RxPreamble;
            TextBox_ReceivePostamble.Text = tp.RxPostamble;

            m_AutoChange = false;

            // OK and Apply stay disabled, as the designer set them, until some entry is selected.
            Button_OK.Enabled = Button_Apply.Enabled = (ListBox_Profiles.SelectedIndex >= 0);
        }

        /// <summary>
        /// An empty name from AddProfile means nothing is added. The duplicate check runs against
        /// the list items, so "(Default)" is also rejected as a name.
        /// </summary>
        private void Button_NewProfile_Click(object sender, EventArgs e)
        {
            AddProfile ap = new AddProfile();
            ap.ShowDialog(this);
            string pn = ap.GetProfileName();
            ap.Close();
            if (pn != "")
            {
                if (ListBox_Profiles.Items.Contains(pn))
                {
                    MainForm.ShowMessageBox(Global.SelectText("同名のプロファイルがすでに存在します。別名を指定してください。", "There already exists a profile with the same name. Change profile name."), "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
                else
                {
                    ListBox_Profiles.Items.Add(pn);
                    // This selection fires the handler, and may show its prompt, before the
                    // profile is added to Global. If the store lookup returns null for the new
                    // name, the handler loads default values.
                    ListBox_Profiles.SelectedIndex = ListBox_Profiles.Items.Count - 1;

                    TerminalProfile tp = TerminalProfile.GetDefaultProfile();
                    tp.ProfileName = pn;
                    Global.AddTerminalProfile(tp);
                }
            }
        }

        /// <summary>
        /// Button_OK is the form's AcceptButton, so the Enter key also goes through this path.
        /// </summary>
        private void Button_OK_Click(object sender, EventArgs e)
        {
            ModifyProfile();
            // A rejected silent time leaves the edits unapplied, and the dialog open.
            if (!m_ChangedButNotApplied)
                this.Close();
        }

        private void Button_DeleteProfile_Click(object sender, EventArgs e)
        {
            // The delete button is disabled for index 0, and the lookup also guards against a name
            // that is missing from the store.
            if (Global.GetTerminalProfile(ListBox_Profiles.Text) != null)
            {
                #region 使用中なら、警告を出す
                bool isUsing = false;
                string delName = (string)ListBox_Profiles.SelectedItem;
                // This first pass only detects whether the profile is in use. Connections are
                // reassigned only after the user confirms.
                for (int i = 0; i < Global.MaxConnection; i++)
                {
                    if (Global.ConnectionTerminalProfile[i].ProfileName == delName)
                    {
                        isUsing = true;
                        break;
                    }
                }

                if (isUsing)
                {
                    DialogResult dr = MainForm.ShowMessageBox(Global.SelectText("削除しようとしているプロファイルは、現在使用されています。\n本当に削除しますか？",
                        "The profile you are trying to delete is in use at present.\nDo you really want to delete it?"), "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question, false, DialogResult.Yes);
                    if (dr == DialogResult.No)
                        return;

                    for (int i = 0; i < Global.MaxConnection; i++)
                    {
                        if (Global.ConnectionTerminalProfile[i].ProfileName == delName)
                        {
                            // Each connection that used the deleted profile gets a new default
                            // profile object, rather than being left with the removed one.
                            Global.ConnectionTerminalProfile[i] = TerminalProfile.GetDefaultProfile();
                        }
                    }
                }
                #endregion

                // RemoveAt leaves the list with no selection, so the default entry is selected
                // next. That fires the selection handler and reloads the controls. Unapplied edits
                // belong to the deleted profile and go with it, so no prompt saves them elsewhere.
                m_ChangedButNotApplied = false;
                // delName was read before this, because removing the item clears the selection and
                // ListBox_Profiles.Text.
                ListBox_Profiles.Items.RemoveAt(ListBox_Profiles.SelectedIndex);
                Global.RemoveTerminalProfile(delName);

                if (ListBox_Profiles.SelectedIndex < 0)
                    ListBox_Profiles.SelectedIndex = 0;
            }
            else
            {
                MainForm.ShowMessageBox(Global.SelectText("削除するプロファイルが見つかりません。", "Cannot find the profile to delete."), "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        private void Button_Apply_Click(object sender, EventArgs e)
        {
            ModifyProfile();
        }

        /// <summary>
        /// Builds or updates the profile named by the current list selection, then assigns it to
        /// connections by scope. For "(Default)", no control values are read, and a fresh default
        /// profile is what gets assigned.
        /// </summary>
        private void ModifyProfile()
        {
            TerminalProfile tp = null;

            if (ListBox_Profiles.Text == "(Default)")
            {
                m_ChangedButNotApplied = false;
                tp = TerminalProfile.GetDefaultProfile();
            }
            else
            {
                bool addNewFlag = false;

                tp = Global.GetTerminalProfile(ListBox_Profiles.Text);
                if (tp == null)
                {
                    tp = new TerminalProfile(ListBox_Profiles.Text);
                    addNewFlag = true;
                }

                try
                {
                    // Both values are parsed before either is stored. An input such as "abc" or
                    // "99999999999" makes int.Parse throw. The catch reports it and returns with
                    // m_ChangedButNotApplied unchanged, and OK and the prompt check that flag.
                    // Negative numbers pass.
                    int txSilentTime = int.Parse(TextBox_NoSendTimeForAddingTag.Text);
                    tp.RxSilentTime = int.Parse(TextBox_NoReceiveTimeForAddingTag.Text);
                    tp.TxSilentTime = txSilentTime; // 値が正しいと判断できてから書き換える
                }
                catch
                {
                    MainForm.ShowMessageBox(Global.SelectText("無受信時間には適切な数値を入力してください。",
                        "Invalid silent time."), "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }

                // The radio buttons form one group, so anything other than CR or CR+LF is treated
                // as LF.
                if (RadioButton_CR.Checked)
                {
                    tp.DelimiterCode = DelimiterCodeType.Cr;
                }
                else if (RadioButton_CRLF.Checked)
                {
                    tp.DelimiterCode = DelimiterCodeType.CrLf;
                }
                else
                {
                    tp.DelimiterCode = DelimiterCodeType.Lf;
                }
                if (RadioButton_DetectDelimiter.Checked)
                {
                    tp.SendTiming = SendTimingType.DetectDelimiter;
                }
                else
                {
                    tp.SendTiming = SendTimingType.InputAndSend;
                }

                tp.UseTxTimeTag = CheckBox_AddSendTag.Checked;
                tp.UseRxTimeTag = CheckBox_AddReceiveTag.Checked;
                tp.TxPreamble = TextBox_SendPreamble.Text;
                tp.TxPostamble = TextBox_SendPostamble.Text;
                tp.RxPreamble = TextBox_ReceivePreamble.Text;
                tp.RxPostamble = TextBox_ReceivePostamble.Text;

                if (addNewFlag)
                {
                    // 入力が正しいと判明してからプロファイルを登録する
                    Global.AddTerminalProfile(tp);
                }
            }

            // With "all connections", every slot up to Global.MaxConnection gets this same profile
            // object.
            if (RadioButton_ApplyAllConnections.Checked)
            {
                for (int i = 0; i < Global.MaxConnection; i++)
                {
                    Global.ConnectionTerminalProfile[i] = tp;
                }
            }
            else if (RadioButton_ApplyNonAllocatedConnection.Checked)
            {
                for (int i = 0; i < Global.MaxConnection; i++)
                {
                    // A slot counts as unassigned when it is null or holds a profile named
                    // "(Default)".
                    if (Global.ConnectionTerminalProfile[i] == null ||
                        Global.ConnectionTerminalProfile[i].ProfileName == "(Default)")
                        Global.ConnectionTerminalProfile[i] = tp;
                }
            }
            else if (Global.ActiveConnectionIndex >= 0)
            {
                // With no active connection, nothing is assigned here, but a named profile has
                // still been updated or registered above.
                Global.ConnectionTerminalProfile[Global.ActiveConnectionIndex] = tp;
            }

            // Reached only when nothing failed, which is what lets OK close the dialog and lets
            // the prompt move on.
            m_ChangedButNotApplied = false;
        }

        /// <summary>
        /// Every designer change event for profile fields ends here, directly or through the
        /// handlers above.
        /// </summary>
        private void ProfileChanged(object sender, EventArgs e)
        {
            if (!m_AutoChange)
                m_ChangedButNotApplied = true;
        }
    }
}
