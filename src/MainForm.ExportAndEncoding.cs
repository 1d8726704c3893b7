/*
 * Menu and toolbar handlers for the main form: licence-gated auto-setup and fixed-phrase dialogs,
 * a toggle for deleting all settings, profile export, encoding selection, help and version
 * dialogs. Export handlers ask for a folder, then serialise profiles to XML, and each exporter
 * also writes the profiles it refers to: auto-setup exports its connection, and connection exports
 * its terminal profiles. Encoding selection never switches the live encoding; it stores the choice
 * in Global.NextEncoding and marks the chosen menu item Indeterminate to show that the change is
 * pending.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;

using System.Reflection;
using System.Xml.Serialization;

namespace TunaTerm
{
    public partial class MainForm : Form
    {
        private void ToolStripMenuItem_AutoSetup_Click( object sender, EventArgs e )
        {
            // Unlicensed users get only a warning; the auto-setup dialog opens modally only when
            // licensed.
            if ( Global.Licensed == false )
            {
                ShowMessageBox( Global.SelectText( "この機能は、登録ユーザーのみ利用できます。", "This function is for registered users only." ), "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning );
            }
            else
            {
                AutoSetup asu = new AutoSetup();
                asu.ShowDialog();
            }
        }
        private void ToolStripMenuItem_DeleteAllProfiles_Click( object sender, EventArgs e )
        {
            // The flag and the menu check mark are always set together, so the check mark shows
            // whether deletion is pending; a second click cancels it without a message.
            if ( m_DeleteSettingsFlag == false )
            {
                ShowMessageBox( Global.SelectText( "アプリケーション終了時にすべての設定が消去されます。\n削除予約を解除するには、もう一度このメニューを選択してください。", "All settings will be deleted on termination of the application.\nTo restore settings, select this menu again." ), "Information", MessageBoxButtons.OK, MessageBoxIcon.Information );
                m_DeleteSettingsFlag = true;
                ToolStripMenuItem_DeleteAllProfiles.Checked = true;
            }
            else
            {
                m_DeleteSettingsFlag = false;
                ToolStripMenuItem_DeleteAllProfiles.Checked = false;
            }
        }
        // [2014.08.28]
        private void ToolStripButton_FixedPhrases_Click( object sender, EventArgs e )
        {
            // A negative index means no connection is active, so there is nothing to send phrases
            // to and the method returns before the licence check.
            if ( Global.ActiveConnectionIndex < 0 )
            {
                return;
            }
            if ( Global.Licensed == false )
            {
                ShowMessageBox( Global.SelectText( "この機能は、登録ユーザーのみ利用できます。", "This function is for registered users only." ), "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning );
            }
            else
            {
                // A cascaded connection must be detached before it can take fixed-phrase input; if
                // the user declines, nothing is changed.
                if ( Global.ConnInputSrc[Global.ActiveConnectionIndex] == InputSource.Cascade )
                {
                    if ( CheckCancelCascade() == DialogResult.No )
                    {
                        return;
                    }
                }
                // The active connection is detached from its cascade source (-1) and switched to
                // fixed-phrase input even if it was not on keyboard input.
                Global.CascadedFrom[Global.ActiveConnectionIndex] = -1;
                Global.ConnInputSrc[Global.ActiveConnectionIndex] = InputSource.FixedPhrase;

                for ( int i = 0; i < Global.MaxConnection; i++ )
                {
                    // For safe. This safe fall is needed if InputBarShow/Hide clicked ever.
                    if ( ( Global.ConnectionTypeList[i] != ConnectionType.Void ) && ( Global.ConnInputSrc[i] == InputSource.Keyboard ) )
                    {
                        Global.ConnInputSrc[i] = InputSource.FixedPhrase;
                    }

                    // Every fixed-phrase connection with a visible transmit window first flushes
                    // pending typed data and is then locked, so keyboard typing cannot mix with
                    // phrases while the dialog is open.
                    if ( ( Global.ConnInputSrc[i] == InputSource.FixedPhrase ) && ( Global.IsWindowShown[i, ChildWindow.TxIndex] == WindowStatus.NowDisplayed ) )
                    {
                        ( m_ChildWindow[i, ChildWindow.TxIndex] as TxChildWindow ).SendWaitingData();
                        m_ChildWindow[i, ChildWindow.TxIndex].SetReadOnly( true );
                    }
                }

                InputStateChange();         // <--- Update the same window selected ---> [2013.12.04]

                // The dialog is modal, so the restore loop below runs only after it closes.
                FixedPhrase fpf = new FixedPhrase();
                fpf.ShowDialog( this );

                for ( int i = 0; i < Global.MaxConnection; i++ )
                {
                    // Every fixed-phrase connection, including one that was cascaded before, goes
                    // back to keyboard input rather than to its earlier source.
                    if ( Global.ConnInputSrc[i] == InputSource.FixedPhrase )
                    {
                        Global.ConnInputSrc[i] = InputSource.Keyboard;
                        if ( Global.IsWindowShown[i, ChildWindow.TxIndex] == WindowStatus.NowDisplayed )
                        {
                            m_ChildWindow[i, ChildWindow.TxIndex].SetReadOnly( false );
                        }
                    }
                }

                InputStateChange();         // <--- Update the same window selected ---> [2013.12.04]
            }
        }

        #region Export [2014.09.13]

        /// <summary>
        /// Reuses the shared folder dialog but resets its description and start folder (the
        /// desktop) each time; returns null on cancel, and every export handler stops on null.
        /// </summary>
        private string GetExportFolder()
        {
            Global.FolderBrowserDialog_LogFolder.Description = Global.SelectText( "出力ファイルをエクスポートするフォルダを選択してください。", "Select the folder to export output files." );
            Global.FolderBrowserDialog_LogFolder.SelectedPath = System.Environment.GetFolderPath( System.Environment.SpecialFolder.Desktop );
            if ( Global.FolderBrowserDialog_LogFolder.ShowDialog( this ) != DialogResult.OK )
            {
                return ( null );
            }
            return ( Global.FolderBrowserDialog_LogFolder.SelectedPath );
        }

        private void ToolStripMenuItem_ExportAll_Click( object sender, EventArgs e )
        {
            // Exports in order terminal, connection, auto-setup, fixed phrases; connection and
            // auto-setup exports rewrite referenced profiles, so the same file can be written more
            // than once, with the last write kept.
            string export_folder = GetExportFolder();
            if ( export_folder == null )
            {
                return;
            }
            ExportAllTerminalProfiles( export_folder );
            ExportAllConnectionProfiles( export_folder );
            ExportAllAutoSetupProfiles( export_folder );
            ExportFixedPhrases( export_folder );
        }

        private void ToolStripMenuItem_ExportTerminal_Click( object sender, EventArgs e )
        {
            string export_folder = GetExportFolder();
            if ( export_folder == null )
            {
                return;
            }
            ExportAllTerminalProfiles( export_folder );
        }

        private void ToolStripMenuItem_ExportConnections_Click( object sender, EventArgs e )
        {
            string export_folder = GetExportFolder();
            if ( export_folder == null )
            {
                return;
            }
            ExportAllConnectionProfiles( export_folder );
        }

        private void ToolStripMenuItem_ExportAutoSetup_Click( object sender, EventArgs e )
        {
            string export_folder = GetExportFolder();
            if ( export_folder == null )
            {
                return;
            }
            ExportAllAutoSetupProfiles( export_folder );
        }

        private void ToolStripMenuItem_ExportFixedPhrases_Click( object sender, EventArgs e )
        {
            string export_folder = GetExportFolder();
            if ( export_folder == null )
            {
                return;
            }
            ExportFixedPhrases( export_folder );
        }

        private void ExportTerminalProfile( string export_folder, TerminalProfile tp )
        {
            // The built-in default terminal profile is never written to a file.
            if ( tp.ProfileName == "(Default)" )
            {
                return;
            }
            // The file name is the profile name plus ".tnt" in the chosen folder;
            // StreamWriter(string) replaces an existing file of that name.
            string path = export_folder + "\\" + tp.ProfileName + ".tnt";
            XmlSerializer xs = new XmlSerializer( typeof( TerminalProfile ), @"http://schemas.tunaterm.example/tunaterm" );
            TextWriter wr = new StreamWriter( path );
            xs.Serialize( wr, tp );
            wr.Close();
        }

        private void ExportAllTerminalProfiles( string export_folder )
        {
            foreach ( TerminalProfile tp in Global.TerminalProfileStore )
            {
                ExportTerminalProfile( export_folder, tp );
            }
        }

        private void ExportConnectionProfile( string export_folder, ConnectionProfile cp )
        {
            // Written as ProfileName.tnc; an existing file is replaced by StreamWriter.
            string path = export_folder + "\\" + cp.ProfileName + ".tnc";
            XmlSerializer xs = new XmlSerializer( typeof( ConnectionProfile ), @"http://schemas.tunaterm.example/tunaterm" );
            TextWriter wr = new StreamWriter( path );
            // Any "(Default)" entry is nulled in a copy of TmProfiles that is written in place of
            // the stored array, which is put back afterwards, so the stored profile keeps it. The
            // default terminal profile itself is never exported.
            string[] tmProfiles = cp.TmProfiles;
            cp.TmProfiles = (string[])tmProfiles.Clone();
            for ( int i = 0; i < cp.TmProfiles.Length; i++ )
            {
                if ( cp.TmProfiles[i] == "(Default)" )
                {
                    cp.TmProfiles[i] = null;  // To avoid name-change (not null is needed)
                }
            }
            xs.Serialize( wr, cp );
            cp.TmProfiles = tmProfiles;
            wr.Close();
            // After the connection file is written, each named terminal profile that can be found
            // is exported too; names that resolve to null, such as the nulled default entry or
            // unknown names, are skipped.
            foreach ( string str in cp.TmProfiles )
            {
                TerminalProfile tp2 = Global.GetTerminalProfile( str );
                if ( tp2 != null )
                {
                    ExportTerminalProfile( export_folder, tp2 );
                }
            }
        }

        private void ExportAllConnectionProfiles( string export_folder )
        {
            foreach ( ConnectionProfile cp in Global.ConnectionProfileStore )
            {
                ExportConnectionProfile( export_folder, cp );
            }
        }

        private void ExportAutoSetupProfile( string export_folder, AutoSetupProfile asup )
        {
            // The existing .tns file is deleted first, then the auto-setup profile is written and
            // its connection profile (with its terminal profiles) is exported after it.
            string path = export_folder + "\\" + asup.ProfileName + ".tns";
            if ( File.Exists( path ) )
            {
                File.Delete( path );
            }

            XmlSerializer xs = new XmlSerializer( typeof( AutoSetupProfile ), @"http://schemas.tunaterm.example/tunaterm" );
            TextWriter wr = new StreamWriter( path );
            xs.Serialize( wr, asup );
            wr.Close();
            // An auto-setup profile whose connection name resolves to nothing is exported alone.
            ConnectionProfile cp = Global.GetConnectionProfile( asup.ConnProfile );
            if ( cp != null )
            {
                ExportConnectionProfile( export_folder, cp );
            }
        }

        private void ExportAllAutoSetupProfiles( string export_folder )
        {
            foreach ( AutoSetupProfile asup in Global.AutoSetupProfileStore )
            {
                ExportAutoSetupProfile( export_folder, asup );
            }
        }

        private void ExportFixedPhrases( string export_folder )
        {
            // Picks the first free name so an earlier export is never overwritten: phrases.tnf,
            // then phrases1.tnf, phrases2.tnf and so on; if phrases.tnf and phrases1.tnf exist,
            // the file becomes phrases2.tnf.
            string path = export_folder + "\\phrases.tnf";
            int i = 1;
            while ( File.Exists( path ) )
            {
                path = String.Format( "{0}\\phrases{1}.tnf", export_folder, i );
                i++;
            }

            // The serializer is built from the runtime type of the phrase data, so it matches
            // whatever collection type Global holds.
            XmlSerializer xs = new XmlSerializer( Global.FixedPhrasesData.GetType(), @"http://schemas.tunaterm.example/tunaterm" );
            TextWriter wr = new StreamWriter( path );
            xs.Serialize( wr, Global.FixedPhrasesData );
            wr.Close();
        }
        #endregion

        private void ToolStripMenuItem_VersionInfo_Click( object sender, EventArgs e )
        {
            // The welcome dialog can change the language, so the value is saved first and the UI
            // is refreshed only when it differs afterwards.
            Language CurrentLang = Global.Launguage;
            Welcome wl = new Welcome( false );
            wl.ShowDialog( this );
            if ( CurrentLang != Global.Launguage )
            {
                UpdateLanguage();
            }
        }

        private void ToolStripMenuItem_Encoding_Click( object sender, EventArgs e )
        {
            // Every fixed encoding item is passed through with the clicked item: the clicked one
            // becomes pending, and any other item left Indeterminate by an earlier choice is
            // unchecked, so at most one pending choice remains.
            EncodingMenuCheckChange( ToolStripMenuItem_UsAscii, (ToolStripMenuItem)sender, EncodingCode.ASCII );
            EncodingMenuCheckChange( ToolStripMenuItem_Utf16, (ToolStripMenuItem)sender, EncodingCode.UTF16LE );
            EncodingMenuCheckChange( ToolStripMenuItem_Utf16Be, (ToolStripMenuItem)sender, EncodingCode.UTF16BE );
            EncodingMenuCheckChange( ToolStripMenuItem_Utf32, (ToolStripMenuItem)sender, EncodingCode.UTF32LE );
            EncodingMenuCheckChange( ToolStripMenuItem_Utf32Be, (ToolStripMenuItem)sender, EncodingCode.UTF32BE );
            EncodingMenuCheckChange( ToolStripMenuItem_Utf7, (ToolStripMenuItem)sender, EncodingCode.UTF7 );
            EncodingMenuCheckChange( ToolStripMenuItem_Utf8, (ToolStripMenuItem)sender, EncodingCode.UTF8 );
            EncodingMenuCheckChange( ToolStripMenuItem_ShiftJis, (ToolStripMenuItem)sender, EncodingCode.SHIFT_JIS );
            EncodingMenuCheckChange( ToolStripMenuItem_Iso8859_1, (ToolStripMenuItem)sender, EncodingCode.ISO_8859_1 );
            EncodingMenuCheckChange( ToolStripMenuItem_Iso2022Jp, (ToolStripMenuItem)sender, EncodingCode.ISO_2022_JP );
            EncodingMenuCheckChange( ToolStripMenuItem_EucJp, (ToolStripMenuItem)sender, EncodingCode.EUC_JP );
            // For the manual item, the text is tried first as a numeric code page and then as an
            // encoding name; for example "932" is used as code page 932, while "utf-8" fails
            // Int32.Parse and is looked up by name.
            if ( sender == ToolStripMenuItem_ManualEncoding )
            {
                int Codepage;
                System.Text.Encoding ce = null;
                try
                {
                    Codepage = Int32.Parse( ToolStripTextBox_ManualEncoding.Text );
                    ce = System.Text.Encoding.GetEncoding( Codepage );
                }
                catch { }
                if ( ce == null )
                {
                    // if failed to get system encoding from codepage
                    // then try to get encoding from encoding name
                    try
                    {
                        ce = System.Text.Encoding.GetEncoding( ToolStripTextBox_ManualEncoding.Text );
                    }
                    catch
                    {
                        ShowMessageBox( Global.SelectText( "指定したエンコーディングは、このコンピュータではサポートしていません。", "This computer does not support the designated encoding." ), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error );
                        // When neither lookup works, the pending encoding goes back to the current
                        // one, which cancels any earlier pending choice.
                        Global.NextEncoding = Global.CurrentEncoding;
                    }
                }
                if ( ce != null )
                {
                    ToolStripMenuItem_ManualEncoding.CheckState = CheckState.Indeterminate;
                    Global.NextEncoding = ce;
                    // The box is rewritten as the numeric code page, so a name such as "utf-8"
                    // shows as "65001", with the full encoding name in the tooltip.
                    this.ToolStripTextBox_ManualEncoding.Text = ce.CodePage.ToString();
                    ToolStripTextBox_ManualEncoding.ToolTipText = "Encoding name: " + ce.EncodingName;
                    // The notice about the change taking effect at next launch is shown only once,
                    // guarded by EncodingChangeNotice.
                    if ( ( ce != Global.CurrentEncoding ) && ( Global.EncodingChangeNotice == false ) )
                    {
                        ShowMessageBox( Global.SelectText( "エンコードの変更は、次回のつなたーむ起動時に有効になります。", "Encoding change will be effective at next launch of TunaTerm." ), "Information", MessageBoxButtons.OK, MessageBoxIcon.Information );
                        Global.DoEncodingChangeNotice();
                    }
                }
                else
                {
                    // If the manual item is Checked, the box is restored to the current code page
                    // and the method returns so the text is not reset to the placeholder.
                    if ( ToolStripMenuItem_ManualEncoding.Checked )
                    {
                        ToolStripTextBox_ManualEncoding.Text = Global.CurrentEncoding.CodePage.ToString();
                        ToolStripTextBox_ManualEncoding.ToolTipText = "Encoding name: " + Global.CurrentEncoding.EncodingName;
                        return;  // to prevent reset
                    }
                    ToolStripTextBox_ManualEncoding.Text = "Enter here...";
                    ToolStripTextBox_ManualEncoding.ToolTipText = "";
                }
            }
            else if ( ToolStripMenuItem_ManualEncoding.CheckState == CheckState.Indeterminate )
            {
                ToolStripMenuItem_ManualEncoding.Checked = false;
            }
        }

        /// <summary>
        /// The enum value is used directly as the code page number for Encoding.GetEncoding.
        /// </summary>
        private void EncodingMenuCheckChange( ToolStripMenuItem target, ToolStripMenuItem sender, EncodingCode code )
        {
            Encoding enc = Encoding.GetEncoding( (int)code );
            if ( target == sender )
            {
                // Choosing the encoding already in use marks nothing and leaves NextEncoding
                // unchanged.
                if ( Global.CurrentEncoding != enc )
                {
                    target.CheckState = CheckState.Indeterminate;
                    Global.NextEncoding = enc;
                    // A fixed choice replaces any manual entry, so the box goes back to the
                    // placeholder text.
                    this.ToolStripTextBox_ManualEncoding.Text = "Enter here...";
                    ToolStripTextBox_ManualEncoding.ToolTipText = "";
                }
            }
            else if ( target.CheckState == CheckState.Indeterminate )
            {
                target.Checked = false;
            }
            // The one-time next-launch notice, shown only for the clicked item and only when it
            // differs from the current encoding.
            if ( ( target == sender ) && ( enc != Global.CurrentEncoding ) && ( Global.EncodingChangeNotice == false ) )
            {
                ShowMessageBox( Global.SelectText( "エンコードの変更は、次回のつなたーむ起動時に有効になります。", "Encoding change will be effective at next launch of TunaTerm." ), "Information", MessageBoxButtons.OK, MessageBoxIcon.Information );
                Global.DoEncodingChangeNotice();
            }
        }

        private void ToolStripTextBox_ManualEncoding_Click( object sender, EventArgs e )
        {
            // Clicking the box clears the placeholder so the user can type; real entries are kept.
            if ( ToolStripTextBox_ManualEncoding.Text == "Enter here..." )
            {
                ToolStripTextBox_ManualEncoding.Text = "";
            }
        }
        private void ToolStripMenuItem_Registration_Click( object sender, EventArgs e )
        {
            Password pw = new Password();
            pw.ShowDialog( this );
        }

        private void ToolStripMenuItem_Encoding_DropDownOpened( object sender, EventArgs e )
        {
            // When the menu opens, an empty box or an unchecked manual item gets the placeholder
            // again.
            if ( ( ToolStripTextBox_ManualEncoding.Text == "" ) || ( ToolStripMenuItem_ManualEncoding.CheckState == CheckState.Unchecked ) )
            {
                ToolStripTextBox_ManualEncoding.Text = "Enter here...";
            }
        }

        private void ToolStripMenuItem_InfoPopup_Click( object sender, EventArgs e )
        {
            // The menu item's check state is copied into the global setting on each click.
            Global.PopupInfo = ToolStripMenuItem_InfoPopup.Checked;
        }

        private void ToolStripMenuItem_LaunchHelp_Click( object sender, EventArgs e )
        {
            // The help file is looked for next to the executable with a .chm extension, for
            // example TunaTerm.exe becomes TunaTerm.chm in the same folder.
            string filename = Path.ChangeExtension( Assembly.GetExecutingAssembly().Location, ".chm" );
            try
            {
                // Any failure to start it, such as a missing file or no associated viewer, is
                // caught and reported in a message box.
                System.Diagnostics.Process.Start( new ProcessStartInfo( filename ) );
            }
            catch
            {
                ShowMessageBox( Global.SelectText( "ヘルプの起動に失敗しました。スタートメニューから選択して起動してください。", "Failed to open help document. Please open it manually from start menu." ), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error );
            }
        }

        protected override void Dispose( bool disposing )
        {
            // Container components are disposed only on an explicit Dispose call, not during
            // finalisation; the base class then releases the form itself.
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }
    }
}
