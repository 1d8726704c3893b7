namespace TunaTerm {
    public partial class MainForm : System.Windows.Forms.Form {
        void InitializeComponent() {
            //ImageListMenu_Icon
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			ImageListMenu_Icon = new System.Windows.Forms.ImageList(this.components);
			this.SuspendLayout();
			//
			// ImageListMenu_Icon
			//
			ImageListMenu_Icon.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ImageListMenu_Icon.ImageStream")));
			ImageListMenu_Icon.TransparentColor = System.Drawing.Color.Transparent;
			ImageListMenu_Icon.Images.SetKeyName(0, "net.png");
			ImageListMenu_Icon.Images.SetKeyName(1, "stop.png");
			
			
            //ContextMenuStrip_ShowToolBar
			this.ContextMenuStrip_ShowToolBar = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.hideToolbarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ContextMenuStrip_ShowToolBar.SuspendLayout();
			// 
			// ContextMenuStrip_ShowToolBar
			// 
			this.ContextMenuStrip_ShowToolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.hideToolbarToolStripMenuItem});
			this.ContextMenuStrip_ShowToolBar.Name = "ContextMenuStrip_ShowToolBar";
			this.ContextMenuStrip_ShowToolBar.Size = new System.Drawing.Size(136, 26);
			// 
			// hideToolbarToolStripMenuItem
			// 
			this.hideToolbarToolStripMenuItem.Name = "hideToolbarToolStripMenuItem";
			this.hideToolbarToolStripMenuItem.Size = new System.Drawing.Size(135, 22);
			this.hideToolbarToolStripMenuItem.Text = "&Hide Toolbar";
			
            //Timer_UpdateStatusBar
			this.Timer_UpdateStatusBar = new System.Windows.Forms.Timer(this.components);
			// 
			// Timer_UpdateStatusBar
			// 
			this.Timer_UpdateStatusBar.Interval = 500;
			this.Timer_UpdateStatusBar.Tick += new System.EventHandler(this.Timer_UpdateStatusBar_Tick);
			
            //LeftToolStripPanel
			this.LeftToolStripPanel = new System.Windows.Forms.ToolStripPanel();
			//
			// LeftToolStripPanel
			// 
			this.LeftToolStripPanel.Location = new System.Drawing.Point(0, 0);
			this.LeftToolStripPanel.Name = "LeftToolStripPanel";
			this.LeftToolStripPanel.Orientation = System.Windows.Forms.Orientation.Horizontal;
			this.LeftToolStripPanel.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
			this.LeftToolStripPanel.Size = new System.Drawing.Size(0, 0);
						
            //BottomToolStripPanel
			this.BottomToolStripPanel = new System.Windows.Forms.ToolStripPanel();
			//
			// BottomToolStripPanel
			// 
			this.BottomToolStripPanel.Location = new System.Drawing.Point(0, 0);
			this.BottomToolStripPanel.Name = "BottomToolStripPanel";
			this.BottomToolStripPanel.Orientation = System.Windows.Forms.Orientation.Horizontal;
			this.BottomToolStripPanel.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
			this.BottomToolStripPanel.Size = new System.Drawing.Size(0, 0);
						
            //StatusStrip_Main
			this.StatusStrip_Main = new System.Windows.Forms.StatusStrip();
			this.ToolStrip_StatusBar = new System.Windows.Forms.ToolStripStatusLabel();
			this.StatusStrip_Main.SuspendLayout();
			// 
			// StatusStrip_Main
			// 
			this.StatusStrip_Main.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.ToolStrip_StatusBar});
			this.StatusStrip_Main.Location = new System.Drawing.Point(0, 508);
			this.StatusStrip_Main.Name = "StatusStrip_Main";
			this.StatusStrip_Main.Size = new System.Drawing.Size(661, 22);
			this.StatusStrip_Main.TabIndex = 1;
			this.StatusStrip_Main.Text = "statusStrip1";
			// 
			// ToolStrip_StatusBar
			// 
			this.ToolStrip_StatusBar.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.ToolStrip_StatusBar.Name = "ToolStrip_StatusBar";
			this.ToolStrip_StatusBar.Size = new System.Drawing.Size(0, 17);
						
            //RightToolStripPanel
			this.RightToolStripPanel = new System.Windows.Forms.ToolStripPanel();
			//
			// RightToolStripPanel
			// 
			this.RightToolStripPanel.Location = new System.Drawing.Point(0, 0);
			this.RightToolStripPanel.Name = "RightToolStripPanel";
			this.RightToolStripPanel.Orientation = System.Windows.Forms.Orientation.Horizontal;
			this.RightToolStripPanel.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
			this.RightToolStripPanel.Size = new System.Drawing.Size(0, 0);
						
            //TopToolStripPanel
			this.TopToolStripPanel = new System.Windows.Forms.ToolStripPanel();
			//
			// TopToolStripPanel
			// 
			this.TopToolStripPanel.Location = new System.Drawing.Point(0, 0);
			this.TopToolStripPanel.Name = "TopToolStripPanel";
			this.TopToolStripPanel.Orientation = System.Windows.Forms.Orientation.Horizontal;
			this.TopToolStripPanel.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
			this.TopToolStripPanel.Size = new System.Drawing.Size(0, 0);
						
            //MenuStrip_Main
			this.MenuStrip_Main = new System.Windows.Forms.MenuStrip();
			this.ToolStripMenuItem_MainSettings = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItem_NewConnection = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItem_ConnectionProfile = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItem_Disconnect = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.ToolStripMenuItem_TerminalSettings = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator19 = new System.Windows.Forms.ToolStripSeparator();
			this.ToolStripMenuItem_Encoding = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItem_UsAscii = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
			this.ToolStripMenuItem_Utf8 = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItem_Utf7 = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItem_Utf16 = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItem_Utf16Be = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItem_Utf32 = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItem_Utf32Be = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
			this.ToolStripMenuItem_ShiftJis = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItem_EucJp = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItem_Iso2022Jp = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
			this.ToolStripMenuItem_Iso8859_1 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.ToolStripMenuItem_ManualEncoding = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripTextBox_ManualEncoding = new System.Windows.Forms.ToolStripTextBox();
			this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
			this.ToolStripMenuItem_Exit = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItem_Log = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItem_OpenLog = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItem_CloseLog = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItem_Profiles = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItem_Import = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItem_Export = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItem_ExportAll = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator18 = new System.Windows.Forms.ToolStripSeparator();
			this.ToolStripMenuItem_ExportTerminal = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItem_ExportConnections = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItem_ExportAutoSetup = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItem_ExportFixedPhrases = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
			this.ToolStripMenuItem_DeleteAllProfiles = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItem_Window = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItem_AlignVertical = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItem_AlignHorizontal = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.ToolStripMenuItem_ClearWindows = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItem_ClearActiveWindow = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItem_ClearActiveConnection = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItem_ClearAllWindows = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.ToolStripMenuItem_OpenCloseWindows = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItem_TxWindow = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItem_RxAscWindow = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItem_RxBinWindow = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
			this.ToolStripMenuItem_InfoPopup = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItem_Advanced = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItem_InputMode = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItem_InputMode_Keyboard = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItem_InputMode_File = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItem_InputMode_Cascade = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItem_InputMode_FixedPhrases = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator17 = new System.Windows.Forms.ToolStripSeparator();
			this.ToolStripMenuItem_AutoSetup = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItem_Language = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItem_Japanese = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItem_English = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItem_Help = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItem_LaunchHelp = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator20 = new System.Windows.Forms.ToolStripSeparator();
			this.ToolStripMenuItem_VersionInfo = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItem_Registration = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItem_EzTransShortcut = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItem_Ctrl0 = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItem_Ctrl1 = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItem_Ctrl2 = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItem_Ctrl3 = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItem_Ctrl4 = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItem_Ctrl5 = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItem_Ctrl6 = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItem_Ctrl7 = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItem_Ctrl8 = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItem_Ctrl9 = new System.Windows.Forms.ToolStripMenuItem();
			this.MenuStrip_Main.SuspendLayout();
			// 
			// MenuStrip_Main
			// 
			this.MenuStrip_Main.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.ToolStripMenuItem_MainSettings,
			this.ToolStripMenuItem_Log,
			this.ToolStripMenuItem_Profiles,
			this.ToolStripMenuItem_Window,
			this.ToolStripMenuItem_Advanced,
			this.ToolStripMenuItem_Language,
			this.ToolStripMenuItem_Help,
			this.ToolStripMenuItem_EzTransShortcut});
			this.MenuStrip_Main.Location = new System.Drawing.Point(0, 0);
			this.MenuStrip_Main.Name = "MenuStrip_Main";
			this.MenuStrip_Main.Size = new System.Drawing.Size(661, 24);
			this.MenuStrip_Main.TabIndex = 2;
			this.MenuStrip_Main.Text = "menuStrip1";
			// 
			// ToolStripMenuItem_MainSettings
			// 
			this.ToolStripMenuItem_MainSettings.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.ToolStripMenuItem_NewConnection,
			this.ToolStripMenuItem_ConnectionProfile,
			this.ToolStripMenuItem_Disconnect,
			this.toolStripSeparator2,
			this.ToolStripMenuItem_TerminalSettings,
			this.toolStripSeparator19,
			this.ToolStripMenuItem_Encoding,
			this.toolStripSeparator11,
			this.ToolStripMenuItem_Exit});
			this.ToolStripMenuItem_MainSettings.Name = "ToolStripMenuItem_MainSettings";
			this.ToolStripMenuItem_MainSettings.Size = new System.Drawing.Size(59, 20);
			this.ToolStripMenuItem_MainSettings.Text = "&Settings";
			// 
			// ToolStripMenuItem_NewConnection
			// 
			this.ToolStripMenuItem_NewConnection.Image = global::TunaTerm.Properties.Resources.connect;
			this.ToolStripMenuItem_NewConnection.Name = "ToolStripMenuItem_NewConnection";
			this.ToolStripMenuItem_NewConnection.ShortcutKeyDisplayString = "";
			this.ToolStripMenuItem_NewConnection.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S;
			this.ToolStripMenuItem_NewConnection.Size = new System.Drawing.Size(216, 22);
			this.ToolStripMenuItem_NewConnection.Text = "&Connection Settings...";
			this.ToolStripMenuItem_NewConnection.Click += new System.EventHandler(this.NewConnection_Click);
			// 
			// ToolStripMenuItem_ConnectionProfile
			// 
			this.ToolStripMenuItem_ConnectionProfile.Image = ((System.Drawing.Image)(resources.GetObject("ToolStripMenuItem_ConnectionProfile.Image")));
			this.ToolStripMenuItem_ConnectionProfile.Name = "ToolStripMenuItem_ConnectionProfile";
			this.ToolStripMenuItem_ConnectionProfile.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.P;
			this.ToolStripMenuItem_ConnectionProfile.Size = new System.Drawing.Size(216, 22);
			this.ToolStripMenuItem_ConnectionProfile.Text = "Connection &Profiles...";
			this.ToolStripMenuItem_ConnectionProfile.Click += new System.EventHandler(this.ToolStripMenuItem_ConnectionProfile_Click);
			// 
			// ToolStripMenuItem_Disconnect
			// 
			this.ToolStripMenuItem_Disconnect.Image = ((System.Drawing.Image)(resources.GetObject("ToolStripMenuItem_Disconnect.Image")));
			this.ToolStripMenuItem_Disconnect.Name = "ToolStripMenuItem_Disconnect";
			this.ToolStripMenuItem_Disconnect.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.W;
			this.ToolStripMenuItem_Disconnect.Size = new System.Drawing.Size(216, 22);
			this.ToolStripMenuItem_Disconnect.Text = "&Disconnect";
			this.ToolStripMenuItem_Disconnect.Click += new System.EventHandler(this.Disconnect_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(213, 6);
			// 
			// ToolStripMenuItem_TerminalSettings
			// 
			this.ToolStripMenuItem_TerminalSettings.Image = global::TunaTerm.Properties.Resources.terminal;
			this.ToolStripMenuItem_TerminalSettings.Name = "ToolStripMenuItem_TerminalSettings";
			this.ToolStripMenuItem_TerminalSettings.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.T;
			this.ToolStripMenuItem_TerminalSettings.Size = new System.Drawing.Size(216, 22);
			this.ToolStripMenuItem_TerminalSettings.Text = "&Terminal Settings...";
			this.ToolStripMenuItem_TerminalSettings.Click += new System.EventHandler(this.ToolStripButton_TerminalSetting_Click);
			// 
			// toolStripSeparator19
			// 
			this.toolStripSeparator19.Name = "toolStripSeparator19";
			this.toolStripSeparator19.Size = new System.Drawing.Size(213, 6);
			// 
			// ToolStripMenuItem_Encoding
			// 
			this.ToolStripMenuItem_Encoding.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.ToolStripMenuItem_UsAscii,
			this.toolStripSeparator6,
			this.ToolStripMenuItem_Utf8,
			this.ToolStripMenuItem_Utf7,
			this.ToolStripMenuItem_Utf16,
			this.ToolStripMenuItem_Utf16Be,
			this.ToolStripMenuItem_Utf32,
			this.ToolStripMenuItem_Utf32Be,
			this.toolStripSeparator7,
			this.ToolStripMenuItem_ShiftJis,
			this.ToolStripMenuItem_EucJp,
			this.ToolStripMenuItem_Iso2022Jp,
			this.toolStripSeparator8,
			this.ToolStripMenuItem_Iso8859_1,
			this.toolStripSeparator4,
			this.ToolStripMenuItem_ManualEncoding,
			this.ToolStripTextBox_ManualEncoding});
			this.ToolStripMenuItem_Encoding.Name = "ToolStripMenuItem_Encoding";
			this.ToolStripMenuItem_Encoding.Size = new System.Drawing.Size(216, 22);
			this.ToolStripMenuItem_Encoding.Text = "&Encoding";
			this.ToolStripMenuItem_Encoding.DropDownOpened += new System.EventHandler(this.ToolStripMenuItem_Encoding_DropDownOpened);
			// 
			// ToolStripMenuItem_UsAscii
			// 
			this.ToolStripMenuItem_UsAscii.Name = "ToolStripMenuItem_UsAscii";
			this.ToolStripMenuItem_UsAscii.Size = new System.Drawing.Size(190, 22);
			this.ToolStripMenuItem_UsAscii.Text = "US-&ASCII";
			this.ToolStripMenuItem_UsAscii.Click += new System.EventHandler(this.ToolStripMenuItem_Encoding_Click);
			// 
			// toolStripSeparator6
			// 
			this.toolStripSeparator6.Name = "toolStripSeparator6";
			this.toolStripSeparator6.Size = new System.Drawing.Size(187, 6);
			// 
			// ToolStripMenuItem_Utf8
			// 
			this.ToolStripMenuItem_Utf8.Name = "ToolStripMenuItem_Utf8";
			this.ToolStripMenuItem_Utf8.Size = new System.Drawing.Size(190, 22);
			this.ToolStripMenuItem_Utf8.Text = "UTF-&8";
			this.ToolStripMenuItem_Utf8.Click += new System.EventHandler(this.ToolStripMenuItem_Encoding_Click);
			// 
			// ToolStripMenuItem_Utf7
			// 
			this.ToolStripMenuItem_Utf7.Name = "ToolStripMenuItem_Utf7";
			this.ToolStripMenuItem_Utf7.Size = new System.Drawing.Size(190, 22);
			this.ToolStripMenuItem_Utf7.Text = "UTF-&7";
			this.ToolStripMenuItem_Utf7.Click += new System.EventHandler(this.ToolStripMenuItem_Encoding_Click);
			// 
			// ToolStripMenuItem_Utf16
			// 
			this.ToolStripMenuItem_Utf16.Name = "ToolStripMenuItem_Utf16";
			this.ToolStripMenuItem_Utf16.Size = new System.Drawing.Size(190, 22);
			this.ToolStripMenuItem_Utf16.Text = "UTF-&16 (Little Endian)";
			this.ToolStripMenuItem_Utf16.Click += new System.EventHandler(this.ToolStripMenuItem_Encoding_Click);
			// 
			// ToolStripMenuItem_Utf16Be
			// 
			this.ToolStripMenuItem_Utf16Be.Name = "ToolStripMenuItem_Utf16Be";
			this.ToolStripMenuItem_Utf16Be.Size = new System.Drawing.Size(190, 22);
			this.ToolStripMenuItem_Utf16Be.Text = "UTF-1&6 (Big Endian)";
			this.ToolStripMenuItem_Utf16Be.Click += new System.EventHandler(this.ToolStripMenuItem_Encoding_Click);
			// 
			// ToolStripMenuItem_Utf32
			// 
			this.ToolStripMenuItem_Utf32.Name = "ToolStripMenuItem_Utf32";
			this.ToolStripMenuItem_Utf32.Size = new System.Drawing.Size(190, 22);
			this.ToolStripMenuItem_Utf32.Text = "UTF-&32 (Little Endian)";
			this.ToolStripMenuItem_Utf32.Click += new System.EventHandler(this.ToolStripMenuItem_Encoding_Click);
			// 
			// ToolStripMenuItem_Utf32Be
			// 
			this.ToolStripMenuItem_Utf32Be.Name = "ToolStripMenuItem_Utf32Be";
			this.ToolStripMenuItem_Utf32Be.Size = new System.Drawing.Size(190, 22);
			this.ToolStripMenuItem_Utf32Be.Text = "UTF-3&2 (Big Endian)";
			this.ToolStripMenuItem_Utf32Be.Click += new System.EventHandler(this.ToolStripMenuItem_Encoding_Click);
			// 
			// toolStripSeparator7
			// 
			this.toolStripSeparator7.Name = "toolStripSeparator7";
			this.toolStripSeparator7.Size = new System.Drawing.Size(187, 6);
			// 
			// ToolStripMenuItem_ShiftJis
			// 
			this.ToolStripMenuItem_ShiftJis.Name = "ToolStripMenuItem_ShiftJis";
			this.ToolStripMenuItem_ShiftJis.Size = new System.Drawing.Size(190, 22);
			this.ToolStripMenuItem_ShiftJis.Text = "Shift-&JIS";
			this.ToolStripMenuItem_ShiftJis.Click += new System.EventHandler(this.ToolStripMenuItem_Encoding_Click);
			// 
			// ToolStripMenuItem_EucJp
			// 
			this.ToolStripMenuItem_EucJp.Name = "ToolStripMenuItem_EucJp";
			this.ToolStripMenuItem_EucJp.Size = new System.Drawing.Size(190, 22);
			this.ToolStripMenuItem_EucJp.Text = "&EUC-JP";
			this.ToolStripMenuItem_EucJp.Click += new System.EventHandler(this.ToolStripMenuItem_Encoding_Click);
			// 
			// ToolStripMenuItem_Iso2022Jp
			// 
			this.ToolStripMenuItem_Iso2022Jp.Name = "ToolStripMenuItem_Iso2022Jp";
			this.ToolStripMenuItem_Iso2022Jp.Size = new System.Drawing.Size(190, 22);
			this.ToolStripMenuItem_Iso2022Jp.Text = "&ISO-2022-JP";
			this.ToolStripMenuItem_Iso2022Jp.Click += new System.EventHandler(this.ToolStripMenuItem_Encoding_Click);
			// 
			// toolStripSeparator8
			// 
			this.toolStripSeparator8.Name = "toolStripSeparator8";
			this.toolStripSeparator8.Size = new System.Drawing.Size(187, 6);
			// 
			// ToolStripMenuItem_Iso8859_1
			// 
			this.ToolStripMenuItem_Iso8859_1.Name = "ToolStripMenuItem_Iso8859_1";
			this.ToolStripMenuItem_Iso8859_1.Size = new System.Drawing.Size(190, 22);
			this.ToolStripMenuItem_Iso8859_1.Text = "IS&O-8859-1";
			this.ToolStripMenuItem_Iso8859_1.Click += new System.EventHandler(this.ToolStripMenuItem_Encoding_Click);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new System.Drawing.Size(187, 6);
			// 
			// ToolStripMenuItem_ManualEncoding
			// 
			this.ToolStripMenuItem_ManualEncoding.Name = "ToolStripMenuItem_ManualEncoding";
			this.ToolStripMenuItem_ManualEncoding.Size = new System.Drawing.Size(190, 22);
			this.ToolStripMenuItem_ManualEncoding.Text = "&Manual (requires input)";
			this.ToolStripMenuItem_ManualEncoding.Click += new System.EventHandler(this.ToolStripMenuItem_Encoding_Click);
			// 
			// ToolStripTextBox_ManualEncoding
			// 
			this.ToolStripTextBox_ManualEncoding.BackColor = System.Drawing.SystemColors.Info;
			this.ToolStripTextBox_ManualEncoding.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.ToolStripTextBox_ManualEncoding.Name = "ToolStripTextBox_ManualEncoding";
			this.ToolStripTextBox_ManualEncoding.Size = new System.Drawing.Size(130, 19);
			this.ToolStripTextBox_ManualEncoding.Text = "Input here...";
			this.ToolStripTextBox_ManualEncoding.Click += new System.EventHandler(this.ToolStripTextBox_ManualEncoding_Click);
			// 
			// toolStripSeparator11
			// 
			this.toolStripSeparator11.Name = "toolStripSeparator11";
			this.toolStripSeparator11.Size = new System.Drawing.Size(213, 6);
			// 
			// ToolStripMenuItem_Exit
			// 
			this.ToolStripMenuItem_Exit.Name = "ToolStripMenuItem_Exit";
			this.ToolStripMenuItem_Exit.Size = new System.Drawing.Size(216, 22);
			this.ToolStripMenuItem_Exit.Text = "E&xit";
			this.ToolStripMenuItem_Exit.Click += new System.EventHandler(this.ToolStripMenuItem_Exit_Click);
			// 
			// ToolStripMenuItem_Log
			// 
			this.ToolStripMenuItem_Log.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.ToolStripMenuItem_OpenLog,
			this.ToolStripMenuItem_CloseLog});
			this.ToolStripMenuItem_Log.Name = "ToolStripMenuItem_Log";
			this.ToolStripMenuItem_Log.Size = new System.Drawing.Size(35, 20);
			this.ToolStripMenuItem_Log.Text = "&Log";
			this.ToolStripMenuItem_Log.DropDownOpened += new System.EventHandler(this.ToolStripMenuItem_Log_DropDownOpened);
			// 
			// ToolStripMenuItem_OpenLog
			// 
			this.ToolStripMenuItem_OpenLog.Image = ((System.Drawing.Image)(resources.GetObject("ToolStripMenuItem_OpenLog.Image")));
			this.ToolStripMenuItem_OpenLog.Name = "ToolStripMenuItem_OpenLog";
			this.ToolStripMenuItem_OpenLog.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.L;
			this.ToolStripMenuItem_OpenLog.Size = new System.Drawing.Size(160, 22);
			this.ToolStripMenuItem_OpenLog.Text = "&Open Log...";
			this.ToolStripMenuItem_OpenLog.Click += new System.EventHandler(this.ToolStripMenuItem_OpenLog_Click);
			// 
			// ToolStripMenuItem_CloseLog
			// 
			this.ToolStripMenuItem_CloseLog.Name = "ToolStripMenuItem_CloseLog";
			this.ToolStripMenuItem_CloseLog.Size = new System.Drawing.Size(160, 22);
			this.ToolStripMenuItem_CloseLog.Text = "&Close Log";
			this.ToolStripMenuItem_CloseLog.Click += new System.EventHandler(this.ToolStripMenuItem_CloseLog_Click);
			// 
			// ToolStripMenuItem_Profiles
			// 
			this.ToolStripMenuItem_Profiles.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.ToolStripMenuItem_Import,
			this.ToolStripMenuItem_Export,
			this.toolStripSeparator16,
			this.ToolStripMenuItem_DeleteAllProfiles});
			this.ToolStripMenuItem_Profiles.Name = "ToolStripMenuItem_Profiles";
			this.ToolStripMenuItem_Profiles.Size = new System.Drawing.Size(56, 20);
			this.ToolStripMenuItem_Profiles.Text = "&Profiles";
			// 
			// ToolStripMenuItem_Import
			// 
			this.ToolStripMenuItem_Import.Name = "ToolStripMenuItem_Import";
			this.ToolStripMenuItem_Import.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.I;
			this.ToolStripMenuItem_Import.Size = new System.Drawing.Size(164, 22);
			this.ToolStripMenuItem_Import.Text = "&Import";
			this.ToolStripMenuItem_Import.Click += new System.EventHandler(this.ToolStripMenuItem_Import_Click);
			// 
			// ToolStripMenuItem_Export
			// 
			this.ToolStripMenuItem_Export.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.ToolStripMenuItem_ExportAll,
			this.toolStripSeparator18,
			this.ToolStripMenuItem_ExportTerminal,
			this.ToolStripMenuItem_ExportConnections,
			this.ToolStripMenuItem_ExportAutoSetup,
			this.ToolStripMenuItem_ExportFixedPhrases});
			this.ToolStripMenuItem_Export.Name = "ToolStripMenuItem_Export";
			this.ToolStripMenuItem_Export.Size = new System.Drawing.Size(164, 22);
			this.ToolStripMenuItem_Export.Text = "&Export";
			// 
			// ToolStripMenuItem_ExportAll
			// 
			this.ToolStripMenuItem_ExportAll.Name = "ToolStripMenuItem_ExportAll";
			this.ToolStripMenuItem_ExportAll.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O;
			this.ToolStripMenuItem_ExportAll.Size = new System.Drawing.Size(189, 22);
			this.ToolStripMenuItem_ExportAll.Text = "&All";
			this.ToolStripMenuItem_ExportAll.Click += new System.EventHandler(this.ToolStripMenuItem_ExportAll_Click);
			// 
			// toolStripSeparator18
			// 
			this.toolStripSeparator18.Name = "toolStripSeparator18";
			this.toolStripSeparator18.Size = new System.Drawing.Size(186, 6);
			// 
			// ToolStripMenuItem_ExportTerminal
			// 
			this.ToolStripMenuItem_ExportTerminal.Name = "ToolStripMenuItem_ExportTerminal";
			this.ToolStripMenuItem_ExportTerminal.Size = new System.Drawing.Size(189, 22);
			this.ToolStripMenuItem_ExportTerminal.Text = "&Terminal Settings";
			this.ToolStripMenuItem_ExportTerminal.Click += new System.EventHandler(this.ToolStripMenuItem_ExportTerminal_Click);
			// 
			// ToolStripMenuItem_ExportConnections
			// 
			this.ToolStripMenuItem_ExportConnections.Name = "ToolStripMenuItem_ExportConnections";
			this.ToolStripMenuItem_ExportConnections.Size = new System.Drawing.Size(189, 22);
			this.ToolStripMenuItem_ExportConnections.Text = "&Connection Settings";
			this.ToolStripMenuItem_ExportConnections.Click += new System.EventHandler(this.ToolStripMenuItem_ExportConnections_Click);
			// 
			// ToolStripMenuItem_ExportAutoSetup
			// 
			this.ToolStripMenuItem_ExportAutoSetup.Name = "ToolStripMenuItem_ExportAutoSetup";
			this.ToolStripMenuItem_ExportAutoSetup.Size = new System.Drawing.Size(189, 22);
			this.ToolStripMenuItem_ExportAutoSetup.Text = "Auto-&Setup Settings";
			this.ToolStripMenuItem_ExportAutoSetup.Click += new System.EventHandler(this.ToolStripMenuItem_ExportAutoSetup_Click);
			// 
			// ToolStripMenuItem_ExportFixedPhrases
			// 
			this.ToolStripMenuItem_ExportFixedPhrases.Name = "ToolStripMenuItem_ExportFixedPhrases";
			this.ToolStripMenuItem_ExportFixedPhrases.Size = new System.Drawing.Size(189, 22);
			this.ToolStripMenuItem_ExportFixedPhrases.Text = "&Fixed Phrases Settings";
			this.ToolStripMenuItem_ExportFixedPhrases.Click += new System.EventHandler(this.ToolStripMenuItem_ExportFixedPhrases_Click);
			// 
			// toolStripSeparator16
			// 
			this.toolStripSeparator16.Name = "toolStripSeparator16";
			this.toolStripSeparator16.Size = new System.Drawing.Size(161, 6);
			// 
			// ToolStripMenuItem_DeleteAllProfiles
			// 
			this.ToolStripMenuItem_DeleteAllProfiles.Name = "ToolStripMenuItem_DeleteAllProfiles";
			this.ToolStripMenuItem_DeleteAllProfiles.Size = new System.Drawing.Size(164, 22);
			this.ToolStripMenuItem_DeleteAllProfiles.Text = "&Delete All Profiles";
			this.ToolStripMenuItem_DeleteAllProfiles.Click += new System.EventHandler(this.ToolStripMenuItem_DeleteAllProfiles_Click);
			// 
			// ToolStripMenuItem_Window
			// 
			this.ToolStripMenuItem_Window.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.ToolStripMenuItem_AlignVertical,
			this.ToolStripMenuItem_AlignHorizontal,
			this.toolStripSeparator1,
			this.ToolStripMenuItem_ClearWindows,
			this.toolStripSeparator3,
			this.ToolStripMenuItem_OpenCloseWindows,
			this.toolStripSeparator10,
			this.ToolStripMenuItem_InfoPopup});
			this.ToolStripMenuItem_Window.Name = "ToolStripMenuItem_Window";
			this.ToolStripMenuItem_Window.Size = new System.Drawing.Size(55, 20);
			this.ToolStripMenuItem_Window.Text = "&Window";
			this.ToolStripMenuItem_Window.DropDownOpened += new System.EventHandler(this.ToolStripMenuItem_Window_DropDownOpened);
			// 
			// ToolStripMenuItem_AlignVertical
			// 
			this.ToolStripMenuItem_AlignVertical.Image = ((System.Drawing.Image)(resources.GetObject("ToolStripMenuItem_AlignVertical.Image")));
			this.ToolStripMenuItem_AlignVertical.Name = "ToolStripMenuItem_AlignVertical";
			this.ToolStripMenuItem_AlignVertical.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.U;
			this.ToolStripMenuItem_AlignVertical.Size = new System.Drawing.Size(189, 22);
			this.ToolStripMenuItem_AlignVertical.Text = "Align &Vertical";
			this.ToolStripMenuItem_AlignVertical.Click += new System.EventHandler(this.WindowAlignVertical);
			// 
			// ToolStripMenuItem_AlignHorizontal
			// 
			this.ToolStripMenuItem_AlignHorizontal.Image = ((System.Drawing.Image)(resources.GetObject("ToolStripMenuItem_AlignHorizontal.Image")));
			this.ToolStripMenuItem_AlignHorizontal.Name = "ToolStripMenuItem_AlignHorizontal";
			this.ToolStripMenuItem_AlignHorizontal.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.H;
			this.ToolStripMenuItem_AlignHorizontal.Size = new System.Drawing.Size(189, 22);
			this.ToolStripMenuItem_AlignHorizontal.Text = "Align &Horizontal";
			this.ToolStripMenuItem_AlignHorizontal.Click += new System.EventHandler(this.WindowAlignHorizontal);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(186, 6);
			// 
			// ToolStripMenuItem_ClearWindows
			// 
			this.ToolStripMenuItem_ClearWindows.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.ToolStripMenuItem_ClearActiveWindow,
			this.ToolStripMenuItem_ClearActiveConnection,
			this.ToolStripMenuItem_ClearAllWindows});
			this.ToolStripMenuItem_ClearWindows.Name = "ToolStripMenuItem_ClearWindows";
			this.ToolStripMenuItem_ClearWindows.Size = new System.Drawing.Size(189, 22);
			this.ToolStripMenuItem_ClearWindows.Text = "&Clear Window";
			this.ToolStripMenuItem_ClearWindows.DropDownOpened += new System.EventHandler(this.ToolStripMenuItem_ClearWindows_DropDownOpened);
			// 
			// ToolStripMenuItem_ClearActiveWindow
			// 
			this.ToolStripMenuItem_ClearActiveWindow.Name = "ToolStripMenuItem_ClearActiveWindow";
			this.ToolStripMenuItem_ClearActiveWindow.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Y;
			this.ToolStripMenuItem_ClearActiveWindow.Size = new System.Drawing.Size(268, 22);
			this.ToolStripMenuItem_ClearActiveWindow.Text = "&Selected Window";
			this.ToolStripMenuItem_ClearActiveWindow.Click += new System.EventHandler(this.ToolStripMenuItem_ClearActiveWindow_Click);
			// 
			// ToolStripMenuItem_ClearActiveConnection
			// 
			this.ToolStripMenuItem_ClearActiveConnection.Name = "ToolStripMenuItem_ClearActiveConnection";
			this.ToolStripMenuItem_ClearActiveConnection.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z;
			this.ToolStripMenuItem_ClearActiveConnection.Size = new System.Drawing.Size(268, 22);
			this.ToolStripMenuItem_ClearActiveConnection.Text = "Windows of &Current Connection";
			this.ToolStripMenuItem_ClearActiveConnection.Click += new System.EventHandler(this.ToolStripMenuItem_ClearActiveConnection_Click);
			// 
			// ToolStripMenuItem_ClearAllWindows
			// 
			this.ToolStripMenuItem_ClearAllWindows.Name = "ToolStripMenuItem_ClearAllWindows";
			this.ToolStripMenuItem_ClearAllWindows.Size = new System.Drawing.Size(268, 22);
			this.ToolStripMenuItem_ClearAllWindows.Text = "&All Windows";
			this.ToolStripMenuItem_ClearAllWindows.Click += new System.EventHandler(this.ToolStripMenuItem_ClearAllWindows_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(186, 6);
			// 
			// ToolStripMenuItem_OpenCloseWindows
			// 
			this.ToolStripMenuItem_OpenCloseWindows.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.ToolStripMenuItem_TxWindow,
			this.ToolStripMenuItem_RxAscWindow,
			this.ToolStripMenuItem_RxBinWindow});
			this.ToolStripMenuItem_OpenCloseWindows.Name = "ToolStripMenuItem_OpenCloseWindows";
			this.ToolStripMenuItem_OpenCloseWindows.Size = new System.Drawing.Size(189, 22);
			this.ToolStripMenuItem_OpenCloseWindows.Text = "&Open/Close Window";
			this.ToolStripMenuItem_OpenCloseWindows.DropDownOpened += new System.EventHandler(this.ToolStripMenuItem_OpenCloseWindows_DropDownOpened);
			// 
			// ToolStripMenuItem_TxWindow
			// 
			this.ToolStripMenuItem_TxWindow.Name = "ToolStripMenuItem_TxWindow";
			this.ToolStripMenuItem_TxWindow.Size = new System.Drawing.Size(173, 22);
			this.ToolStripMenuItem_TxWindow.Text = "&TX Window";
			this.ToolStripMenuItem_TxWindow.Click += new System.EventHandler(this.ToolStripMenuItem_TxWindow_Click);
			// 
			// ToolStripMenuItem_RxAscWindow
			// 
			this.ToolStripMenuItem_RxAscWindow.Name = "ToolStripMenuItem_RxAscWindow";
			this.ToolStripMenuItem_RxAscWindow.Size = new System.Drawing.Size(173, 22);
			this.ToolStripMenuItem_RxAscWindow.Text = "RX &ASCII Window";
			this.ToolStripMenuItem_RxAscWindow.Click += new System.EventHandler(this.ToolStripMenuItem_RxAscWindow_Click);
			// 
			// ToolStripMenuItem_RxBinWindow
			// 
			this.ToolStripMenuItem_RxBinWindow.Name = "ToolStripMenuItem_RxBinWindow";
			this.ToolStripMenuItem_RxBinWindow.Size = new System.Drawing.Size(173, 22);
			this.ToolStripMenuItem_RxBinWindow.Text = "RX &BINARY Window";
			this.ToolStripMenuItem_RxBinWindow.Click += new System.EventHandler(this.ToolStripMenuItem_RxBinWindow_Click);
			// 
			// toolStripSeparator10
			// 
			this.toolStripSeparator10.Name = "toolStripSeparator10";
			this.toolStripSeparator10.Size = new System.Drawing.Size(186, 6);
			// 
			// ToolStripMenuItem_InfoPopup
			// 
			this.ToolStripMenuItem_InfoPopup.CheckOnClick = true;
			this.ToolStripMenuItem_InfoPopup.Name = "ToolStripMenuItem_InfoPopup";
			this.ToolStripMenuItem_InfoPopup.Size = new System.Drawing.Size(189, 22);
			this.ToolStripMenuItem_InfoPopup.Text = "Info Popup";
			this.ToolStripMenuItem_InfoPopup.Click += new System.EventHandler(this.ToolStripMenuItem_InfoPopup_Click);
			// 
			// ToolStripMenuItem_Advanced
			// 
			this.ToolStripMenuItem_Advanced.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.ToolStripMenuItem_InputMode,
			this.toolStripSeparator17,
			this.ToolStripMenuItem_AutoSetup});
			this.ToolStripMenuItem_Advanced.Name = "ToolStripMenuItem_Advanced";
			this.ToolStripMenuItem_Advanced.Size = new System.Drawing.Size(67, 20);
			this.ToolStripMenuItem_Advanced.Text = "&Advanced";
			// 
			// ToolStripMenuItem_InputMode
			// 
			this.ToolStripMenuItem_InputMode.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.ToolStripMenuItem_InputMode_Keyboard,
			this.ToolStripMenuItem_InputMode_File,
			this.ToolStripMenuItem_InputMode_Cascade,
			this.ToolStripMenuItem_InputMode_FixedPhrases});
			this.ToolStripMenuItem_InputMode.Name = "ToolStripMenuItem_InputMode";
			this.ToolStripMenuItem_InputMode.Size = new System.Drawing.Size(245, 22);
			this.ToolStripMenuItem_InputMode.Text = "Input &Mode Selection";
			// 
			// ToolStripMenuItem_InputMode_Keyboard
			// 
			this.ToolStripMenuItem_InputMode_Keyboard.Image = global::TunaTerm.Properties.Resources.keyboard;
			this.ToolStripMenuItem_InputMode_Keyboard.Name = "ToolStripMenuItem_InputMode_Keyboard";
			this.ToolStripMenuItem_InputMode_Keyboard.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.K;
			this.ToolStripMenuItem_InputMode_Keyboard.Size = new System.Drawing.Size(203, 22);
			this.ToolStripMenuItem_InputMode_Keyboard.Text = "&Keyboard";
			this.ToolStripMenuItem_InputMode_Keyboard.Click += new System.EventHandler(this.ToolStripMenuItem_InputMode_Keyboard_Click);
			// 
			// ToolStripMenuItem_InputMode_File
			// 
			this.ToolStripMenuItem_InputMode_File.Image = global::TunaTerm.Properties.Resources.file;
			this.ToolStripMenuItem_InputMode_File.Name = "ToolStripMenuItem_InputMode_File";
			this.ToolStripMenuItem_InputMode_File.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F;
			this.ToolStripMenuItem_InputMode_File.Size = new System.Drawing.Size(203, 22);
			this.ToolStripMenuItem_InputMode_File.Text = "&File...";
			this.ToolStripMenuItem_InputMode_File.Click += new System.EventHandler(this.ToolStripMenuItem_InputMode_File_Click);
			// 
			// ToolStripMenuItem_InputMode_Cascade
			// 
			this.ToolStripMenuItem_InputMode_Cascade.Image = global::TunaTerm.Properties.Resources.cascade;
			this.ToolStripMenuItem_InputMode_Cascade.Name = "ToolStripMenuItem_InputMode_Cascade";
			this.ToolStripMenuItem_InputMode_Cascade.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D;
			this.ToolStripMenuItem_InputMode_Cascade.Size = new System.Drawing.Size(203, 22);
			this.ToolStripMenuItem_InputMode_Cascade.Text = "&Other Connection...";
			this.ToolStripMenuItem_InputMode_Cascade.Click += new System.EventHandler(this.ToolStripMenuItem_InputMode_Cascade_Click);
			// 
			// ToolStripMenuItem_InputMode_FixedPhrases
			// 
			this.ToolStripMenuItem_InputMode_FixedPhrases.Image = ((System.Drawing.Image)(resources.GetObject("ToolStripMenuItem_InputMode_FixedPhrases.Image")));
			this.ToolStripMenuItem_InputMode_FixedPhrases.Name = "ToolStripMenuItem_InputMode_FixedPhrases";
			this.ToolStripMenuItem_InputMode_FixedPhrases.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.G;
			this.ToolStripMenuItem_InputMode_FixedPhrases.Size = new System.Drawing.Size(203, 22);
			this.ToolStripMenuItem_InputMode_FixedPhrases.Text = "Fixed &Phrases...";
			this.ToolStripMenuItem_InputMode_FixedPhrases.Click += new System.EventHandler(this.ToolStripButton_FixedPhrases_Click);
			// 
			// toolStripSeparator17
			// 
			this.toolStripSeparator17.Name = "toolStripSeparator17";
			this.toolStripSeparator17.Size = new System.Drawing.Size(242, 6);
			// 
			// ToolStripMenuItem_AutoSetup
			// 
			this.ToolStripMenuItem_AutoSetup.Image = ((System.Drawing.Image)(resources.GetObject("ToolStripMenuItem_AutoSetup.Image")));
			this.ToolStripMenuItem_AutoSetup.Name = "ToolStripMenuItem_AutoSetup";
			this.ToolStripMenuItem_AutoSetup.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N;
			this.ToolStripMenuItem_AutoSetup.Size = new System.Drawing.Size(245, 22);
			this.ToolStripMenuItem_AutoSetup.Text = "&Auto-Setup Configuration...";
			this.ToolStripMenuItem_AutoSetup.Click += new System.EventHandler(this.ToolStripMenuItem_AutoSetup_Click);
			// 
			// ToolStripMenuItem_Language
			// 
			this.ToolStripMenuItem_Language.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.ToolStripMenuItem_Japanese,
			this.ToolStripMenuItem_English});
			this.ToolStripMenuItem_Language.Name = "ToolStripMenuItem_Language";
			this.ToolStripMenuItem_Language.Size = new System.Drawing.Size(65, 20);
			this.ToolStripMenuItem_Language.Text = "Lan&guage";
			// 
			// ToolStripMenuItem_Japanese
			// 
			this.ToolStripMenuItem_Japanese.CheckOnClick = true;
			this.ToolStripMenuItem_Japanese.Name = "ToolStripMenuItem_Japanese";
			this.ToolStripMenuItem_Japanese.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.J;
			this.ToolStripMenuItem_Japanese.Size = new System.Drawing.Size(156, 22);
			this.ToolStripMenuItem_Japanese.Text = "&Japanese";
			this.ToolStripMenuItem_Japanese.Click += new System.EventHandler(this.ToolStripMenuItem_Japanese_Click);
			// 
			// ToolStripMenuItem_English
			// 
			this.ToolStripMenuItem_English.CheckOnClick = true;
			this.ToolStripMenuItem_English.Name = "ToolStripMenuItem_English";
			this.ToolStripMenuItem_English.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.E;
			this.ToolStripMenuItem_English.Size = new System.Drawing.Size(156, 22);
			this.ToolStripMenuItem_English.Text = "&English";
			this.ToolStripMenuItem_English.Click += new System.EventHandler(this.ToolStripMenuItem_English_Click);
			// 
			// ToolStripMenuItem_Help
			// 
			this.ToolStripMenuItem_Help.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.ToolStripMenuItem_LaunchHelp,
			this.toolStripSeparator20,
			this.ToolStripMenuItem_VersionInfo,
			this.ToolStripMenuItem_Registration});
			this.ToolStripMenuItem_Help.Name = "ToolStripMenuItem_Help";
			this.ToolStripMenuItem_Help.Size = new System.Drawing.Size(40, 20);
			this.ToolStripMenuItem_Help.Text = "&Help";
			// 
			// ToolStripMenuItem_LaunchHelp
			// 
			this.ToolStripMenuItem_LaunchHelp.Name = "ToolStripMenuItem_LaunchHelp";
			this.ToolStripMenuItem_LaunchHelp.ShortcutKeys = System.Windows.Forms.Keys.F1;
			this.ToolStripMenuItem_LaunchHelp.Size = new System.Drawing.Size(212, 22);
			this.ToolStripMenuItem_LaunchHelp.Text = "Help...";
			this.ToolStripMenuItem_LaunchHelp.Click += new System.EventHandler(this.ToolStripMenuItem_LaunchHelp_Click);
			// 
			// toolStripSeparator20
			// 
			this.toolStripSeparator20.Name = "toolStripSeparator20";
			this.toolStripSeparator20.Size = new System.Drawing.Size(209, 6);
			// 
			// ToolStripMenuItem_VersionInfo
			// 
			this.ToolStripMenuItem_VersionInfo.Name = "ToolStripMenuItem_VersionInfo";
			this.ToolStripMenuItem_VersionInfo.Size = new System.Drawing.Size(212, 22);
			this.ToolStripMenuItem_VersionInfo.Text = "&Version Info...";
			this.ToolStripMenuItem_VersionInfo.Click += new System.EventHandler(this.ToolStripMenuItem_VersionInfo_Click);
			// 
			// ToolStripMenuItem_Registration
			// 
			this.ToolStripMenuItem_Registration.Name = "ToolStripMenuItem_Registration";
			this.ToolStripMenuItem_Registration.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.R;
			this.ToolStripMenuItem_Registration.Size = new System.Drawing.Size(212, 22);
			this.ToolStripMenuItem_Registration.Text = "&Register TunaTerm...";
			this.ToolStripMenuItem_Registration.Click += new System.EventHandler(this.ToolStripMenuItem_Registration_Click);
			// 
			// ToolStripMenuItem_EzTransShortcut
			// 
			this.ToolStripMenuItem_EzTransShortcut.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.ToolStripMenuItem_Ctrl0,
			this.ToolStripMenuItem_Ctrl1,
			this.ToolStripMenuItem_Ctrl2,
			this.ToolStripMenuItem_Ctrl3,
			this.ToolStripMenuItem_Ctrl4,
			this.ToolStripMenuItem_Ctrl5,
			this.ToolStripMenuItem_Ctrl6,
			this.ToolStripMenuItem_Ctrl7,
			this.ToolStripMenuItem_Ctrl8,
			this.ToolStripMenuItem_Ctrl9});
			this.ToolStripMenuItem_EzTransShortcut.Name = "ToolStripMenuItem_EzTransShortcut";
			this.ToolStripMenuItem_EzTransShortcut.Size = new System.Drawing.Size(153, 20);
			this.ToolStripMenuItem_EzTransShortcut.Text = "EasyTransmissionShortcut";
			this.ToolStripMenuItem_EzTransShortcut.Visible = false;
			// 
			// ToolStripMenuItem_Ctrl0
			// 
			this.ToolStripMenuItem_Ctrl0.Name = "ToolStripMenuItem_Ctrl0";
			this.ToolStripMenuItem_Ctrl0.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.ShiftKey | System.Windows.Forms.Keys.Space)
			| System.Windows.Forms.Keys.Control)));
			this.ToolStripMenuItem_Ctrl0.Size = new System.Drawing.Size(112, 22);
			this.ToolStripMenuItem_Ctrl0.Text = "0";
			this.ToolStripMenuItem_Ctrl0.Click += new System.EventHandler(this.EasyTransmission_ShortcutExecuted);
			// 
			// ToolStripMenuItem_Ctrl1
			// 
			this.ToolStripMenuItem_Ctrl1.Name = "ToolStripMenuItem_Ctrl1";
			this.ToolStripMenuItem_Ctrl1.ShortcutKeys = ((System.Windows.Forms.Keys)((((System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.ShiftKey)
			| System.Windows.Forms.Keys.Space)
			| System.Windows.Forms.Keys.Control)));
			this.ToolStripMenuItem_Ctrl1.Size = new System.Drawing.Size(112, 22);
			this.ToolStripMenuItem_Ctrl1.Text = "1";
			this.ToolStripMenuItem_Ctrl1.Click += new System.EventHandler(this.EasyTransmission_ShortcutExecuted);
			// 
			// ToolStripMenuItem_Ctrl2
			// 
			this.ToolStripMenuItem_Ctrl2.Name = "ToolStripMenuItem_Ctrl2";
			this.ToolStripMenuItem_Ctrl2.ShortcutKeys = ((System.Windows.Forms.Keys)((((System.Windows.Forms.Keys.RButton | System.Windows.Forms.Keys.ShiftKey)
			| System.Windows.Forms.Keys.Space)
			| System.Windows.Forms.Keys.Control)));
			this.ToolStripMenuItem_Ctrl2.Size = new System.Drawing.Size(112, 22);
			this.ToolStripMenuItem_Ctrl2.Text = "2";
			this.ToolStripMenuItem_Ctrl2.Click += new System.EventHandler(this.EasyTransmission_ShortcutExecuted);
			// 
			// ToolStripMenuItem_Ctrl3
			// 
			this.ToolStripMenuItem_Ctrl3.Name = "ToolStripMenuItem_Ctrl3";
			this.ToolStripMenuItem_Ctrl3.ShortcutKeys = ((System.Windows.Forms.Keys)(((((System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.RButton)
			| System.Windows.Forms.Keys.ShiftKey)
			| System.Windows.Forms.Keys.Space)
			| System.Windows.Forms.Keys.Control)));
			this.ToolStripMenuItem_Ctrl3.Size = new System.Drawing.Size(112, 22);
			this.ToolStripMenuItem_Ctrl3.Text = "3";
			this.ToolStripMenuItem_Ctrl3.Click += new System.EventHandler(this.EasyTransmission_ShortcutExecuted);
			// 
			// ToolStripMenuItem_Ctrl4
			// 
			this.ToolStripMenuItem_Ctrl4.Name = "ToolStripMenuItem_Ctrl4";
			this.ToolStripMenuItem_Ctrl4.ShortcutKeys = ((System.Windows.Forms.Keys)((((System.Windows.Forms.Keys.MButton | System.Windows.Forms.Keys.ShiftKey)
			| System.Windows.Forms.Keys.Space)
			| System.Windows.Forms.Keys.Control)));
			this.ToolStripMenuItem_Ctrl4.Size = new System.Drawing.Size(112, 22);
			this.ToolStripMenuItem_Ctrl4.Text = "4";
			this.ToolStripMenuItem_Ctrl4.Click += new System.EventHandler(this.EasyTransmission_ShortcutExecuted);
			// 
			// ToolStripMenuItem_Ctrl5
			// 
			this.ToolStripMenuItem_Ctrl5.Name = "ToolStripMenuItem_Ctrl5";
			this.ToolStripMenuItem_Ctrl5.ShortcutKeys = ((System.Windows.Forms.Keys)(((((System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.MButton)
			| System.Windows.Forms.Keys.ShiftKey)
			| System.Windows.Forms.Keys.Space)
			| System.Windows.Forms.Keys.Control)));
			this.ToolStripMenuItem_Ctrl5.Size = new System.Drawing.Size(112, 22);
			this.ToolStripMenuItem_Ctrl5.Text = "5";
			this.ToolStripMenuItem_Ctrl5.Click += new System.EventHandler(this.EasyTransmission_ShortcutExecuted);
			// 
			// ToolStripMenuItem_Ctrl6
			// 
			this.ToolStripMenuItem_Ctrl6.Name = "ToolStripMenuItem_Ctrl6";
			this.ToolStripMenuItem_Ctrl6.ShortcutKeys = ((System.Windows.Forms.Keys)(((((System.Windows.Forms.Keys.RButton | System.Windows.Forms.Keys.MButton)
			| System.Windows.Forms.Keys.ShiftKey)
			| System.Windows.Forms.Keys.Space)
			| System.Windows.Forms.Keys.Control)));
			this.ToolStripMenuItem_Ctrl6.Size = new System.Drawing.Size(112, 22);
			this.ToolStripMenuItem_Ctrl6.Text = "6";
			this.ToolStripMenuItem_Ctrl6.Click += new System.EventHandler(this.EasyTransmission_ShortcutExecuted);
			// 
			// ToolStripMenuItem_Ctrl7
			// 
			this.ToolStripMenuItem_Ctrl7.Name = "ToolStripMenuItem_Ctrl7";
			this.ToolStripMenuItem_Ctrl7.ShortcutKeys = ((System.Windows.Forms.Keys)((((((System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.RButton)
			| System.Windows.Forms.Keys.MButton)
			| System.Windows.Forms.Keys.ShiftKey)
			| System.Windows.Forms.Keys.Space)
			| System.Windows.Forms.Keys.Control)));
			this.ToolStripMenuItem_Ctrl7.Size = new System.Drawing.Size(112, 22);
			this.ToolStripMenuItem_Ctrl7.Text = "7";
			this.ToolStripMenuItem_Ctrl7.Click += new System.EventHandler(this.EasyTransmission_ShortcutExecuted);
			// 
			// ToolStripMenuItem_Ctrl8
			// 
			this.ToolStripMenuItem_Ctrl8.Name = "ToolStripMenuItem_Ctrl8";
			this.ToolStripMenuItem_Ctrl8.ShortcutKeys = ((System.Windows.Forms.Keys)((((System.Windows.Forms.Keys.Back | System.Windows.Forms.Keys.ShiftKey)
			| System.Windows.Forms.Keys.Space)
			| System.Windows.Forms.Keys.Control)));
			this.ToolStripMenuItem_Ctrl8.Size = new System.Drawing.Size(112, 22);
			this.ToolStripMenuItem_Ctrl8.Text = "8";
			this.ToolStripMenuItem_Ctrl8.Click += new System.EventHandler(this.EasyTransmission_ShortcutExecuted);
			// 
			// ToolStripMenuItem_Ctrl9
			// 
			this.ToolStripMenuItem_Ctrl9.Name = "ToolStripMenuItem_Ctrl9";
			this.ToolStripMenuItem_Ctrl9.ShortcutKeys = ((System.Windows.Forms.Keys)(((((System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.Back)
			| System.Windows.Forms.Keys.ShiftKey)
			| System.Windows.Forms.Keys.Space)
			| System.Windows.Forms.Keys.Control)));
			this.ToolStripMenuItem_Ctrl9.Size = new System.Drawing.Size(112, 22);
			this.ToolStripMenuItem_Ctrl9.Text = "9";
			this.ToolStripMenuItem_Ctrl9.Click += new System.EventHandler(this.EasyTransmission_ShortcutExecuted);
				
            //ToolStrip_Server
			this.ToolStrip_Server = new System.Windows.Forms.ToolStrip();
			this.ToolStripButton_ChatMode = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.ToolStrip_Server.SuspendLayout();
			// 
			// ToolStrip_Server
			// 
			this.ToolStrip_Server.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.ToolStrip_Server.Enabled = false;
			this.ToolStrip_Server.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.ToolStrip_Server.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.ToolStripButton_ChatMode,
			this.toolStripSeparator5});
			this.ToolStrip_Server.Location = new System.Drawing.Point(0, 483);
			this.ToolStrip_Server.Name = "ToolStrip_Server";
			this.ToolStrip_Server.Size = new System.Drawing.Size(661, 25);
			this.ToolStrip_Server.TabIndex = 8;
			this.ToolStrip_Server.Text = "Client List";
			// 
			// ToolStripButton_ChatMode
			// 
			this.ToolStripButton_ChatMode.CheckOnClick = true;
			this.ToolStripButton_ChatMode.Image = ((System.Drawing.Image)(resources.GetObject("ToolStripButton_ChatMode.Image")));
			this.ToolStripButton_ChatMode.Name = "ToolStripButton_ChatMode";
			this.ToolStripButton_ChatMode.Size = new System.Drawing.Size(49, 22);
			this.ToolStripButton_ChatMode.Text = "Chat";
			this.ToolStripButton_ChatMode.ToolTipText = "Chat Mode";
			this.ToolStripButton_ChatMode.CheckedChanged += new System.EventHandler(this.ToolStripButton_ChatMode_CheckedChanged);
			// 
			// toolStripSeparator5
			// 
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
				
            //ToolStrip_Icon
			this.ToolStrip_Icon = new System.Windows.Forms.ToolStrip();
			this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
			this.ToolStripButton_Connect = new System.Windows.Forms.ToolStripButton();
			this.ToolStripButton_ConnectionProfile = new System.Windows.Forms.ToolStripButton();
			this.ToolStripButton_Disconnect = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
			this.ToolStripButton_TerminalSetting = new System.Windows.Forms.ToolStripButton();
			this.ToolStripButton_Log = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
			this.ToolStripButton_AlignVertical = new System.Windows.Forms.ToolStripButton();
			this.ToolStripButton_AlignHorizontal = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
			this.ToolStripButton_InputMode_Keyboard = new System.Windows.Forms.ToolStripButton();
			this.ToolStripButton_InputMode_File = new System.Windows.Forms.ToolStripButton();
			this.ToolStripButton_InputMode_Cascade = new System.Windows.Forms.ToolStripButton();
			this.ToolStripButton_FixedPhrases = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
			this.ToolStripButton_AutoSetup = new System.Windows.Forms.ToolStripButton();
			this.ToolStrip_Icon.SuspendLayout();
			// 
			// ToolStrip_Icon
			// 
			this.ToolStrip_Icon.Dock = System.Windows.Forms.DockStyle.Left;
			this.ToolStrip_Icon.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.ToolStrip_Icon.ImageScalingSize = new System.Drawing.Size(26, 24);
			this.ToolStrip_Icon.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripSeparator9,
			this.ToolStripButton_Connect,
			this.ToolStripButton_ConnectionProfile,
			this.ToolStripButton_Disconnect,
			this.toolStripSeparator12,
			this.ToolStripButton_TerminalSetting,
			this.ToolStripButton_Log,
			this.toolStripSeparator14,
			this.ToolStripButton_AlignVertical,
			this.ToolStripButton_AlignHorizontal,
			this.toolStripSeparator13,
			this.ToolStripButton_InputMode_Keyboard,
			this.ToolStripButton_InputMode_File,
			this.ToolStripButton_InputMode_Cascade,
			this.ToolStripButton_FixedPhrases,
			this.toolStripSeparator15,
			this.ToolStripButton_AutoSetup});
			this.ToolStrip_Icon.Location = new System.Drawing.Point(0, 24);
			this.ToolStrip_Icon.Name = "ToolStrip_Icon";
			this.ToolStrip_Icon.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
			this.ToolStrip_Icon.Size = new System.Drawing.Size(31, 459);
			this.ToolStrip_Icon.TabIndex = 6;
			this.ToolStrip_Icon.Text = "ToolBar";
			// 
			// toolStripSeparator9
			// 
			this.toolStripSeparator9.Name = "toolStripSeparator9";
			this.toolStripSeparator9.Size = new System.Drawing.Size(28, 6);
			// 
			// ToolStripButton_Connect
			// 
			this.ToolStripButton_Connect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.ToolStripButton_Connect.Image = global::TunaTerm.Properties.Resources.connect;
			this.ToolStripButton_Connect.Name = "ToolStripButton_Connect";
			this.ToolStripButton_Connect.Size = new System.Drawing.Size(28, 28);
			this.ToolStripButton_Connect.Text = "Connect";
			this.ToolStripButton_Connect.Click += new System.EventHandler(this.NewConnection_Click);
			// 
			// ToolStripButton_ConnectionProfile
			// 
			this.ToolStripButton_ConnectionProfile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.ToolStripButton_ConnectionProfile.Image = ((System.Drawing.Image)(resources.GetObject("ToolStripButton_ConnectionProfile.Image")));
			this.ToolStripButton_ConnectionProfile.Name = "ToolStripButton_ConnectionProfile";
			this.ToolStripButton_ConnectionProfile.Size = new System.Drawing.Size(28, 28);
			this.ToolStripButton_ConnectionProfile.Text = "Connection Profiles";
			this.ToolStripButton_ConnectionProfile.Click += new System.EventHandler(this.ToolStripMenuItem_ConnectionProfile_Click);
			// 
			// ToolStripButton_Disconnect
			// 
			this.ToolStripButton_Disconnect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.ToolStripButton_Disconnect.Image = ((System.Drawing.Image)(resources.GetObject("ToolStripButton_Disconnect.Image")));
			this.ToolStripButton_Disconnect.Name = "ToolStripButton_Disconnect";
			this.ToolStripButton_Disconnect.Size = new System.Drawing.Size(28, 28);
			this.ToolStripButton_Disconnect.Text = "Disconnect";
			this.ToolStripButton_Disconnect.Click += new System.EventHandler(this.Disconnect_Click);
			// 
			// toolStripSeparator12
			// 
			this.toolStripSeparator12.Name = "toolStripSeparator12";
			this.toolStripSeparator12.Size = new System.Drawing.Size(28, 6);
			// 
			// ToolStripButton_TerminalSetting
			// 
			this.ToolStripButton_TerminalSetting.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.ToolStripButton_TerminalSetting.Image = global::TunaTerm.Properties.Resources.terminal;
			this.ToolStripButton_TerminalSetting.Name = "ToolStripButton_TerminalSetting";
			this.ToolStripButton_TerminalSetting.Size = new System.Drawing.Size(28, 28);
			this.ToolStripButton_TerminalSetting.Text = "Terminal Setting";
			this.ToolStripButton_TerminalSetting.Click += new System.EventHandler(this.ToolStripButton_TerminalSetting_Click);
			// 
			// ToolStripButton_Log
			// 
			this.ToolStripButton_Log.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.ToolStripButton_Log.Image = ((System.Drawing.Image)(resources.GetObject("ToolStripButton_Log.Image")));
			this.ToolStripButton_Log.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.ToolStripButton_Log.Name = "ToolStripButton_Log";
			this.ToolStripButton_Log.Size = new System.Drawing.Size(28, 28);
			this.ToolStripButton_Log.Text = "Log Setting";
			this.ToolStripButton_Log.Click += new System.EventHandler(this.ToolStripButton_Log_Click);
			// 
			// toolStripSeparator14
			// 
			this.toolStripSeparator14.Name = "toolStripSeparator14";
			this.toolStripSeparator14.Size = new System.Drawing.Size(28, 6);
			// 
			// ToolStripButton_AlignVertical
			// 
			this.ToolStripButton_AlignVertical.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.ToolStripButton_AlignVertical.Image = ((System.Drawing.Image)(resources.GetObject("ToolStripButton_AlignVertical.Image")));
			this.ToolStripButton_AlignVertical.Name = "ToolStripButton_AlignVertical";
			this.ToolStripButton_AlignVertical.Size = new System.Drawing.Size(28, 28);
			this.ToolStripButton_AlignVertical.Text = "Tile Vertically";
			this.ToolStripButton_AlignVertical.Click += new System.EventHandler(this.WindowAlignVertical);
			// 
			// ToolStripButton_AlignHorizontal
			// 
			this.ToolStripButton_AlignHorizontal.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.ToolStripButton_AlignHorizontal.Image = ((System.Drawing.Image)(resources.GetObject("ToolStripButton_AlignHorizontal.Image")));
			this.ToolStripButton_AlignHorizontal.Name = "ToolStripButton_AlignHorizontal";
			this.ToolStripButton_AlignHorizontal.Size = new System.Drawing.Size(28, 28);
			this.ToolStripButton_AlignHorizontal.Text = "Tile Horizontally";
			this.ToolStripButton_AlignHorizontal.Click += new System.EventHandler(this.WindowAlignHorizontal);
			// 
			// toolStripSeparator13
			// 
			this.toolStripSeparator13.Name = "toolStripSeparator13";
			this.toolStripSeparator13.Size = new System.Drawing.Size(28, 6);
			// 
			// ToolStripButton_InputMode_Keyboard
			// 
			this.ToolStripButton_InputMode_Keyboard.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.ToolStripButton_InputMode_Keyboard.Image = global::TunaTerm.Properties.Resources.keyboard;
			this.ToolStripButton_InputMode_Keyboard.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.ToolStripButton_InputMode_Keyboard.Name = "ToolStripButton_InputMode_Keyboard";
			this.ToolStripButton_InputMode_Keyboard.Size = new System.Drawing.Size(28, 28);
			this.ToolStripButton_InputMode_Keyboard.Text = "Keyboard";
			this.ToolStripButton_InputMode_Keyboard.ToolTipText = "<Input Source>\r\nKeyboard";
			this.ToolStripButton_InputMode_Keyboard.Click += new System.EventHandler(this.ToolStripMenuItem_InputMode_Keyboard_Click);
			// 
			// ToolStripButton_InputMode_File
			// 
			this.ToolStripButton_InputMode_File.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.ToolStripButton_InputMode_File.Image = global::TunaTerm.Properties.Resources.file;
			this.ToolStripButton_InputMode_File.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.ToolStripButton_InputMode_File.Name = "ToolStripButton_InputMode_File";
			this.ToolStripButton_InputMode_File.Size = new System.Drawing.Size(28, 28);
			this.ToolStripButton_InputMode_File.Text = "File";
			this.ToolStripButton_InputMode_File.ToolTipText = "<Input Source>\r\nFile";
			this.ToolStripButton_InputMode_File.Click += new System.EventHandler(this.ToolStripMenuItem_InputMode_File_Click);
			// 
			// ToolStripButton_InputMode_Cascade
			// 
			this.ToolStripButton_InputMode_Cascade.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.ToolStripButton_InputMode_Cascade.Image = ((System.Drawing.Image)(resources.GetObject("ToolStripButton_InputMode_Cascade.Image")));
			this.ToolStripButton_InputMode_Cascade.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.ToolStripButton_InputMode_Cascade.Name = "ToolStripButton_InputMode_Cascade";
			this.ToolStripButton_InputMode_Cascade.Size = new System.Drawing.Size(28, 28);
			this.ToolStripButton_InputMode_Cascade.Text = "Casacde";
			this.ToolStripButton_InputMode_Cascade.ToolTipText = "<Input Source>\r\nOther connection (Cascade connection)";
			this.ToolStripButton_InputMode_Cascade.Click += new System.EventHandler(this.ToolStripMenuItem_InputMode_Cascade_Click);
			// 
			// ToolStripButton_FixedPhrases
			// 
			this.ToolStripButton_FixedPhrases.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.ToolStripButton_FixedPhrases.Image = ((System.Drawing.Image)(resources.GetObject("ToolStripButton_FixedPhrases.Image")));
			this.ToolStripButton_FixedPhrases.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.ToolStripButton_FixedPhrases.Name = "ToolStripButton_FixedPhrases";
			this.ToolStripButton_FixedPhrases.Size = new System.Drawing.Size(28, 28);
			this.ToolStripButton_FixedPhrases.Text = "Fixed Phrases Settings";
			this.ToolStripButton_FixedPhrases.ToolTipText = "<Input Source>\r\nFixed Phrases";
			this.ToolStripButton_FixedPhrases.Click += new System.EventHandler(this.ToolStripButton_FixedPhrases_Click);
			// 
			// toolStripSeparator15
			// 
			this.toolStripSeparator15.Name = "toolStripSeparator15";
			this.toolStripSeparator15.Size = new System.Drawing.Size(28, 6);
			// 
			// ToolStripButton_AutoSetup
			// 
			this.ToolStripButton_AutoSetup.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.ToolStripButton_AutoSetup.Image = ((System.Drawing.Image)(resources.GetObject("ToolStripButton_AutoSetup.Image")));
			this.ToolStripButton_AutoSetup.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.ToolStripButton_AutoSetup.Name = "ToolStripButton_AutoSetup";
			this.ToolStripButton_AutoSetup.Size = new System.Drawing.Size(28, 28);
			this.ToolStripButton_AutoSetup.Text = "Auto Setup Configuration";
			this.ToolStripButton_AutoSetup.ToolTipText = "Auto Setup Configuration";
			this.ToolStripButton_AutoSetup.Click += new System.EventHandler(this.ToolStripMenuItem_AutoSetup_Click);
				
            //ContentPanel
			this.ContentPanel = new System.Windows.Forms.ToolStripContentPanel();
			//
			// ContentPanel
			//
			this.ContentPanel.AutoScroll = true;
			this.ContentPanel.BackColor = System.Drawing.Color.Gray;
			this.ContentPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ContentPanel.BackgroundImage")));
			this.ContentPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.ContentPanel.Size = new System.Drawing.Size(150, 530);
			
			//OpenFileDialog_ImportSettings
			this.OpenFileDialog_ImportSettings = new System.Windows.Forms.OpenFileDialog();
			// 
			// OpenFileDialog_ImportSettings
			// 
			this.OpenFileDialog_ImportSettings.Multiselect = true;
			//
			// MainForm
			//
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.ClientSize = new System.Drawing.Size(661, 530);
			this.Controls.Add(this.ToolStrip_Icon);
			this.Controls.Add(this.ToolStrip_Server);
			this.Controls.Add(this.MenuStrip_Main);
			this.Controls.Add(this.StatusStrip_Main);
			
			this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.IsMdiContainer = true;
			this.MainMenuStrip = this.MenuStrip_Main;
			this.Name = "MainForm";
			this.Text = "Welcome to TunaTerm!";
			this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
			this.Resize += new System.EventHandler(this.MainForm_Resize);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
			this.Load += new System.EventHandler(this.MainForm_Load);
			this.ContextMenuStrip_ShowToolBar.ResumeLayout(false);
			this.StatusStrip_Main.ResumeLayout(false);
			this.StatusStrip_Main.PerformLayout();
			this.ToolStrip_Server.ResumeLayout(false);
			this.ToolStrip_Server.PerformLayout();
			this.MenuStrip_Main.ResumeLayout(false);
			this.MenuStrip_Main.PerformLayout();
			this.ToolStrip_Icon.ResumeLayout(false);
			this.ToolStrip_Icon.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
        }
    }
}
