/*
 * Hosts the main window that owns every connection's child windows. The constructor loads saved
 * terminal, connection and auto-setup profiles from the per-user settings folder, registers them
 * globally, loads the newest fixed-phrase file, and allocates per-connection window, connection
 * and timer slots. On load, the menus are synced to the current language and encoding, a welcome
 * dialog appears when the assembly version is newer than the one stored in the registry, and a
 * selected auto-setup profile may open links, apply cascade wiring and start file transfers.
 * WndProc gates closing with a confirmation while any link is open, unless the session is ending
 * or exit was already confirmed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using Microsoft.Win32;
using System.Diagnostics;
using System.Text;

namespace TunaTerm {
    public partial class MainForm : System.Windows.Forms.Form {
        
        /// <summary>
        /// Standard Win32 message numbers: WM_QUERYENDSESSION arrives when the user session ends,
        /// and WM_CLOSE when the window is asked to close.
        /// </summary>
        const int WM_QUERYENDSESSION = 0x11;
        const int WM_CLOSE = 0x10;

        /// <summary>
        /// Only waited on with a 250 ms timeout between auto-setup connections, so each wait pauses
        /// the UI thread for at most that long.
        /// </summary>
        ManualResetEvent m_Mre = new ManualResetEvent(false);

        /// <summary>
        /// Indexed [connection index, window kind], where the kind is ChildWindow.TxIndex,
        /// RxAscIndex or RxBinIndex. An entry is only touched where Global.IsWindowShown reports
        /// NowDisplayed for the same pair.
        /// </summary>
        private ChildWindow[,] m_ChildWindow;
        /// <summary>
        /// Lets HideWaitingForm re-enter itself on the UI thread through Invoke.
        /// </summary>
        delegate void WaitingFormClosingDelegate();

        /// <summary>
        /// One slot per connection index, sized to Global.MaxConnection by the constructor.
        /// </summary>
        Connection[] m_Connection;
        Waiting m_WaitingForm = new Waiting();
        /// <summary>
        /// Tracks whether m_WaitingForm is on screen; HideWaitingForm does nothing while it is
        /// false.
        /// </summary>
        bool m_WaitingFormShowing;
        /// <summary>
        /// Once true, WM_CLOSE goes straight to the base handler without the open-connection
        /// prompt. It is set by WM_QUERYENDSESSION or by a Yes answer to that prompt.
        /// </summary>
        bool m_Exiting;
        /// <summary>
        /// Starts at -1, which lies outside the 0-based connection index range.
        /// </summary>
        int m_LastActiveConnectionIndex = -1;
        bool m_DeleteSettingsFlag;
        private bool m_DisconnectByClosingWindow;

        /// <summary>
        /// One timer per connection index, created disabled, whose callback receives that index as
        /// its state.
        /// </summary>
        private System.Threading.Timer[] m_TxTagTimer;

        /// <summary>
        /// While true, MainForm_Resize returns without changing the background or re-laying out the
        /// child windows.
        /// </summary>
        private bool m_StopResize;

        private System.ComponentModel.IContainer components;
        private ImageList ImageListMenu_Icon;
        private ContextMenuStrip ContextMenuStrip_ShowToolBar;
        private ToolStripMenuItem hideToolbarToolStripMenuItem;
        private System.Windows.Forms.Timer Timer_UpdateStatusBar;
        private StatusStrip StatusStrip_Main;
        private ToolStripStatusLabel ToolStrip_StatusBar;
        private ToolStrip ToolStrip_Server;
        private MenuStrip MenuStrip_Main;
        private ToolStripMenuItem ToolStripMenuItem_MainSettings;
        private ToolStripMenuItem ToolStripMenuItem_NewConnection;
        private ToolStripMenuItem ToolStripMenuItem_Disconnect;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem ToolStripMenuItem_Exit;
        private ToolStripMenuItem ToolStripMenuItem_Log;
        private ToolStripMenuItem ToolStripMenuItem_OpenLog;
        private ToolStripMenuItem ToolStripMenuItem_CloseLog;
        private ToolStripMenuItem ToolStripMenuItem_Language;
        private ToolStripMenuItem ToolStripMenuItem_Japanese;
        private ToolStripMenuItem ToolStripMenuItem_English;
        private ToolStripMenuItem ToolStripMenuItem_Profiles;
        private ToolStripMenuItem ToolStripMenuItem_Help;
        private ToolStrip ToolStrip_Icon;
        private ToolStripButton ToolStripButton_Connect;
        private ToolStripButton ToolStripButton_Disconnect;
        private ToolStripButton ToolStripButton_AlignVertical;
        private ToolStripButton ToolStripButton_AlignHorizontal;
        private ToolStripButton ToolStripButton_Log;
        private ToolStripButton ToolStripButton_TerminalSetting;
        private ToolStripPanel BottomToolStripPanel;
        private ToolStripPanel TopToolStripPanel;
        private ToolStripPanel RightToolStripPanel;
        private ToolStripPanel LeftToolStripPanel;
        private ToolStripContentPanel ContentPanel;
        private ToolStripMenuItem ToolStripMenuItem_Advanced;
        private ToolStripMenuItem ToolStripMenuItem_Window;
        private ToolStripMenuItem ToolStripMenuItem_AlignVertical;
        private ToolStripMenuItem ToolStripMenuItem_AlignHorizontal;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem ToolStripMenuItem_ClearWindows;
        private ToolStripMenuItem ToolStripMenuItem_ClearActiveWindow;
        private ToolStripMenuItem ToolStripMenuItem_ClearActiveConnection;
        private ToolStripMenuItem ToolStripMenuItem_ClearAllWindows;
        private ToolStripMenuItem ToolStripMenuItem_AutoSetup;
        private ToolStripMenuItem ToolStripMenuItem_Encoding;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem ToolStripMenuItem_OpenCloseWindows;
        private ToolStripMenuItem ToolStripMenuItem_TxWindow;
        private ToolStripMenuItem ToolStripMenuItem_RxAscWindow;
        private ToolStripMenuItem ToolStripMenuItem_RxBinWindow;
        private ToolStripMenuItem ToolStripMenuItem_UsAscii;
        private ToolStripMenuItem ToolStripMenuItem_Utf8;
        private ToolStripMenuItem ToolStripMenuItem_ShiftJis;
        private ToolStripButton ToolStripButton_ChatMode;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripMenuItem ToolStripMenuItem_Utf7;
        private ToolStripMenuItem ToolStripMenuItem_Utf16;
        private ToolStripMenuItem ToolStripMenuItem_Utf16Be;
        private ToolStripMenuItem ToolStripMenuItem_Utf32;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripMenuItem ToolStripMenuItem_EucJp;
        private ToolStripMenuItem ToolStripMenuItem_Iso2022Jp;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripMenuItem ToolStripMenuItem_Iso8859_1;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripMenuItem ToolStripMenuItem_DeleteAllProfiles;
        private ToolStripSeparator toolStripSeparator12;
        private ToolStripSeparator toolStripSeparator13;
        private ToolStripSeparator toolStripSeparator15;
        private ToolStripButton ToolStripButton_InputMode_Cascade;
        private ToolStripMenuItem ToolStripMenuItem_Import;
        private ToolStripMenuItem ToolStripMenuItem_Export;
        private ToolStripSeparator toolStripSeparator16;
        private ToolStripMenuItem ToolStripMenuItem_ExportAll;
        private ToolStripMenuItem ToolStripMenuItem_ExportTerminal;
        private OpenFileDialog OpenFileDialog_ImportSettings;
        private ToolStripButton ToolStripButton_InputMode_File;
        private ToolStripButton ToolStripButton_InputMode_Keyboard;
        private ToolStripMenuItem ToolStripMenuItem_InputMode;
        private ToolStripMenuItem ToolStripMenuItem_InputMode_File;
        private ToolStripMenuItem ToolStripMenuItem_InputMode_Keyboard;
        private ToolStripMenuItem ToolStripMenuItem_InputMode_Cascade;
        private ToolStripSeparator toolStripSeparator17;
        private ToolStripButton ToolStripButton_ConnectionProfile;
        private ToolStripMenuItem ToolStripMenuItem_ConnectionProfile;
        private ToolStripMenuItem ToolStripMenuItem_EzTransShortcut;
        private ToolStripMenuItem ToolStripMenuItem_Ctrl1;
        private ToolStripMenuItem ToolStripMenuItem_Ctrl2;
        private ToolStripMenuItem ToolStripMenuItem_Ctrl3;
        private ToolStripMenuItem ToolStripMenuItem_Ctrl4;
        private ToolStripMenuItem ToolStripMenuItem_Ctrl5;
        private ToolStripMenuItem ToolStripMenuItem_Ctrl6;
        private ToolStripMenuItem ToolStripMenuItem_Ctrl7;
        private ToolStripMenuItem ToolStripMenuItem_Ctrl8;
        private ToolStripMenuItem ToolStripMenuItem_Ctrl9;
        private ToolStripMenuItem ToolStripMenuItem_Ctrl0;
        private ToolStripButton ToolStripButton_AutoSetup;
        private ToolStripSeparator toolStripSeparator18;
        private ToolStripMenuItem ToolStripMenuItem_ExportConnections;
        private ToolStripMenuItem ToolStripMenuItem_ExportAutoSetup;
        private ToolStripMenuItem ToolStripMenuItem_ExportFixedPhrases;
        private ToolStripMenuItem ToolStripMenuItem_TerminalSettings;
        private ToolStripSeparator toolStripSeparator19;
        private ToolStripSeparator toolStripSeparator11;
        private ToolStripSeparator toolStripSeparator14;
        private ToolStripMenuItem ToolStripMenuItem_VersionInfo;
        private ToolStripButton ToolStripButton_FixedPhrases;
        private ToolStripMenuItem ToolStripMenuItem_InputMode_FixedPhrases;
        private ToolStripMenuItem ToolStripMenuItem_Utf32Be;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripTextBox ToolStripTextBox_ManualEncoding;
        private ToolStripMenuItem ToolStripMenuItem_ManualEncoding;
        private ToolStripMenuItem ToolStripMenuItem_Registration;
        private ToolStripSeparator toolStripSeparator10;
        private ToolStripMenuItem ToolStripMenuItem_InfoPopup;
        private ToolStripMenuItem ToolStripMenuItem_LaunchHelp;
        private ToolStripSeparator toolStripSeparator20;

        List<int> m_ClientIndexList = new List<int>();

        public MainForm() {
            //
            // Windows Form Designer 支援
            //
            InitializeComponent();

            // Profiles are only imported when this per-user settings folder already exists;
            // otherwise every profile store keeps its default contents.
            string settingsPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\BRIDEVIA\TunaTerm";
            if (System.IO.Directory.Exists(settingsPath) == true) {
                List<TerminalProfile> TerminalProfileList = new List<TerminalProfile>();
                string[] files = System.IO.Directory.GetFiles(settingsPath, @"*.tnt");
                foreach (string file in files) {
                    // Terminal profiles are read first because the connection and auto-setup
                    // imports below take this list by reference and may consult it.
                    ImportTerminalSettings(file, ref TerminalProfileList);
                }
                List<ConnectionProfile> ConnectionProfileList = new List<ConnectionProfile>();
                files = System.IO.Directory.GetFiles(settingsPath, @"*.tnc");
                foreach (string file in files) {
                    // Connection files are read before auto-setup files for the same reason: the
                    // auto-setup import receives both earlier lists.
                    ImportConnectionSettings(file, ref ConnectionProfileList, ref TerminalProfileList);
                }
                List<AutoSetupProfile> AutoSetupProfileList = new List<AutoSetupProfile>();
                files = System.IO.Directory.GetFiles(settingsPath, @"*.tns");
                foreach (string file in files) {
                    ImportAutoSetupSettings(file, ref AutoSetupProfileList, ref ConnectionProfileList, ref TerminalProfileList);
                }
                // This should be done after calling import of connections and fixed phrases.
                foreach (TerminalProfile profile in TerminalProfileList) {
                    // Each profile is registered globally only after every file of all three kinds
                    // has been parsed, in the order terminal, connection, auto-setup.
                    Global.AddTerminalProfile(profile);
                }
                foreach (ConnectionProfile profile in ConnectionProfileList) {
                    Global.AddConnectionProfile(profile);
                }
                foreach (AutoSetupProfile profile in AutoSetupProfileList) {
                    Global.AddAutoSetupProfile(profile);
                }
                // Of all fixed-phrase files, only the one with the latest LastWriteTime is
                // imported; the others are ignored.
                files = System.IO.Directory.GetFiles(settingsPath, @"*.tnf");
                if (files.Length > 0) {
                    // Latest .tnf file
                    DateTime latestDt = DateTime.MinValue;
                    // Strict greater-than keeps the first file on a tie. For example, files
                    // written at 10:00, 11:00 and 11:00 pick index 1, the first 11:00 file in
                    // GetFiles order.
                    int latestFile = -1;
                    for (int index = 0; index < files.Length; index++) {
                        System.IO.FileInfo fileInfo = new System.IO.FileInfo(files[index]);
                        if (fileInfo.LastWriteTime > latestDt) {
                            latestFile = index;
                            latestDt = fileInfo.LastWriteTime;
                        }
                    }
                    ImportFixedPhrases(files[latestFile], true);
                }
            }

            // Create the window array
            m_ChildWindow = new ChildWindow[Global.MaxConnection, ChildWindow.WindowNum];
            // Every per-connection array is sized to Global.MaxConnection, so a connection index
            // is valid in all of them at once.
            m_Connection = new Connection[Global.MaxConnection];

            m_TxTagTimer = new System.Threading.Timer[Global.MaxConnection];

            for (int i = 0; i < Global.MaxConnection; i++) {
                // A due time and period of -1 (Timeout.Infinite) create the timer stopped. The
                // boxed i is handed to AppendTxTimeTag on a thread-pool thread when the timer
                // fires.
                m_TxTagTimer[i] = new System.Threading.Timer(this.AppendTxTimeTag, i, -1, -1);
            }
        }
        protected override void WndProc(ref Message m) {
            // Cleared only when the close is vetoed, so base.WndProc never sees that WM_CLOSE and
            // the window stays open.
            bool pass = true;

            switch (m.Msg) {
                case WM_QUERYENDSESSION: {
                        // Ending the session bypasses the confirmation for the WM_CLOSE that
                        // follows.
                        m_Exiting = true;
                        break;
                    }
                case WM_CLOSE: {
                        if (m_Exiting == false) {
                            // Check whether any of the connection opened
                            for (int i = 0; i < Global.MaxConnection; i++) {
                                // The prompt appears at most once: the first open slot, meaning
                                // non-null with a type other than Void, triggers it, and either
                                // answer leaves the loop.
                                if (Global.Connection[i] != null && Global.ConnectionTypeList[i] != ConnectionType.Void) {
                                    DialogResult ret = MainForm.ShowMessageBox(Global.SelectText("つなたーむを終了します。\n現在の接続はすべて切断されますがよろしいですか？", "TunaTerm is now exiting.\nAre you sure you want to shut down all connections?"), "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                    if (ret == DialogResult.No) {
                                        pass = false;
                                        // Returning here skips base.WndProc, which swallows the
                                        // close request; m_Exiting stays false, so the next close
                                        // asks again.
                                        return;
                                    }
                                    else {
                                        m_Exiting = true;
                                        // This break leaves the for loop, not the switch; the
                                        // break below then ends the case, and the message passes
                                        // to the base handler.
                                        break;
                                    }
                                }
                            }
                        }

                        break;
                    }
            }
            if (pass) {
                base.WndProc(ref m);
            }
        }

        #region Inherited Functions

        private void MainForm_Load(object sender, EventArgs e) {
            // The two language items act as an exclusive pair, so exactly one is checked to match
            // the stored language.
            if (Global.Launguage == Language.English) {
                ToolStripMenuItem_Japanese.Checked = false; ToolStripMenuItem_English.Checked = true;
            } else {
                ToolStripMenuItem_Japanese.Checked = true; ToolStripMenuItem_English.Checked = false;
            }
            // Placeholder text for the manual encoding box, kept unless the current encoding falls
            // to the default case below.
            ToolStripTextBox_ManualEncoding.Text = "Enter here...";
            ToolStripTextBox_ManualEncoding.ToolTipText = "";
            // The menu item is chosen by code page. Any code page not listed falls to the manual
            // entry, which shows the number and the encoding's display name.
            switch ((EncodingCode)Global.CurrentEncoding.CodePage) {
                case EncodingCode.ASCII:
                    ToolStripMenuItem_UsAscii.Checked = true;
                    break;
                case EncodingCode.UTF16LE:
                    ToolStripMenuItem_Utf16.Checked = true;
                    break;
                case EncodingCode.UTF16BE:
                    ToolStripMenuItem_Utf16Be.Checked = true;
                    break;
                case EncodingCode.UTF32LE:
                    ToolStripMenuItem_Utf32.Checked = true;
                    break;
                case EncodingCode.UTF32BE:
                    ToolStripMenuItem_Utf32Be.Checked = true;
                    break;
                case EncodingCode.SHIFT_JIS:
                    ToolStripMenuItem_ShiftJis.Checked = true;
                    break;
                case EncodingCode.ISO_2022_JP:
                    ToolStripMenuItem_Iso2022Jp.Checked = true;
                    break;
                case EncodingCode.ISO_8859_1:
                    ToolStripMenuItem_Iso8859_1.Checked = true;
                    break;
                case EncodingCode.UTF8:
                    ToolStripMenuItem_Utf8.Checked = true;
                    break;
                case EncodingCode.UTF7:
                    ToolStripMenuItem_Utf7.Checked = true;
                    break;
                case EncodingCode.EUC_JP:
                    ToolStripMenuItem_EucJp.Checked = true;
                    break;
                default:
                    ToolStripMenuItem_ManualEncoding.Checked = true;
                    ToolStripTextBox_ManualEncoding.Text = Global.CurrentEncoding.CodePage.ToString();
                    ToolStripTextBox_ManualEncoding.ToolTipText = "Encoding name: " + Global.CurrentEncoding.EncodingName;
                    break;
            }

            // Opened writable; a missing key is treated as fatal, and the form closes before any
            // other setup runs.
            RegistryKey soft = Registry.CurrentUser.OpenSubKey(Global.RegistryLocation, true);
            if (soft == null) {
                ShowMessageBox(Global.SelectText("レジストリが壊れています。つなたーむを再インストールしてください。", "Registry is broken. Reinstall TunaTerm."), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Close();
                return;
            }
            object lastVersionValue = soft.GetValue("Version");
            soft.Close();
            Version lastLaunchedVersion = new Version("1.0.0.0");
            Version presentVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;

            try {
                if (lastVersionValue != null) {
                    lastLaunchedVersion = new Version((string)lastVersionValue);
                }
            }
            catch {
                lastLaunchedVersion = new Version("1.0.0.0");
            }
            if (presentVersion > lastLaunchedVersion) {
                Welcome dlg = new Welcome(true);
                dlg.ShowDialog(this);
            }

            UpdateLanguage();

            WindowState = FormWindowState.Maximized;

            // The password dialog is shown modally before any auto-setup runs.
            if (Global.FirstLaunch) {
                Password dlg = new Password();
                dlg.ShowDialog(this);
            }

            // Auto-setup needs both a license and a selected profile name. Only the first stored
            // profile with that name is used, because of the break after it.
            if (Global.Licensed && Global.SelectedAutoSetupProfile != null) {
                foreach (AutoSetupProfile autoProfile in Global.AutoSetupProfileStore) {
                    if (autoProfile.ProfileName == Global.SelectedAutoSetupProfile) {
                        if (autoProfile.SetupApply != AutoSetupApply.Disabled) {
                            AutoSetupReady dlg = new AutoSetupReady();
                            DialogResult ret = dlg.ShowDialog(this);
                            // Setup proceeds for every dialog result except Yes.
                            if (ret != DialogResult.Yes) {
                                ConnectionProfile connProfile = Global.GetConnectionProfile(autoProfile.ConnProfile);
                                // If the profile's connection profile name does not resolve,
                                // nothing is opened, but the selection handling at the end of the
                                // loop still runs.
                                if (connProfile != null) {
                                    // The user's SilentMode is saved here and forced on while
                                    // links open. It is restored once the cascade settings have
                                    // been applied, or before a setup error is reported.
                                    bool userSilentMode = Global.SilentMode;
                                    Global.SilentMode = true;
                                    int errorConnectionIndex = -1;
                                    Thread thr = null;
                                    // Only indices below Global.UserMaxConnection are opened, and
                                    // a slot counts as defined when any of its serial, TCP client,
                                    // TCP server or UDP parameters is non-null.
                                    for (int connectionIndex = 0; connectionIndex < Global.UserMaxConnection; connectionIndex++) {
                                        // Connection index with defined profile
                                        if (connProfile.SerialParams[connectionIndex] != null || connProfile.TcpClientParams[connectionIndex] != null
                                            ||  connProfile.TcpServerParams[connectionIndex] != null || connProfile.UdpParams[connectionIndex] != null) {

                                            // The profile's per-window flags become
                                            // DisplayRequired or NotDisplayed before
                                            // SetupNewConnection runs, so that call sees which
                                            // windows the slot wants.
                                            Global.IsWindowShown[connectionIndex, ChildWindow.TxIndex] = connProfile.DispWindow[connectionIndex][ChildWindow.TxIndex] ? WindowStatus.DisplayRequired : WindowStatus.NotDisplayed;
                                            Global.IsWindowShown[connectionIndex, ChildWindow.RxAscIndex] = connProfile.DispWindow[connectionIndex][ChildWindow.RxAscIndex] ? WindowStatus.DisplayRequired : WindowStatus.NotDisplayed;
                                            Global.IsWindowShown[connectionIndex, ChildWindow.RxBinIndex] = connProfile.DispWindow[connectionIndex][ChildWindow.RxBinIndex] ? WindowStatus.DisplayRequired : WindowStatus.NotDisplayed;

                                            SetupNewConnection(connProfile, connectionIndex);

                                            // Slots are opened one at a time: each must report
                                            // ConnectionReady within 5 seconds before the next one
                                            // starts.
                                            thr = new Thread(AutoSetupExec);
                                            thr.Start(connectionIndex); // send connectionIndex which identifies connection index n.
                                            if (!thr.Join(5000)) {
                                                thr.Abort();
                                                // The first slot that misses the 5 second limit
                                                // stops the loop. For example, a timeout on index 2
                                                // reports "Connection [3]", because the message adds
                                                // 1.
                                                errorConnectionIndex = connectionIndex;
                                                break;
                                            }
                                            // Repaints the form so each newly opened connection's
                                            // windows appear before the next connection is set up.
                                            this.Refresh();
                                            m_Mre.WaitOne(250, false);
                                        }
                                    }
                                    if (errorConnectionIndex < 0) {
                                        //　Cascaded connection settings
                                        for (int index = 0; index < Global.MaxConnection; index++) {
                                            // Cascading is applied only when this slot and its
                                            // source slot both have a live connection and the
                                            // profile names a source index of 0 or more. This loop
                                            // covers every index up to Global.MaxConnection, not
                                            // only the user limit.
                                            if (Global.Connection[index] != null && autoProfile.CascadedFrom[index] >= 0 && Global.Connection[autoProfile.CascadedFrom[index]] != null) {
                                                Global.CascadedFrom[index] = autoProfile.CascadedFrom[index];
                                                Global.ConnInputSrc[index] = InputSource.Cascade;
                                                if (Global.IsWindowShown[index, ChildWindow.TxIndex] == WindowStatus.NowDisplayed) {
                                                    // A cascaded connection takes its input from another
                                                    // connection, so its Tx window is made read-only
                                                    // when shown.
                                                    m_ChildWindow[index, ChildWindow.TxIndex].SetReadOnly(true);
                                                }
                                            }
                                        }
                                        // Silent mode is restored before InputStateChange, so that
                                        // call runs under the user's own setting.
                                        Global.SilentMode = userSilentMode;

                                        InputStateChange();

                                        //　File transfer
                                        for (int connectionIndex = 0; connectionIndex < Global.MaxConnection; connectionIndex++) {
                                            // A transfer starts only when the profile names a file
                                            // for the slot and that file exists at this moment;
                                            // each transfer runs on its own background thread.
                                            if (autoProfile.FileToSend[connectionIndex] != null && System.IO.File.Exists(autoProfile.FileToSend[connectionIndex])) {

                                                AutoSetupFileTransferArguments args = new AutoSetupFileTransferArguments(autoProfile, connectionIndex);
                                                Thread thr2 = new Thread(AutoSetupFileTransferExec);
                                                thr2.IsBackground = true;
                                                thr2.Start(args);
                                            }
                                        }
                                    }
                                    else {
                                        Global.SilentMode = userSilentMode;
                                        MainForm.ShowMessageBox(string.Format(Global.SelectText("接続[{0}] 設定中にエラーが発生しました。", "Error detected while setting up Connection [{0}]."), errorConnectionIndex + 1), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    }
                                }
                            }
                        }
                        // Selections that are not Always are cleared, making such a profile apply
                        // once; this runs even when the profile is Disabled or the user declined.
                        if (autoProfile.SetupApply != AutoSetupApply.Always) {
                            Global.SelectedAutoSetupProfile = null;
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Polls every 50 ms until the slot reports ConnectionReady and has no limit of its own;
        /// the caller's 5 second Join bounds it. A null slot returns at once, which counts as
        /// success.
        /// </summary>
        private void AutoSetupExec(object obj) {
            int connectionIndex = (int)obj;
            if (Global.Connection[connectionIndex] != null) {
                while (! Global.Connection[connectionIndex].ConnectionReady) {
                    System.Threading.Thread.Sleep(50);
                }
            }
        }

        // ------------------------------------------------------------ //
        // スレッド処理：ファイル転送
        // ------------------------------------------------------------ //
        private void AutoSetupFileTransferExec(object state) {
            // Args.Id is the connection index. The DataReady loop checks every 200 ms and has no
            // time limit of its own; it ends, and nothing is sent, once the slot is free: never
            // opened, or its link failed. The thread is a background one, so it keeps no exiting
            // program alive.
            AutoSetupFileTransferArguments args = (AutoSetupFileTransferArguments)state;
            while (Global.ConnectionTypeList[args.Id] != ConnectionType.Void && ! Global.Connection[args.Id].DataReady) {
                System.Threading.Thread.Sleep(200);
            }
            if (Global.ConnectionTypeList[args.Id] == ConnectionType.Void) {
                return;
            }
            // The whole file is read into memory and passed with its bare file name, without the
            // directory, to ExecFileTransfer.
            byte[] tmpBuff = System.IO.File.ReadAllBytes(args.Profile.FileToSend[args.Id]);
            ExecFileTransfer(args.Id, System.IO.Path.GetFileName(args.Profile.FileToSend[args.Id]), tmpBuff, FileTransferStatus.All);
        }

        /// <summary>
        /// Safe to call from any thread. Off the UI thread it re-enters itself synchronously
        /// through Invoke, and the second pass hides the form and clears the flag.
        /// </summary>
        private void HideWaitingForm() {
            if (m_WaitingFormShowing == true) {
                if (m_WaitingForm.InvokeRequired) {
                    WaitingFormClosingDelegate dlg = delegate() {
                        HideWaitingForm();
                    };
                    Invoke(dlg);
                }
                else {
                    m_WaitingForm.Hide();
                    m_WaitingFormShowing = false;
                }
            }
        }
        #endregion

        #region Language Setting

        /// <summary>
        /// Switches to Japanese, keeps the pair of menu checks exclusive, and relabels everything
        /// through UpdateLanguage.
        /// </summary>
        private void ToolStripMenuItem_Japanese_Click(object sender, EventArgs e) {
            ToolStripMenuItem_Japanese.Checked = true;
            ToolStripMenuItem_English.Checked = false;
            Global.Launguage = Language.Japanese;
            UpdateLanguage();
        }

        /// <summary>
        /// Switches to English, keeps the pair of menu checks exclusive, and relabels everything
        /// through UpdateLanguage.
        /// </summary>
        private void ToolStripMenuItem_English_Click(object sender, EventArgs e) {
            ToolStripMenuItem_English.Checked = true;
            ToolStripMenuItem_Japanese.Checked = false;
            Global.Launguage = Language.English;
            UpdateLanguage();
        }

        /// <summary>
        /// Every visible label is rebuilt from Global.SelectText, which returns the Japanese or
        /// English form of each string for the current language.
        /// </summary>
        private void UpdateLanguage() {
            System.Reflection.Assembly asm = System.Reflection.Assembly.GetExecutingAssembly();
            FileVersionInfo version = FileVersionInfo.GetVersionInfo(asm.Location);

            Text = Global.SelectText("つなたーむ", "TunaTerm") + " [version " + version.FileMajorPart.ToString() + "." + version.FileMinorPart.ToString() + "]";

            ToolStripMenuItem_MainSettings.Text = Global.SelectText("設定 (&S)", "&Settings");
            ToolStripMenuItem_NewConnection.Text = Global.SelectText("接続設定 (&C)...", "&Connection Settings...");
            ToolStripMenuItem_ConnectionProfile.Text = Global.SelectText("接続プロファイル (&P)...", "Connection &Profiles...");
            ToolStripMenuItem_Disconnect.Text = Global.SelectText("切断 (&D)", "&Disconnect");
            ToolStripMenuItem_TerminalSettings.Text = Global.SelectText("ターミナル設定 (&T)...", "&Terminal Settings...");
            ToolStripMenuItem_Exit.Text = Global.SelectText("つなたーむの終了 (&X)", "E&xit");

            ToolStripMenuItem_Log.Text = Global.SelectText("ログ (&L)", "&Log");
            ToolStripMenuItem_OpenLog.Text = Global.SelectText("ログを開く (&O)...", "&Open Log...");
            ToolStripMenuItem_CloseLog.Text = Global.SelectText("ログを閉じる (&C)", "&Close Log");

            ToolStripMenuItem_Profiles.Text = Global.SelectText("プロファイル (&P)", "&Profiles");
            ToolStripMenuItem_DeleteAllProfiles.Text = Global.SelectText("全プロファイルの削除予約 (&D)", "&Delete All Profiles on Termination");
            ToolStripMenuItem_Import.Text = Global.SelectText("インポート (&I)", "&Import");
            ToolStripMenuItem_Export.Text = Global.SelectText("エクスポート (&E)", "&Export");
            ToolStripMenuItem_ExportAll.Text = Global.SelectText("すべて (&A)", "&All");
            ToolStripMenuItem_ExportTerminal.Text = Global.SelectText("ターミナル設定 (&T)", "&Terminal Settings");
            ToolStripMenuItem_ExportConnections.Text = Global.SelectText("接続設定 (&C)", "&Connection Settings");
            ToolStripMenuItem_ExportAutoSetup.Text = Global.SelectText("自動セットアップ設定 (&S)", "Auto-&Setup Settings");
            ToolStripMenuItem_ExportFixedPhrases.Text = Global.SelectText("定型文設定 (&F)", "&Fixed Phrases Settings");
            ToolStripMenuItem_Encoding.Text = Global.SelectText("エンコード (&E)", "&Encoding");

            ToolStripMenuItem_Window.Text = Global.SelectText("ウィンドウ (&W)", "&Window");
            ToolStripMenuItem_AlignVertical.Text = Global.SelectText("縦方向に整列 (&V)", "Tile &Vertically");
            ToolStripMenuItem_AlignHorizontal.Text = Global.SelectText("横方向に整列 (&H)", "Tile &Horizontally");
            ToolStripMenuItem_ClearWindows.Text = Global.SelectText("表示内容の消去 (&C)", "&Clear Window");
            ToolStripMenuItem_ClearActiveConnection.Text = Global.SelectText("現在の接続のウィンドウすべて (&C)", "Windows of &Current Connection");
            ToolStripMenuItem_ClearAllWindows.Text = Global.SelectText("すべて (&A)", "&All Windows");
            ToolStripMenuItem_ClearActiveWindow.Text = Global.SelectText("選択されているウィンドウ (&S)", "&Selected Window");
            ToolStripMenuItem_OpenCloseWindows.Text = Global.SelectText("ウィンドウの表示・非表示 (&O)", "&Open/Close Window");
            ToolStripMenuItem_InfoPopup.Text = Global.SelectText("ウィンドウ情報のポップアップ (&P)", "Window Info &Popup");

            ToolStripMenuItem_Advanced.Text = Global.SelectText("高度な機能 (&A)", "&Advanced");
            ToolStripMenuItem_InputMode.Text = Global.SelectText("入力ソース選択 (&I)", "&Input Source Selection");
            ToolStripMenuItem_InputMode_Keyboard.Text = Global.SelectText("キーボード (&K)", "&Keyboard");
            ToolStripMenuItem_InputMode_File.Text = Global.SelectText("ファイル (&F)...", "&File...");
            ToolStripMenuItem_InputMode_Cascade.Text = Global.SelectText("他の接続（カスケード接続）(&O)...", "&Other Connection (Cascade Connection)...");
            ToolStripMenuItem_InputMode_FixedPhrases.Text = Global.SelectText("定型文送信 (&P)...", "Fixed &Phrases...");

            ToolStripMenuItem_AutoSetup.Text = Global.SelectText("自動セットアップ (&A)...", "&Auto-Setup...");

            ToolStripMenuItem_ManualEncoding.Text = Global.SelectText("マニュアル (&M)", "&Manual");
            ToolStripMenuItem_ManualEncoding.ToolTipText = Global.SelectText("このメニューアイテムを選択する前に、使用するエンコーディングのコードページ番号またはエンコーディング名を入力してください。", "Input code page number or encoding name before selecting this menu item!");

            ToolStripMenuItem_Help.Text = Global.SelectText("ヘルプ (&H)", "&Help");
            ToolStripMenuItem_LaunchHelp.Text = Global.SelectText("ヘルプの起動 (&H)", "&Help...");
            ToolStripMenuItem_VersionInfo.Text = Global.SelectText("つなたーむ のバージョン情報 (&V)...", "&Version Info of TunaTerm...");
            ToolStripMenuItem_Registration.Text = Global.SelectText("つなたーむ の登録 (&R)...", "&Register TunaTerm...");

            // Only windows marked NowDisplayed have their title bars refreshed, since other
            // entries in m_ChildWindow may not exist.
            for (int i = 0; i < Global.MaxConnection; i++) {
                for (int j = 0; j < ChildWindow.WindowNum; j++) {
                    if (Global.IsWindowShown[i, j] == WindowStatus.NowDisplayed) {
                        m_ChildWindow[i, j].UpdateTitleBar();
                    }
                }
            }

            // The status bar and client bar hold language-dependent text too, so they are redrawn
            // last.
            UpdateStatusBar();
            UpdateClientBar();
        }
        #endregion

        #region CPU Cycle & Window Layout
        private void MainForm_Resize(object sender, System.EventArgs e) {
            // A zero height or a set m_StopResize flag skips both the background reset and the
            // re-layout.
            if (m_StopResize || this.Height == 0) {
                return;
            }

            // The logo background is reassigned on every accepted resize before the child windows
            // are re-laid out.
            this.BackgroundImage = global::TunaTerm.Properties.Resources.tunaterm_mainlogo_transparent;
            ArrangeWindow();
        }

        /// <summary>
        /// Stores the horizontal mode globally first, so ArrangeWindow and any later resize both
        /// use it.
        /// </summary>
        private void WindowAlignHorizontal(object sender, System.EventArgs e) {
            Global.WindowArrangeMode = WindowArrangeMode.Horizontal;
            ArrangeWindow();
        }

        /// <summary>
        /// Stores the vertical mode globally first, so ArrangeWindow and any later resize both use
        /// it.
        /// </summary>
        private void WindowAlignVertical(object sender, System.EventArgs e) {
            Global.WindowArrangeMode = WindowArrangeMode.Vertical;
            ArrangeWindow();
        }
        #endregion
    }
}
