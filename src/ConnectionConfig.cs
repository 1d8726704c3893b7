/*
 * Shows a modal dialog that gathers one connection's settings: serial, TCP client, TCP server or
 * UDP, plus which windows to show, startup logging and a terminal profile. The parameterless
 * constructor sets up a new connection, and the (profile, index) constructor edits one entry of a
 * connection profile. Load fills the controls from the Global.Last* values and then, in profile
 * mode, overwrites them from the profile entry. Button_Connect_Click calls the Setup method for
 * the selected tab, stores the results in fields behind read-only properties, writes them back to
 * Global.Last*, and closes. The caller reads Configured and the properties after the dialog
 * closes, so Load must run before any Connect click.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;

namespace TunaTerm
{
    public class ConnectionConfig : System.Windows.Forms.Form
    {
        #region メンバ変数
        /// <summary>
        /// Designer-created controls. InitializeComponent builds and places them, and Load replaces
        /// most of their texts with strings chosen by Global.SelectText.
        /// </summary>
        private System.Windows.Forms.TabControl TabControl_Connection;
        private System.Windows.Forms.TabPage TabPage_Serial;
        private System.Windows.Forms.TabPage TabPage_TcpClient;
        private System.Windows.Forms.TabPage TabPage_TcpServer;
        private System.Windows.Forms.TabPage TabPage_Udp;
		private System.Windows.Forms.GroupBox GroupBox_WindowDispSet;
		private System.Windows.Forms.ComboBox ComboBox_Serial_FlowControl;
		private System.Windows.Forms.Label Label_Serial_FlowControl;
		private System.Windows.Forms.ComboBox ComboBox_Serial_Parity;
		private System.Windows.Forms.Label Label_Serial_Parity;
		private System.Windows.Forms.ComboBox ComboBox_Serial_StopBit;
		private System.Windows.Forms.Label Label_Serial_StopBit;
		private System.Windows.Forms.ComboBox ComboBox_Serial_DataLength;
		private System.Windows.Forms.Label Label_Serial_DataLength;
		private System.Windows.Forms.ComboBox ComboBox_Serial_Speed;
		private System.Windows.Forms.Label Label_Serial_Bps;
		private System.Windows.Forms.ComboBox ComboBox_Serial_ComPort;
		private System.Windows.Forms.Label Label_Serial_BaudRate;
		private System.Windows.Forms.Label Label_Serial_ComPort;
		private System.Windows.Forms.Label Label_TcpClient_RemotePort;
		private System.Windows.Forms.Label Label_TcpClient_Address;
        private System.Windows.Forms.NumericUpDown NumericUpDown_TcpClient_LocalPort;
		private System.Windows.Forms.Label Label_TcpClient_LocalPort;
        private System.Windows.Forms.NumericUpDown NumericUpDown_TcpClient_RemotePort;
        private System.Windows.Forms.NumericUpDown NumericUpDown_TcpServer_LocalPort;
		private System.Windows.Forms.Label Label_TcpServer_LocalPort;
		private System.Windows.Forms.NumericUpDown NumericUpDown_Udp_LocalPort;
		private System.Windows.Forms.Label Label_Udp_LocalPort;
		private System.Windows.Forms.NumericUpDown NumericUpDown_Udp_RemotePort;
		private System.Windows.Forms.Label Label_Udp_RemotePort;
        private System.Windows.Forms.Label Label_Udp_Address;
		private System.Windows.Forms.CheckBox CheckBox_TcpServer_DivideLog;
		private System.Windows.Forms.CheckBox CheckBox_TcpServer_AddHeader;
		private System.Windows.Forms.NumericUpDown NumericUpDown_TcpServer_LimitClientNum;
		private System.Windows.Forms.Label Label_TcpServer_LimitClientNum;
		private System.Windows.Forms.Label Label_DispWindow;
		private System.Windows.Forms.RadioButton RadioButton_DispHorizontal;
		private System.Windows.Forms.RadioButton RadioButton_DispVertical;
		private System.Windows.Forms.CheckBox CheckBox_DispRxBin;
		private System.Windows.Forms.CheckBox CheckBox_DispRxAsc;
		private System.Windows.Forms.CheckBox CheckBox_DispTx;
		private System.Windows.Forms.Label Label_AlignDirection;
		private System.Windows.Forms.GroupBox GroupBox_StartupLog;
		private System.Windows.Forms.Label Label_LogFileExample;
		private System.Windows.Forms.TextBox TextBox_LogFileName;
		private System.Windows.Forms.Label Label_LogFileName;
		private System.Windows.Forms.Label Label_CurrentLogFolder;
        private System.Windows.Forms.Label Label_CurrentLogFolderTitle;
		private System.Windows.Forms.CheckBox CheckBox_StartupLogRxBin;
		private System.Windows.Forms.CheckBox CheckBox_StartupLogRxAsc;
		private System.Windows.Forms.CheckBox CheckBox_StartupLogTx;
		private System.Windows.Forms.CheckBox CheckBox_StartupLog;
		private System.Windows.Forms.Button Button_Connect;
		private System.Windows.Forms.Button Button_Cancel;
        private System.Windows.Forms.Button Button_ChangeLogFolder;
        private System.Windows.Forms.CheckBox CheckBox_Udp_Broadcast;
        private System.Windows.Forms.GroupBox GroupBox_TerminalProfile;
        private System.Windows.Forms.Button Button_TerminalSetting;
        private System.Windows.Forms.ComboBox ComboBox_TerminalProfile;
        private System.Windows.Forms.Label Label_TagState;
        /// <summary>
        /// InitializeComponent never assigns this container, so it stays null unless other code
        /// sets it. The null check in Dispose covers that case.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.ComboBox ComboBox_TcpClient_Address;
		private System.Windows.Forms.ComboBox ComboBox_Udp_Address;
        private RadioButton RadioButton_TcpClient_IPv6;
        private RadioButton RadioButton_TcpClient_IPv4;
        private RadioButton RadioButton_TcpServer_IPv6;
        private RadioButton RadioButton_TcpServer_IPv4;
        private RadioButton RadioButton_Udp_IPv6;
        private RadioButton RadioButton_Udp_IPv4;
        #endregion

        #region プロパティ
        // プロファイル設定から呼ばれたかどうか
        private bool m_FromProfileConfig;

        // プロファイル
        private ConnectionProfile m_Profile;

        // プロファイルからの設定に於ける、該当クライアントのインデックス
        private int m_ProfileIndex;

        // このダイアログからの設定の成功/失敗
        // クリックされた段階で、設定が正当かどうかは分からない
        private bool m_Configured;
        /// <summary>
        /// Set only by Button_Connect_Click, to whether the selected tab's Setup method returned a
        /// non-null object. It keeps its default false after Cancel or when the window-count check
        /// stops the click.
        /// </summary>
        public bool Configured
        {
            get
            {
                return m_Configured;
            }
        }

        // シリアルの設定
        private SerialParameters m_SerialParams;
        /// <summary>
        /// Only the parameter object for the tab selected at Connect time is assigned. On a fresh
        /// dialog the other three stay null, so callers should pick the property that matches the
        /// connection type.
        /// </summary>
        public SerialParameters SerialParams
        {
            get
            {
                return m_SerialParams;
            }
        }

        // TCPクライアントの設定
        private TcpClientParameters m_TcpClientParams;
        public TcpClientParameters TcpClientParams
        {
            get
            {
                return m_TcpClientParams;
            }
        }

        // TCPサーバの設定
        private TcpServerParameters m_TcpServerParams;
        public TcpServerParameters TcpServerParams
        {
            get
            {
                return m_TcpServerParams;
            }
        }

        // UDPの設定
        private UdpParameters m_UdpParams;
        public UdpParameters UdpParams
        {
            get
            {
                return m_UdpParams;
            }
        }

        // ターミナルプロファイル
        private TerminalProfile m_TerminalProfile;
        /// <summary>
        /// Holds the profile found by name in ComboBox_TerminalProfile, or the default profile when
        /// that lookup returns null.
        /// </summary>
        public TerminalProfile TerminalProfile
        {
            get
            {
                return m_TerminalProfile;
            }
        }

        // ログフォルダ
        private string m_LogFolder;

        /// <summary>
        /// Copied from the folder label, which Load fills from Global.LastLogDirectory, the profile
        /// entry, or the desktop path when the entry is empty.
        /// </summary>
        public string LogFolder
        {
            get
            {
                return m_LogFolder;
            }
        }

        // ログファイル名（拡張子なし）
        private string m_FileBase;

        /// <summary>
        /// The raw text of TextBox_LogFileName, which may still contain the %TIME% placeholder.
        /// This class does not expand it.
        /// </summary>
        public string FileBase
        {
            get
            {
                return m_FileBase;
            }
        }

        // ログを取るかどうか
        private bool[] m_LogRequired;

	    /// <summary>
	    /// Indexed by WindowKind, and null until Load runs. An entry is true only when both the
	    /// master startup-log box and that window's box are checked.
	    /// </summary>
	    public bool[] LogRequired
	    {
		    get
		    {
			    return m_LogRequired;
		    }
	    }

        // ヘッダを付加するかどうか（TCPサーバのみ）
		private bool m_AddHeader;

		/// <summary>
		/// Stays false unless the TCP server tab was selected when Connect was clicked.
		/// </summary>
		public bool AddHeader
		{
			get
			{
				return m_AddHeader;
			}
		}

        // クライアント毎にログを取るか（TCPサーバのみ）
        private bool m_NeedClientLog;

		/// <summary>
		/// Like AddHeader, this is false for every tab except the TCP server tab, where it mirrors
		/// the divide-log checkbox.
		/// </summary>
		public bool NeedClientLog
		{
			get
			{
				return m_NeedClientLog;
			}
		}

        // 最大許容クライアント数（TCPサーバのみ）
        private int m_MaxClient;

		/// <summary>
		/// Set to 10 on every Connect click and replaced by the client-limit spinner value only for
		/// the TCP server tab. The spinner's minimum is 1.
		/// </summary>
		public int MaxClient
		{
			get
			{
				return m_MaxClient;
			}
		}

		// ウィンドウの並ぶ方式
        private WindowArrangeMode m_WindowMode;
        /// <summary>
        /// Vertical when the vertical radio button is checked, otherwise Horizontal.
        /// </summary>
        public WindowArrangeMode WindowMode
        {
            get
            {
                return m_WindowMode;
            }
        }

        // ウィンドウを表示するかどうか
        private bool[] m_DispWindow;

        /// <summary>
        /// Indexed by WindowKind and allocated in Load. After a completed Connect click at least
        /// one entry is true, because the click refuses a setup with no window shown.
        /// </summary>
        public bool[] DispWindow
        {
            get
            {
                return m_DispWindow;
            }
        }
        #endregion

        #region メソッド
		/// <summary>
		/// Normal mode: Load hides serial ports already held by open serial connections and
		/// restores the last selected tab.
		/// </summary>
		public ConnectionConfig()
		{
            m_FromProfileConfig = false;
			// 
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
        }

        /// <summary>
        /// Profile mode: only the profile and index are stored here, and Load reads them. The index
        /// must be valid for every per-entry array of the profile that Load reads (SerialParams,
        /// LogRequired, DispWindow, TmProfiles and the others).
        /// </summary>
        public ConnectionConfig(ConnectionProfile profile, int index)
        {
            m_FromProfileConfig = true;
            m_Profile = profile;
            m_ProfileIndex = index;
            InitializeComponent();
        }

        #region Componentで自動生成される関数

        /// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// disposing is true when the call comes from Dispose() rather than a finalizer, and
			// only then are the managed components released. The base class disposes the controls.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード 
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConnectionConfig));
            this.TabControl_Connection = new System.Windows.Forms.TabControl();
            this.TabPage_Serial = new System.Windows.Forms.TabPage();
            this.ComboBox_Serial_FlowControl = new System.Windows.Forms.ComboBox();
            this.Label_Serial_FlowControl = new System.Windows.Forms.Label();
            this.ComboBox_Serial_Parity = new System.Windows.Forms.ComboBox();
            this.Label_Serial_Parity = new System.Windows.Forms.Label();
            this.ComboBox_Serial_StopBit = new System.Windows.Forms.ComboBox();
            this.Label_Serial_StopBit = new System.Windows.Forms.Label();
            this.ComboBox_Serial_DataLength = new System.Windows.Forms.ComboBox();
            this.Label_Serial_DataLength = new System.Windows.Forms.Label();
            this.ComboBox_Serial_Speed = new System.Windows.Forms.ComboBox();
            this.Label_Serial_Bps = new System.Windows.Forms.Label();
            this.ComboBox_Serial_ComPort = new System.Windows.Forms.ComboBox();
            this.Label_Serial_BaudRate = new System.Windows.Forms.Label();
            this.Label_Serial_ComPort = new System.Windows.Forms.Label();
            this.TabPage_TcpClient = new System.Windows.Forms.TabPage();
            this.RadioButton_TcpClient_IPv6 = new System.Windows.Forms.RadioButton();
            this.RadioButton_TcpClient_IPv4 = new System.Windows.Forms.RadioButton();
            this.ComboBox_TcpClient_Address = new System.Windows.Forms.ComboBox();
            this.NumericUpDown_TcpClient_LocalPort = new System.Windows.Forms.NumericUpDown();
            this.Label_TcpClient_LocalPort = new System.Windows.Forms.Label();
            this.NumericUpDown_TcpClient_RemotePort = new System.Windows.Forms.NumericUpDown();
            this.Label_TcpClient_RemotePort = new System.Windows.Forms.Label();
            this.Label_TcpClient_Address = new System.Windows.Forms.Label();
            this.TabPage_TcpServer = new System.Windows.Forms.TabPage();
            this.RadioButton_TcpServer_IPv6 = new System.Windows.Forms.RadioButton();
            this.RadioButton_TcpServer_IPv4 = new System.Windows.Forms.RadioButton();
            this.CheckBox_TcpServer_DivideLog = new System.Windows.Forms.CheckBox();
            this.CheckBox_TcpServer_AddHeader = new System.Windows.Forms.CheckBox();
            this.NumericUpDown_TcpServer_LimitClientNum = new System.Windows.Forms.NumericUpDown();
            this.NumericUpDown_TcpServer_LocalPort = new System.Windows.Forms.NumericUpDown();
            this.Label_TcpServer_LimitClientNum = new System.Windows.Forms.Label();
            this.Label_TcpServer_LocalPort = new System.Windows.Forms.Label();
            this.TabPage_Udp = new System.Windows.Forms.TabPage();
            this.RadioButton_Udp_IPv6 = new System.Windows.Forms.RadioButton();
            this.RadioButton_Udp_IPv4 = new System.Windows.Forms.RadioButton();
            this.ComboBox_Udp_Address = new System.Windows.Forms.ComboBox();
            this.CheckBox_Udp_Broadcast = new System.Windows.Forms.CheckBox();
            this.NumericUpDown_Udp_LocalPort = new System.Windows.Forms.NumericUpDown();
            this.Label_Udp_LocalPort = new System.Windows.Forms.Label();
            this.NumericUpDown_Udp_RemotePort = new System.Windows.Forms.NumericUpDown();
            this.Label_Udp_RemotePort = new System.Windows.Forms.Label();
            this.Label_Udp_Address = new System.Windows.Forms.Label();
            this.GroupBox_WindowDispSet = new System.Windows.Forms.GroupBox();
            this.Label_AlignDirection = new System.Windows.Forms.Label();
            this.Label_DispWindow = new System.Windows.Forms.Label();
            this.RadioButton_DispHorizontal = new System.Windows.Forms.RadioButton();
            this.RadioButton_DispVertical = new System.Windows.Forms.RadioButton();
            this.CheckBox_DispRxBin = new System.Windows.Forms.CheckBox();
            this.CheckBox_DispRxAsc = new System.Windows.Forms.CheckBox();
            this.CheckBox_DispTx = new System.Windows.Forms.CheckBox();
            this.GroupBox_StartupLog = new System.Windows.Forms.GroupBox();
            this.Button_ChangeLogFolder = new System.Windows.Forms.Button();
            this.Label_LogFileExample = new System.Windows.Forms.Label();
            this.TextBox_LogFileName = new System.Windows.Forms.TextBox();
            this.Label_LogFileName = new System.Windows.Forms.Label();
            this.Label_CurrentLogFolder = new System.Windows.Forms.Label();
            this.Label_CurrentLogFolderTitle = new System.Windows.Forms.Label();
            this.CheckBox_StartupLogRxBin = new System.Windows.Forms.CheckBox();
            this.CheckBox_StartupLogRxAsc = new System.Windows.Forms.CheckBox();
            this.CheckBox_StartupLogTx = new System.Windows.Forms.CheckBox();
            this.CheckBox_StartupLog = new System.Windows.Forms.CheckBox();
            this.Button_Connect = new System.Windows.Forms.Button();
            this.Button_Cancel = new System.Windows.Forms.Button();
            this.GroupBox_TerminalProfile = new System.Windows.Forms.GroupBox();
            this.Label_TagState = new System.Windows.Forms.Label();
            this.Button_TerminalSetting = new System.Windows.Forms.Button();
            this.ComboBox_TerminalProfile = new System.Windows.Forms.ComboBox();
            this.TabControl_Connection.SuspendLayout();
            this.TabPage_Serial.SuspendLayout();
            this.TabPage_TcpClient.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDown_TcpClient_LocalPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDown_TcpClient_RemotePort)).BeginInit();
            this.TabPage_TcpServer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDown_TcpServer_LimitClientNum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDown_TcpServer_LocalPort)).BeginInit();
            this.TabPage_Udp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDown_Udp_LocalPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDown_Udp_RemotePort)).BeginInit();
            this.GroupBox_WindowDispSet.SuspendLayout();
            this.GroupBox_StartupLog.SuspendLayout();
            this.GroupBox_TerminalProfile.SuspendLayout();
            this.SuspendLayout();
            // 
            // TabControl_Connection
            // 
            this.TabControl_Connection.Controls.Add(this.TabPage_Serial);
            this.TabControl_Connection.Controls.Add(this.TabPage_TcpClient);
            this.TabControl_Connection.Controls.Add(this.TabPage_TcpServer);
            this.TabControl_Connection.Controls.Add(this.TabPage_Udp);
            this.TabControl_Connection.Location = new System.Drawing.Point(11, 12);
            this.TabControl_Connection.Name = "TabControl_Connection";
            this.TabControl_Connection.SelectedIndex = 0;
            this.TabControl_Connection.Size = new System.Drawing.Size(287, 212);
            this.TabControl_Connection.TabIndex = 0;
            // 
            // TabPage_Serial
            // 
            this.TabPage_Serial.Controls.Add(this.ComboBox_Serial_FlowControl);
            this.TabPage_Serial.Controls.Add(this.Label_Serial_FlowControl);
            this.TabPage_Serial.Controls.Add(this.ComboBox_Serial_Parity);
            this.TabPage_Serial.Controls.Add(this.Label_Serial_Parity);
            this.TabPage_Serial.Controls.Add(this.ComboBox_Serial_StopBit);
            this.TabPage_Serial.Controls.Add(this.Label_Serial_StopBit);
            this.TabPage_Serial.Controls.Add(this.ComboBox_Serial_DataLength);
            this.TabPage_Serial.Controls.Add(this.Label_Serial_DataLength);
            this.TabPage_Serial.Controls.Add(this.ComboBox_Serial_Speed);
            this.TabPage_Serial.Controls.Add(this.Label_Serial_Bps);
            this.TabPage_Serial.Controls.Add(this.ComboBox_Serial_ComPort);
            this.TabPage_Serial.Controls.Add(this.Label_Serial_BaudRate);
            this.TabPage_Serial.Controls.Add(this.Label_Serial_ComPort);
            this.TabPage_Serial.Location = new System.Drawing.Point(4, 21);
            this.TabPage_Serial.Name = "TabPage_Serial";
            this.TabPage_Serial.Padding = new System.Windows.Forms.Padding(3);
            this.TabPage_Serial.Size = new System.Drawing.Size(279, 187);
            this.TabPage_Serial.TabIndex = 0;
            this.TabPage_Serial.Text = "Serial";
            this.TabPage_Serial.UseVisualStyleBackColor = true;
            // 
            // ComboBox_Serial_FlowControl
            // 
            this.ComboBox_Serial_FlowControl.Items.AddRange(new object[] {
            "なし",
            "ハードウェア (RTS/CTS)",
            "ソフトウェア (Xon/Xoff)"});
            this.ComboBox_Serial_FlowControl.Location = new System.Drawing.Point(127, 150);
            this.ComboBox_Serial_FlowControl.Name = "ComboBox_Serial_FlowControl";
            this.ComboBox_Serial_FlowControl.Size = new System.Drawing.Size(116, 20);
            this.ComboBox_Serial_FlowControl.TabIndex = 12;
            this.ComboBox_Serial_FlowControl.Text = "なし";
            // 
            // Label_Serial_FlowControl
            // 
            this.Label_Serial_FlowControl.AutoSize = true;
            this.Label_Serial_FlowControl.Location = new System.Drawing.Point(18, 154);
            this.Label_Serial_FlowControl.Name = "Label_Serial_FlowControl";
            this.Label_Serial_FlowControl.Size = new System.Drawing.Size(75, 12);
            this.Label_Serial_FlowControl.TabIndex = 11;
            this.Label_Serial_FlowControl.Text = "フロー制御 (&F)";
            // 
            // ComboBox_Serial_Parity
            // 
            this.ComboBox_Serial_Parity.Items.AddRange(new object[] {
            "なし",
            "偶数",
            "奇数",
            "スペース",
            "マーク"});
            this.ComboBox_Serial_Parity.Location = new System.Drawing.Point(127, 122);
            this.ComboBox_Serial_Parity.Name = "ComboBox_Serial_Parity";
            this.ComboBox_Serial_Parity.Size = new System.Drawing.Size(116, 20);
            this.ComboBox_Serial_Parity.TabIndex = 10;
            this.ComboBox_Serial_Parity.Text = "なし";
            // 
            // Label_Serial_Parity
            // 
            this.Label_Serial_Parity.AutoSize = true;
            this.Label_Serial_Parity.Location = new System.Drawing.Point(18, 126);
            this.Label_Serial_Parity.Name = "Label_Serial_Parity";
            this.Label_Serial_Parity.Size = new System.Drawing.Size(57, 12);
            this.Label_Serial_Parity.TabIndex = 9;
            this.Label_Serial_Parity.Text = "パリティ (&P)";
            // 
            // ComboBox_Serial_StopBit
            // 
            this.ComboBox_Serial_StopBit.Items.AddRange(new object[] {
            "1",
            "1.5",
            "2",
            "なし"});
            this.ComboBox_Serial_StopBit.Location = new System.Drawing.Point(127, 94);
            this.ComboBox_Serial_StopBit.Name = "ComboBox_Serial_StopBit";
            this.ComboBox_Serial_StopBit.Size = new System.Drawing.Size(116, 20);
            this.ComboBox_Serial_StopBit.TabIndex = 8;
            this.ComboBox_Serial_StopBit.Text = "1";
            // 
            // Label_Serial_StopBit
            // 
            this.Label_Serial_StopBit.AutoSize = true;
            this.Label_Serial_StopBit.Location = new System.Drawing.Point(18, 98);
            this.Label_Serial_StopBit.Name = "Label_Serial_StopBit";
            this.Label_Serial_StopBit.Size = new System.Drawing.Size(80, 12);
            this.Label_Serial_StopBit.TabIndex = 7;
            this.Label_Serial_StopBit.Text = "ストップビット (&S)";
            // 
            // ComboBox_Serial_DataLength
            // 
            this.ComboBox_Serial_DataLength.Items.AddRange(new object[] {
            "8 bit",
            "7 bit",
            "6 bit",
            "5 bit",
            "4 bit"});
            this.ComboBox_Serial_DataLength.Location = new System.Drawing.Point(127, 66);
            this.ComboBox_Serial_DataLength.Name = "ComboBox_Serial_DataLength";
            this.ComboBox_Serial_DataLength.Size = new System.Drawing.Size(116, 20);
            this.ComboBox_Serial_DataLength.TabIndex = 6;
            this.ComboBox_Serial_DataLength.Text = "8 bit";
            // 
            // Label_Serial_DataLength
            // 
            this.Label_Serial_DataLength.AutoSize = true;
            this.Label_Serial_DataLength.Location = new System.Drawing.Point(18, 70);
            this.Label_Serial_DataLength.Name = "Label_Serial_DataLength";
            this.Label_Serial_DataLength.Size = new System.Drawing.Size(65, 12);
            this.Label_Serial_DataLength.TabIndex = 5;
            this.Label_Serial_DataLength.Text = "データ長 (&D)";
            // 
            // ComboBox_Serial_Speed
            // 
            this.ComboBox_Serial_Speed.Items.AddRange(new object[] {
            "300",
            "600",
            "1200",
            "2400",
            "4800",
            "9600",
            "19200",
            "38400",
            "57600",
            "115200"});
            this.ComboBox_Serial_Speed.Location = new System.Drawing.Point(127, 38);
            this.ComboBox_Serial_Speed.Name = "ComboBox_Serial_Speed";
            this.ComboBox_Serial_Speed.Size = new System.Drawing.Size(116, 20);
            this.ComboBox_Serial_Speed.TabIndex = 3;
            this.ComboBox_Serial_Speed.Text = "9600";
            // 
            // Label_Serial_Bps
            // 
            this.Label_Serial_Bps.Location = new System.Drawing.Point(247, 42);
            this.Label_Serial_Bps.Name = "Label_Serial_Bps";
            this.Label_Serial_Bps.Size = new System.Drawing.Size(28, 16);
            this.Label_Serial_Bps.TabIndex = 4;
            this.Label_Serial_Bps.Text = "bps";
            // 
            // ComboBox_Serial_ComPort
            // 
            this.ComboBox_Serial_ComPort.Location = new System.Drawing.Point(127, 10);
            this.ComboBox_Serial_ComPort.Name = "ComboBox_Serial_ComPort";
            this.ComboBox_Serial_ComPort.Size = new System.Drawing.Size(116, 20);
            this.ComboBox_Serial_ComPort.TabIndex = 1;
            // 
            // Label_Serial_BaudRate
            // 
            this.Label_Serial_BaudRate.AutoSize = true;
            this.Label_Serial_BaudRate.Location = new System.Drawing.Point(18, 42);
            this.Label_Serial_BaudRate.Name = "Label_Serial_BaudRate";
            this.Label_Serial_BaudRate.Size = new System.Drawing.Size(72, 12);
            this.Label_Serial_BaudRate.TabIndex = 2;
            this.Label_Serial_BaudRate.Text = "ボーレート (&B)";
            // 
            // Label_Serial_ComPort
            // 
            this.Label_Serial_ComPort.AutoSize = true;
            this.Label_Serial_ComPort.Location = new System.Drawing.Point(18, 14);
            this.Label_Serial_ComPort.Name = "Label_Serial_ComPort";
            this.Label_Serial_ComPort.Size = new System.Drawing.Size(77, 12);
            this.Label_Serial_ComPort.TabIndex = 0;
            this.Label_Serial_ComPort.Text = "接続ポート (&N)";
            // 
            // TabPage_TcpClient
            // 
            this.TabPage_TcpClient.Controls.Add(this.RadioButton_TcpClient_IPv6);
            this.TabPage_TcpClient.Controls.Add(this.RadioButton_TcpClient_IPv4);
            this.TabPage_TcpClient.Controls.Add(this.ComboBox_TcpClient_Address);
            this.TabPage_TcpClient.Controls.Add(this.NumericUpDown_TcpClient_LocalPort);
            this.TabPage_TcpClient.Controls.Add(this.Label_TcpClient_LocalPort);
            this.TabPage_TcpClient.Controls.Add(this.NumericUpDown_TcpClient_RemotePort);
            this.TabPage_TcpClient.Controls.Add(this.Label_TcpClient_RemotePort);
            this.TabPage_TcpClient.Controls.Add(this.Label_TcpClient_Address);
            this.TabPage_TcpClient.Location = new System.Drawing.Point(4, 21);
            this.TabPage_TcpClient.Name = "TabPage_TcpClient";
            this.TabPage_TcpClient.Padding = new System.Windows.Forms.Padding(3);
            this.TabPage_TcpClient.Size = new System.Drawing.Size(279, 187);
            this.TabPage_TcpClient.TabIndex = 1;
            this.TabPage_TcpClient.Text = "TCP/Client";
            this.TabPage_TcpClient.UseVisualStyleBackColor = true;
            // 
            // RadioButton_TcpClient_IPv6
            // 
            this.RadioButton_TcpClient_IPv6.AutoSize = true;
            this.RadioButton_TcpClient_IPv6.Location = new System.Drawing.Point(68, 50);
            this.RadioButton_TcpClient_IPv6.Name = "RadioButton_TcpClient_IPv6";
            this.RadioButton_TcpClient_IPv6.Size = new System.Drawing.Size(45, 16);
            this.RadioButton_TcpClient_IPv6.TabIndex = 3;
            this.RadioButton_TcpClient_IPv6.Text = "IPv&6";
            this.RadioButton_TcpClient_IPv6.UseVisualStyleBackColor = true;
            // 
            // RadioButton_TcpClient_IPv4
            // 
            this.RadioButton_TcpClient_IPv4.AutoSize = true;
            this.RadioButton_TcpClient_IPv4.Checked = true;
            this.RadioButton_TcpClient_IPv4.Location = new System.Drawing.Point(17, 50);
            this.RadioButton_TcpClient_IPv4.Name = "RadioButton_TcpClient_IPv4";
            this.RadioButton_TcpClient_IPv4.Size = new System.Drawing.Size(45, 16);
            this.RadioButton_TcpClient_IPv4.TabIndex = 2;
            this.RadioButton_TcpClient_IPv4.TabStop = true;
            this.RadioButton_TcpClient_IPv4.Text = "IPv&4";
            this.RadioButton_TcpClient_IPv4.UseVisualStyleBackColor = true;
            // 
            // ComboBox_TcpClient_Address
            // 
            this.ComboBox_TcpClient_Address.FormattingEnabled = true;
            this.ComboBox_TcpClient_Address.Location = new System.Drawing.Point(17, 27);
            this.ComboBox_TcpClient_Address.Name = "ComboBox_TcpClient_Address";
            this.ComboBox_TcpClient_Address.Size = new System.Drawing.Size(247, 20);
            this.ComboBox_TcpClient_Address.TabIndex = 1;
            this.ComboBox_TcpClient_Address.Text = "localhost";
            // 
            // NumericUpDown_TcpClient_LocalPort
            // 
            this.NumericUpDown_TcpClient_LocalPort.Location = new System.Drawing.Point(17, 156);
            this.NumericUpDown_TcpClient_LocalPort.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.NumericUpDown_TcpClient_LocalPort.Name = "NumericUpDown_TcpClient_LocalPort";
            this.NumericUpDown_TcpClient_LocalPort.Size = new System.Drawing.Size(247, 19);
            this.NumericUpDown_TcpClient_LocalPort.TabIndex = 7;
            // 
            // Label_TcpClient_LocalPort
            // 
            this.Label_TcpClient_LocalPort.Location = new System.Drawing.Point(15, 116);
            this.Label_TcpClient_LocalPort.Name = "Label_TcpClient_LocalPort";
            this.Label_TcpClient_LocalPort.Size = new System.Drawing.Size(258, 36);
            this.Label_TcpClient_LocalPort.TabIndex = 6;
            this.Label_TcpClient_LocalPort.Text = "接続元ポート (&Q)　：0～65535で指定\r\n0の場合は空きポートが任意に設定されます";
            this.Label_TcpClient_LocalPort.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // NumericUpDown_TcpClient_RemotePort
            // 
            this.NumericUpDown_TcpClient_RemotePort.Location = new System.Drawing.Point(17, 94);
            this.NumericUpDown_TcpClient_RemotePort.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.NumericUpDown_TcpClient_RemotePort.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.NumericUpDown_TcpClient_RemotePort.Name = "NumericUpDown_TcpClient_RemotePort";
            this.NumericUpDown_TcpClient_RemotePort.Size = new System.Drawing.Size(247, 19);
            this.NumericUpDown_TcpClient_RemotePort.TabIndex = 5;
            this.NumericUpDown_TcpClient_RemotePort.Value = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            // 
            // Label_TcpClient_RemotePort
            // 
            this.Label_TcpClient_RemotePort.AutoSize = true;
            this.Label_TcpClient_RemotePort.Location = new System.Drawing.Point(15, 78);
            this.Label_TcpClient_RemotePort.Name = "Label_TcpClient_RemotePort";
            this.Label_TcpClient_RemotePort.Size = new System.Drawing.Size(184, 12);
            this.Label_TcpClient_RemotePort.TabIndex = 4;
            this.Label_TcpClient_RemotePort.Text = "接続先ポート (&P)　：1～65535で指定";
            // 
            // Label_TcpClient_Address
            // 
            this.Label_TcpClient_Address.AutoSize = true;
            this.Label_TcpClient_Address.Location = new System.Drawing.Point(15, 12);
            this.Label_TcpClient_Address.Name = "Label_TcpClient_Address";
            this.Label_TcpClient_Address.Size = new System.Drawing.Size(61, 12);
            this.Label_TcpClient_Address.TabIndex = 0;
            this.Label_TcpClient_Address.Text = "接続先 (&N)";
            // 
            // TabPage_TcpServer
            // 
            this.TabPage_TcpServer.Controls.Add(this.RadioButton_TcpServer_IPv6);
            this.TabPage_TcpServer.Controls.Add(this.RadioButton_TcpServer_IPv4);
            this.TabPage_TcpServer.Controls.Add(this.CheckBox_TcpServer_DivideLog);
            this.TabPage_TcpServer.Controls.Add(this.CheckBox_TcpServer_AddHeader);
            this.TabPage_TcpServer.Controls.Add(this.NumericUpDown_TcpServer_LimitClientNum);
            this.TabPage_TcpServer.Controls.Add(this.NumericUpDown_TcpServer_LocalPort);
            this.TabPage_TcpServer.Controls.Add(this.Label_TcpServer_LimitClientNum);
            this.TabPage_TcpServer.Controls.Add(this.Label_TcpServer_LocalPort);
            this.TabPage_TcpServer.Location = new System.Drawing.Point(4, 21);
            this.TabPage_TcpServer.Name = "TabPage_TcpServer";
            this.TabPage_TcpServer.Padding = new System.Windows.Forms.Padding(3);
            this.TabPage_TcpServer.Size = new System.Drawing.Size(279, 187);
            this.TabPage_TcpServer.TabIndex = 2;
            this.TabPage_TcpServer.Text = "TCP/Server";
            this.TabPage_TcpServer.UseVisualStyleBackColor = true;
            // 
            // RadioButton_TcpServer_IPv6
            // 
            this.RadioButton_TcpServer_IPv6.AutoSize = true;
            this.RadioButton_TcpServer_IPv6.Location = new System.Drawing.Point(65, 11);
            this.RadioButton_TcpServer_IPv6.Name = "RadioButton_TcpServer_IPv6";
            this.RadioButton_TcpServer_IPv6.Size = new System.Drawing.Size(45, 16);
            this.RadioButton_TcpServer_IPv6.TabIndex = 1;
            this.RadioButton_TcpServer_IPv6.Text = "IPv&6";
            this.RadioButton_TcpServer_IPv6.UseVisualStyleBackColor = true;
            // 
            // RadioButton_TcpServer_IPv4
            // 
            this.RadioButton_TcpServer_IPv4.AutoSize = true;
            this.RadioButton_TcpServer_IPv4.Checked = true;
            this.RadioButton_TcpServer_IPv4.Location = new System.Drawing.Point(12, 11);
            this.RadioButton_TcpServer_IPv4.Name = "RadioButton_TcpServer_IPv4";
            this.RadioButton_TcpServer_IPv4.Size = new System.Drawing.Size(45, 16);
            this.RadioButton_TcpServer_IPv4.TabIndex = 0;
            this.RadioButton_TcpServer_IPv4.TabStop = true;
            this.RadioButton_TcpServer_IPv4.Text = "IPv&4";
            this.RadioButton_TcpServer_IPv4.UseVisualStyleBackColor = true;
            // 
            // CheckBox_TcpServer_DivideLog
            // 
            this.CheckBox_TcpServer_DivideLog.Checked = true;
            this.CheckBox_TcpServer_DivideLog.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CheckBox_TcpServer_DivideLog.Location = new System.Drawing.Point(12, 152);
            this.CheckBox_TcpServer_DivideLog.Name = "CheckBox_TcpServer_DivideLog";
            this.CheckBox_TcpServer_DivideLog.Size = new System.Drawing.Size(256, 17);
            this.CheckBox_TcpServer_DivideLog.TabIndex = 7;
            this.CheckBox_TcpServer_DivideLog.Text = "&Make specific log files for every client";
            this.CheckBox_TcpServer_DivideLog.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // CheckBox_TcpServer_AddHeader
            // 
            this.CheckBox_TcpServer_AddHeader.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.CheckBox_TcpServer_AddHeader.Checked = true;
            this.CheckBox_TcpServer_AddHeader.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CheckBox_TcpServer_AddHeader.Location = new System.Drawing.Point(12, 123);
            this.CheckBox_TcpServer_AddHeader.Name = "CheckBox_TcpServer_AddHeader";
            this.CheckBox_TcpServer_AddHeader.Size = new System.Drawing.Size(256, 33);
            this.CheckBox_TcpServer_AddHeader.TabIndex = 6;
            this.CheckBox_TcpServer_AddHeader.Text = "Add client identification &header when some data were received";
            this.CheckBox_TcpServer_AddHeader.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // NumericUpDown_TcpServer_LimitClientNum
            // 
            this.NumericUpDown_TcpServer_LimitClientNum.Location = new System.Drawing.Point(178, 85);
            this.NumericUpDown_TcpServer_LimitClientNum.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.NumericUpDown_TcpServer_LimitClientNum.Name = "NumericUpDown_TcpServer_LimitClientNum";
            this.NumericUpDown_TcpServer_LimitClientNum.Size = new System.Drawing.Size(83, 19);
            this.NumericUpDown_TcpServer_LimitClientNum.TabIndex = 5;
            this.NumericUpDown_TcpServer_LimitClientNum.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // NumericUpDown_TcpServer_LocalPort
            // 
            this.NumericUpDown_TcpServer_LocalPort.Location = new System.Drawing.Point(12, 54);
            this.NumericUpDown_TcpServer_LocalPort.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.NumericUpDown_TcpServer_LocalPort.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.NumericUpDown_TcpServer_LocalPort.Name = "NumericUpDown_TcpServer_LocalPort";
            this.NumericUpDown_TcpServer_LocalPort.Size = new System.Drawing.Size(249, 19);
            this.NumericUpDown_TcpServer_LocalPort.TabIndex = 3;
            this.NumericUpDown_TcpServer_LocalPort.Value = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            // 
            // Label_TcpServer_LimitClientNum
            // 
            this.Label_TcpServer_LimitClientNum.AutoSize = true;
            this.Label_TcpServer_LimitClientNum.Location = new System.Drawing.Point(12, 89);
            this.Label_TcpServer_LimitClientNum.Name = "Label_TcpServer_LimitClientNum";
            this.Label_TcpServer_LimitClientNum.Size = new System.Drawing.Size(112, 12);
            this.Label_TcpServer_LimitClientNum.TabIndex = 4;
            this.Label_TcpServer_LimitClientNum.Text = "クライアント制限数 (&Q)";
            this.Label_TcpServer_LimitClientNum.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label_TcpServer_LocalPort
            // 
            this.Label_TcpServer_LocalPort.AutoSize = true;
            this.Label_TcpServer_LocalPort.Location = new System.Drawing.Point(10, 39);
            this.Label_TcpServer_LocalPort.Name = "Label_TcpServer_LocalPort";
            this.Label_TcpServer_LocalPort.Size = new System.Drawing.Size(186, 12);
            this.Label_TcpServer_LocalPort.TabIndex = 2;
            this.Label_TcpServer_LocalPort.Text = "ローカルポート (&P)　：1～65535で指定";
            // 
            // TabPage_Udp
            // 
            this.TabPage_Udp.Controls.Add(this.RadioButton_Udp_IPv6);
            this.TabPage_Udp.Controls.Add(this.RadioButton_Udp_IPv4);
            this.TabPage_Udp.Controls.Add(this.ComboBox_Udp_Address);
            this.TabPage_Udp.Controls.Add(this.CheckBox_Udp_Broadcast);
            this.TabPage_Udp.Controls.Add(this.NumericUpDown_Udp_LocalPort);
            this.TabPage_Udp.Controls.Add(this.Label_Udp_LocalPort);
            this.TabPage_Udp.Controls.Add(this.NumericUpDown_Udp_RemotePort);
            this.TabPage_Udp.Controls.Add(this.Label_Udp_RemotePort);
            this.TabPage_Udp.Controls.Add(this.Label_Udp_Address);
            this.TabPage_Udp.Location = new System.Drawing.Point(4, 21);
            this.TabPage_Udp.Name = "TabPage_Udp";
            this.TabPage_Udp.Padding = new System.Windows.Forms.Padding(3);
            this.TabPage_Udp.Size = new System.Drawing.Size(279, 187);
            this.TabPage_Udp.TabIndex = 3;
            this.TabPage_Udp.Text = "UDP";
            this.TabPage_Udp.UseVisualStyleBackColor = true;
            // 
            // RadioButton_Udp_IPv6
            // 
            this.RadioButton_Udp_IPv6.AutoSize = true;
            this.RadioButton_Udp_IPv6.Location = new System.Drawing.Point(68, 50);
            this.RadioButton_Udp_IPv6.Name = "RadioButton_Udp_IPv6";
            this.RadioButton_Udp_IPv6.Size = new System.Drawing.Size(45, 16);
            this.RadioButton_Udp_IPv6.TabIndex = 3;
            this.RadioButton_Udp_IPv6.Text = "IPv&6";
            this.RadioButton_Udp_IPv6.UseVisualStyleBackColor = true;
            // 
            // RadioButton_Udp_IPv4
            // 
            this.RadioButton_Udp_IPv4.AutoSize = true;
            this.RadioButton_Udp_IPv4.Checked = true;
            this.RadioButton_Udp_IPv4.Location = new System.Drawing.Point(17, 50);
            this.RadioButton_Udp_IPv4.Name = "RadioButton_Udp_IPv4";
            this.RadioButton_Udp_IPv4.Size = new System.Drawing.Size(45, 16);
            this.RadioButton_Udp_IPv4.TabIndex = 2;
            this.RadioButton_Udp_IPv4.TabStop = true;
            this.RadioButton_Udp_IPv4.Text = "IPv&4";
            this.RadioButton_Udp_IPv4.UseVisualStyleBackColor = true;
            // 
            // ComboBox_Udp_Address
            // 
            this.ComboBox_Udp_Address.FormattingEnabled = true;
            this.ComboBox_Udp_Address.Location = new System.Drawing.Point(17, 27);
            this.ComboBox_Udp_Address.Name = "ComboBox_Udp_Address";
            this.ComboBox_Udp_Address.Size = new System.Drawing.Size(247, 20);
            this.ComboBox_Udp_Address.TabIndex = 1;
            this.ComboBox_Udp_Address.Text = "localhost";
            // 
            // CheckBox_Udp_Broadcast
            // 
            this.CheckBox_Udp_Broadcast.AutoSize = true;
            this.CheckBox_Udp_Broadcast.Location = new System.Drawing.Point(119, 51);
            this.CheckBox_Udp_Broadcast.Name = "CheckBox_Udp_Broadcast";
            this.CheckBox_Udp_Broadcast.Size = new System.Drawing.Size(140, 16);
            this.CheckBox_Udp_Broadcast.TabIndex = 4;
            this.CheckBox_Udp_Broadcast.Text = "ブロードキャスト許可（&R）";
            this.CheckBox_Udp_Broadcast.UseVisualStyleBackColor = true;
            // 
            // NumericUpDown_Udp_LocalPort
            // 
            this.NumericUpDown_Udp_LocalPort.Location = new System.Drawing.Point(17, 156);
            this.NumericUpDown_Udp_LocalPort.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.NumericUpDown_Udp_LocalPort.Name = "NumericUpDown_Udp_LocalPort";
            this.NumericUpDown_Udp_LocalPort.Size = new System.Drawing.Size(247, 19);
            this.NumericUpDown_Udp_LocalPort.TabIndex = 8;
            // 
            // Label_Udp_LocalPort
            // 
            this.Label_Udp_LocalPort.Location = new System.Drawing.Point(15, 114);
            this.Label_Udp_LocalPort.Name = "Label_Udp_LocalPort";
            this.Label_Udp_LocalPort.Size = new System.Drawing.Size(249, 38);
            this.Label_Udp_LocalPort.TabIndex = 7;
            this.Label_Udp_LocalPort.Text = "接続元ポート (&Q)　：0～65535で指定\r\n0の場合は空きポートが任意に設定されます";
            this.Label_Udp_LocalPort.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // NumericUpDown_Udp_RemotePort
            // 
            this.NumericUpDown_Udp_RemotePort.Location = new System.Drawing.Point(17, 94);
            this.NumericUpDown_Udp_RemotePort.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.NumericUpDown_Udp_RemotePort.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.NumericUpDown_Udp_RemotePort.Name = "NumericUpDown_Udp_RemotePort";
            this.NumericUpDown_Udp_RemotePort.Size = new System.Drawing.Size(247, 19);
            this.NumericUpDown_Udp_RemotePort.TabIndex = 6;
            this.NumericUpDown_Udp_RemotePort.Value = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            // 
            // Label_Udp_RemotePort
            // 
            this.Label_Udp_RemotePort.AutoSize = true;
            this.Label_Udp_RemotePort.Location = new System.Drawing.Point(15, 78);
            this.Label_Udp_RemotePort.Name = "Label_Udp_RemotePort";
            this.Label_Udp_RemotePort.Size = new System.Drawing.Size(184, 12);
            this.Label_Udp_RemotePort.TabIndex = 5;
            this.Label_Udp_RemotePort.Text = "接続先ポート (&P)　：1～65535で指定";
            // 
            // Label_Udp_Address
            // 
            this.Label_Udp_Address.AutoSize = true;
            this.Label_Udp_Address.Location = new System.Drawing.Point(15, 12);
            this.Label_Udp_Address.Name = "Label_Udp_Address";
            this.Label_Udp_Address.Size = new System.Drawing.Size(61, 12);
            this.Label_Udp_Address.TabIndex = 0;
            this.Label_Udp_Address.Text = "接続先 (&N)";
            // 
            // GroupBox_WindowDispSet
            // 
            this.GroupBox_WindowDispSet.Controls.Add(this.Label_AlignDirection);
            this.GroupBox_WindowDispSet.Controls.Add(this.Label_DispWindow);
            this.GroupBox_WindowDispSet.Controls.Add(this.RadioButton_DispHorizontal);
            this.GroupBox_WindowDispSet.Controls.Add(this.RadioButton_DispVertical);
            this.GroupBox_WindowDispSet.Controls.Add(this.CheckBox_DispRxBin);
            this.GroupBox_WindowDispSet.Controls.Add(this.CheckBox_DispRxAsc);
            this.GroupBox_WindowDispSet.Controls.Add(this.CheckBox_DispTx);
            this.GroupBox_WindowDispSet.Location = new System.Drawing.Point(304, 26);
            this.GroupBox_WindowDispSet.Name = "GroupBox_WindowDispSet";
            this.GroupBox_WindowDispSet.Size = new System.Drawing.Size(185, 198);
            this.GroupBox_WindowDispSet.TabIndex = 1;
            this.GroupBox_WindowDispSet.TabStop = false;
            this.GroupBox_WindowDispSet.Text = "ウィンドウ表示設定";
            // 
            // Label_AlignDirection
            // 
            this.Label_AlignDirection.AutoSize = true;
            this.Label_AlignDirection.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Label_AlignDirection.Location = new System.Drawing.Point(16, 122);
            this.Label_AlignDirection.Name = "Label_AlignDirection";
            this.Label_AlignDirection.Size = new System.Drawing.Size(104, 12);
            this.Label_AlignDirection.TabIndex = 4;
            this.Label_AlignDirection.Text = "ウィンドウの並ぶ方向";
            // 
            // Label_DispWindow
            // 
            this.Label_DispWindow.AutoSize = true;
            this.Label_DispWindow.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Label_DispWindow.Location = new System.Drawing.Point(16, 21);
            this.Label_DispWindow.Name = "Label_DispWindow";
            this.Label_DispWindow.Size = new System.Drawing.Size(91, 12);
            this.Label_DispWindow.TabIndex = 0;
            this.Label_DispWindow.Text = "表示するウィンドウ";
            // 
            // RadioButton_DispHorizontal
            // 
            this.RadioButton_DispHorizontal.AutoSize = true;
            this.RadioButton_DispHorizontal.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.RadioButton_DispHorizontal.Location = new System.Drawing.Point(18, 170);
            this.RadioButton_DispHorizontal.Name = "RadioButton_DispHorizontal";
            this.RadioButton_DispHorizontal.Size = new System.Drawing.Size(124, 17);
            this.RadioButton_DispHorizontal.TabIndex = 6;
            this.RadioButton_DispHorizontal.Text = "横に並べて表示 (&T)";
            // 
            // RadioButton_DispVertical
            // 
            this.RadioButton_DispVertical.AutoSize = true;
            this.RadioButton_DispVertical.Checked = true;
            this.RadioButton_DispVertical.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.RadioButton_DispVertical.Location = new System.Drawing.Point(18, 146);
            this.RadioButton_DispVertical.Name = "RadioButton_DispVertical";
            this.RadioButton_DispVertical.Size = new System.Drawing.Size(123, 17);
            this.RadioButton_DispVertical.TabIndex = 5;
            this.RadioButton_DispVertical.TabStop = true;
            this.RadioButton_DispVertical.Text = "縦に並べて表示 (&L)";
            // 
            // CheckBox_DispRxBin
            // 
            this.CheckBox_DispRxBin.Checked = true;
            this.CheckBox_DispRxBin.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CheckBox_DispRxBin.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.CheckBox_DispRxBin.Location = new System.Drawing.Point(18, 93);
            this.CheckBox_DispRxBin.Name = "CheckBox_DispRxBin";
            this.CheckBox_DispRxBin.Size = new System.Drawing.Size(161, 15);
            this.CheckBox_DispRxBin.TabIndex = 3;
            this.CheckBox_DispRxBin.Text = "受信BINARYウィンドウ (&B)";
            // 
            // CheckBox_DispRxAsc
            // 
            this.CheckBox_DispRxAsc.Checked = true;
            this.CheckBox_DispRxAsc.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CheckBox_DispRxAsc.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.CheckBox_DispRxAsc.Location = new System.Drawing.Point(18, 69);
            this.CheckBox_DispRxAsc.Name = "CheckBox_DispRxAsc";
            this.CheckBox_DispRxAsc.Size = new System.Drawing.Size(161, 18);
            this.CheckBox_DispRxAsc.TabIndex = 2;
            this.CheckBox_DispRxAsc.Text = "受信ASCIIウィンドウ (&A)";
            // 
            // CheckBox_DispTx
            // 
            this.CheckBox_DispTx.Checked = true;
            this.CheckBox_DispTx.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CheckBox_DispTx.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.CheckBox_DispTx.Location = new System.Drawing.Point(18, 45);
            this.CheckBox_DispTx.Name = "CheckBox_DispTx";
            this.CheckBox_DispTx.Size = new System.Drawing.Size(161, 18);
            this.CheckBox_DispTx.TabIndex = 1;
            this.CheckBox_DispTx.Text = "送信ウィンドウ (&S)";
            // 
            // GroupBox_StartupLog
            // 
            this.GroupBox_StartupLog.Controls.Add(this.Button_ChangeLogFolder);
            this.GroupBox_StartupLog.Controls.Add(this.Label_LogFileExample);
            this.GroupBox_StartupLog.Controls.Add(this.TextBox_LogFileName);
            this.GroupBox_StartupLog.Controls.Add(this.Label_LogFileName);
            this.GroupBox_StartupLog.Controls.Add(this.Label_CurrentLogFolder);
            this.GroupBox_StartupLog.Controls.Add(this.Label_CurrentLogFolderTitle);
            this.GroupBox_StartupLog.Controls.Add(this.CheckBox_StartupLogRxBin);
            this.GroupBox_StartupLog.Controls.Add(this.CheckBox_StartupLogRxAsc);
            this.GroupBox_StartupLog.Controls.Add(this.CheckBox_StartupLogTx);
            this.GroupBox_StartupLog.Controls.Add(this.CheckBox_StartupLog);
            this.GroupBox_StartupLog.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.GroupBox_StartupLog.Location = new System.Drawing.Point(11, 230);
            this.GroupBox_StartupLog.Name = "GroupBox_StartupLog";
            this.GroupBox_StartupLog.Size = new System.Drawing.Size(478, 160);
            this.GroupBox_StartupLog.TabIndex = 2;
            this.GroupBox_StartupLog.TabStop = false;
            this.GroupBox_StartupLog.Text = "スタートアップログ";
            // 
            // Button_ChangeLogFolder
            // 
            this.Button_ChangeLogFolder.Enabled = false;
            this.Button_ChangeLogFolder.Location = new System.Drawing.Point(325, 99);
            this.Button_ChangeLogFolder.Name = "Button_ChangeLogFolder";
            this.Button_ChangeLogFolder.Size = new System.Drawing.Size(137, 22);
            this.Button_ChangeLogFolder.TabIndex = 8;
            this.Button_ChangeLogFolder.Text = "ログフォルダの変更 (&C)";
            this.Button_ChangeLogFolder.UseVisualStyleBackColor = true;
            this.Button_ChangeLogFolder.Click += new System.EventHandler(this.Button_ChangeLogFolder_Click);
            // 
            // Label_LogFileExample
            // 
            this.Label_LogFileExample.Enabled = false;
            this.Label_LogFileExample.Location = new System.Drawing.Point(212, 66);
            this.Label_LogFileExample.Name = "Label_LogFileExample";
            this.Label_LogFileExample.Size = new System.Drawing.Size(250, 30);
            this.Label_LogFileExample.TabIndex = 6;
            this.Label_LogFileExample.Text = "%TIME% はログ開始時刻に変換されます。\r\n例：";
            // 
            // TextBox_LogFileName
            // 
            this.TextBox_LogFileName.Enabled = false;
            this.TextBox_LogFileName.Location = new System.Drawing.Point(212, 44);
            this.TextBox_LogFileName.Name = "TextBox_LogFileName";
            this.TextBox_LogFileName.Size = new System.Drawing.Size(250, 19);
            this.TextBox_LogFileName.TabIndex = 5;
            this.TextBox_LogFileName.Text = "%TIME%";
            // 
            // Label_LogFileName
            // 
            this.Label_LogFileName.AutoSize = true;
            this.Label_LogFileName.Enabled = false;
            this.Label_LogFileName.Location = new System.Drawing.Point(211, 27);
            this.Label_LogFileName.Name = "Label_LogFileName";
            this.Label_LogFileName.Size = new System.Drawing.Size(163, 12);
            this.Label_LogFileName.TabIndex = 4;
            this.Label_LogFileName.Text = "ログファイル名（拡張子を除く） (&E)";
            // 
            // Label_CurrentLogFolder
            // 
            this.Label_CurrentLogFolder.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Label_CurrentLogFolder.Enabled = false;
            this.Label_CurrentLogFolder.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Label_CurrentLogFolder.ForeColor = System.Drawing.Color.Blue;
            this.Label_CurrentLogFolder.Location = new System.Drawing.Point(12, 124);
            this.Label_CurrentLogFolder.Name = "Label_CurrentLogFolder";
            this.Label_CurrentLogFolder.Size = new System.Drawing.Size(450, 28);
            this.Label_CurrentLogFolder.TabIndex = 9;
            this.Label_CurrentLogFolder.Text = "C:\\WINDOWS";
            // 
            // Label_CurrentLogFolderTitle
            // 
            this.Label_CurrentLogFolderTitle.AutoSize = true;
            this.Label_CurrentLogFolderTitle.Enabled = false;
            this.Label_CurrentLogFolderTitle.Location = new System.Drawing.Point(12, 108);
            this.Label_CurrentLogFolderTitle.Name = "Label_CurrentLogFolderTitle";
            this.Label_CurrentLogFolderTitle.Size = new System.Drawing.Size(153, 12);
            this.Label_CurrentLogFolderTitle.TabIndex = 7;
            this.Label_CurrentLogFolderTitle.Text = "現在設定されているログフォルダ";
            // 
            // CheckBox_StartupLogRxBin
            // 
            this.CheckBox_StartupLogRxBin.AutoSize = true;
            this.CheckBox_StartupLogRxBin.Checked = true;
            this.CheckBox_StartupLogRxBin.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CheckBox_StartupLogRxBin.Enabled = false;
            this.CheckBox_StartupLogRxBin.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.CheckBox_StartupLogRxBin.Location = new System.Drawing.Point(32, 84);
            this.CheckBox_StartupLogRxBin.Name = "CheckBox_StartupLogRxBin";
            this.CheckBox_StartupLogRxBin.Size = new System.Drawing.Size(139, 17);
            this.CheckBox_StartupLogRxBin.TabIndex = 3;
            this.CheckBox_StartupLogRxBin.Text = "受信BINARYウィンドウ";
            // 
            // CheckBox_StartupLogRxAsc
            // 
            this.CheckBox_StartupLogRxAsc.AutoSize = true;
            this.CheckBox_StartupLogRxAsc.Checked = true;
            this.CheckBox_StartupLogRxAsc.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CheckBox_StartupLogRxAsc.Enabled = false;
            this.CheckBox_StartupLogRxAsc.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.CheckBox_StartupLogRxAsc.Location = new System.Drawing.Point(32, 64);
            this.CheckBox_StartupLogRxAsc.Name = "CheckBox_StartupLogRxAsc";
            this.CheckBox_StartupLogRxAsc.Size = new System.Drawing.Size(126, 17);
            this.CheckBox_StartupLogRxAsc.TabIndex = 2;
            this.CheckBox_StartupLogRxAsc.Text = "受信ASCIIウィンドウ";
            // 
            // CheckBox_StartupLogTx
            // 
            this.CheckBox_StartupLogTx.AutoSize = true;
            this.CheckBox_StartupLogTx.Checked = true;
            this.CheckBox_StartupLogTx.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CheckBox_StartupLogTx.Enabled = false;
            this.CheckBox_StartupLogTx.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.CheckBox_StartupLogTx.Location = new System.Drawing.Point(32, 44);
            this.CheckBox_StartupLogTx.Name = "CheckBox_StartupLogTx";
            this.CheckBox_StartupLogTx.Size = new System.Drawing.Size(97, 17);
            this.CheckBox_StartupLogTx.TabIndex = 1;
            this.CheckBox_StartupLogTx.Text = "送信ウィンドウ";
            // 
            // CheckBox_StartupLog
            // 
            this.CheckBox_StartupLog.AutoSize = true;
            this.CheckBox_StartupLog.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.CheckBox_StartupLog.Location = new System.Drawing.Point(16, 24);
            this.CheckBox_StartupLog.Name = "CheckBox_StartupLog";
            this.CheckBox_StartupLog.Size = new System.Drawing.Size(163, 17);
            this.CheckBox_StartupLog.TabIndex = 0;
            this.CheckBox_StartupLog.Text = "接続と同時にログを取る (&G)";
            this.CheckBox_StartupLog.CheckedChanged += new System.EventHandler(this.CheckBox_StartupLog_CheckedChanged);
            // 
            // Button_Connect
            // 
            this.Button_Connect.Location = new System.Drawing.Point(352, 400);
            this.Button_Connect.Name = "Button_Connect";
            this.Button_Connect.Size = new System.Drawing.Size(137, 50);
            this.Button_Connect.TabIndex = 4;
            this.Button_Connect.Text = "接続 (&O)";
            this.Button_Connect.UseVisualStyleBackColor = true;
            this.Button_Connect.Click += new System.EventHandler(this.Button_Connect_Click);
            // 
            // Button_Cancel
            // 
            this.Button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Button_Cancel.Location = new System.Drawing.Point(352, 456);
            this.Button_Cancel.Name = "Button_Cancel";
            this.Button_Cancel.Size = new System.Drawing.Size(137, 28);
            this.Button_Cancel.TabIndex = 5;
            this.Button_Cancel.Text = "キャンセル (&X)";
            this.Button_Cancel.UseVisualStyleBackColor = true;
            // 
            // GroupBox_TerminalProfile
            // 
            this.GroupBox_TerminalProfile.Controls.Add(this.Label_TagState);
            this.GroupBox_TerminalProfile.Controls.Add(this.Button_TerminalSetting);
            this.GroupBox_TerminalProfile.Controls.Add(this.ComboBox_TerminalProfile);
            this.GroupBox_TerminalProfile.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.GroupBox_TerminalProfile.Location = new System.Drawing.Point(11, 394);
            this.GroupBox_TerminalProfile.Name = "GroupBox_TerminalProfile";
            this.GroupBox_TerminalProfile.Size = new System.Drawing.Size(335, 90);
            this.GroupBox_TerminalProfile.TabIndex = 3;
            this.GroupBox_TerminalProfile.TabStop = false;
            this.GroupBox_TerminalProfile.Text = "ターミナル設定 プロファイル";
            // 
            // Label_TagState
            // 
            this.Label_TagState.Location = new System.Drawing.Point(13, 52);
            this.Label_TagState.Name = "Label_TagState";
            this.Label_TagState.Size = new System.Drawing.Size(306, 28);
            this.Label_TagState.TabIndex = 2;
            this.Label_TagState.Text = "この設定では送信・受信ともに時刻タグが付加されます";
            // 
            // Button_TerminalSetting
            // 
            this.Button_TerminalSetting.Location = new System.Drawing.Point(182, 22);
            this.Button_TerminalSetting.Name = "Button_TerminalSetting";
            this.Button_TerminalSetting.Size = new System.Drawing.Size(137, 22);
            this.Button_TerminalSetting.TabIndex = 1;
            this.Button_TerminalSetting.Text = "ターミナル設定 (&M)";
            this.Button_TerminalSetting.UseVisualStyleBackColor = true;
            this.Button_TerminalSetting.Click += new System.EventHandler(this.Button_TerminalSetting_Click);
            // 
            // ComboBox_TerminalProfile
            // 
            this.ComboBox_TerminalProfile.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBox_TerminalProfile.FormattingEnabled = true;
            this.ComboBox_TerminalProfile.Items.AddRange(new object[] {
            "(Default)"});
            this.ComboBox_TerminalProfile.Location = new System.Drawing.Point(12, 23);
            this.ComboBox_TerminalProfile.Name = "ComboBox_TerminalProfile";
            this.ComboBox_TerminalProfile.Size = new System.Drawing.Size(159, 20);
            this.ComboBox_TerminalProfile.TabIndex = 0;
            this.ComboBox_TerminalProfile.SelectedIndexChanged += new System.EventHandler(this.ComboBox_TerminalProfile_SelectedIndexChanged);
            // 
            // ConnectionConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(501, 497);
            this.Controls.Add(this.GroupBox_TerminalProfile);
            this.Controls.Add(this.Button_Cancel);
            this.Controls.Add(this.Button_Connect);
            this.Controls.Add(this.GroupBox_StartupLog);
            this.Controls.Add(this.GroupBox_WindowDispSet);
            this.Controls.Add(this.TabControl_Connection);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConnectionConfig";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ConnectionConfig";
            this.Load += new System.EventHandler(this.ConnectionConfig_Load);
            this.TabControl_Connection.ResumeLayout(false);
            this.TabPage_Serial.ResumeLayout(false);
            this.TabPage_Serial.PerformLayout();
            this.TabPage_TcpClient.ResumeLayout(false);
            this.TabPage_TcpClient.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDown_TcpClient_LocalPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDown_TcpClient_RemotePort)).EndInit();
            this.TabPage_TcpServer.ResumeLayout(false);
            this.TabPage_TcpServer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDown_TcpServer_LimitClientNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDown_TcpServer_LocalPort)).EndInit();
            this.TabPage_Udp.ResumeLayout(false);
            this.TabPage_Udp.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDown_Udp_LocalPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDown_Udp_RemotePort)).EndInit();
            this.GroupBox_WindowDispSet.ResumeLayout(false);
            this.GroupBox_WindowDispSet.PerformLayout();
            this.GroupBox_StartupLog.ResumeLayout(false);
            this.GroupBox_StartupLog.PerformLayout();
            this.GroupBox_TerminalProfile.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		
		#endregion

		#endregion
        #endregion

        #region コントロールのイベントハンドラ
        /// <summary>
        /// One chained assignment enables or disables all startup-log sub-controls together. They
        /// start disabled in the designer, matching the unchecked master box. Unchecking keeps
        /// their Checked states, which is why Connect ANDs each one with the master box.
        /// </summary>
        private void CheckBox_StartupLog_CheckedChanged(object sender, System.EventArgs e)
		{
			CheckBox_StartupLogTx.Enabled
				= CheckBox_StartupLogRxAsc.Enabled
				= CheckBox_StartupLogRxBin.Enabled
				= Label_LogFileName.Enabled
				= Label_LogFileExample.Enabled
				= TextBox_LogFileName.Enabled
				= Label_CurrentLogFolder.Enabled
                = Label_CurrentLogFolderTitle.Enabled
                = Button_ChangeLogFolder.Enabled
				= CheckBox_StartupLog.Checked;
		}
        /// <summary>
        /// Runs once before the dialog is shown. It localizes texts, rebuilds the combo lists,
        /// restores the last-used values from Global, applies the profile entry in profile mode,
        /// and last of all allocates the result arrays.
        /// </summary>
        private void ConnectionConfig_Load(object sender, System.EventArgs e)
        {
            this.Text = Global.SelectText("接続設定 - TunaTerm", "Connection Settings - TunaTerm");

            // シリアル設定画面の設定
            Label_Serial_ComPort.Text = Global.SelectText("接続ポート (&P)", "Connection &Port");
            // These texts replace the designer's labels, and the access-key letters also change,
            // for example baud rate moves from B to U.
            Label_Serial_BaudRate.Text = Global.SelectText("ボーレート (&U)", "Ba&ud Rate");
            Label_Serial_DataLength.Text = Global.SelectText("データ長 (&D)", "&Data Length");
            Label_Serial_StopBit.Text = Global.SelectText("ストップビット (&I)", "Stop B&it");
            Label_Serial_Parity.Text = Global.SelectText("パリティ (&R)", "Pa&rity");
            Label_Serial_FlowControl.Text = Global.SelectText("フロー制御 (&F)", "&Flow Control");
            // The list is rebuilt in the order None, Even, Odd, Space, Mark. Both restore switches
            // and SetupSerial depend on that index order (0 to 4).
            ComboBox_Serial_Parity.Items.Clear();
            ComboBox_Serial_Parity.Items.Add(Global.SelectText("なし", "None"));
            ComboBox_Serial_Parity.Items.Add(Global.SelectText("偶数", "Even"));
            ComboBox_Serial_Parity.Items.Add(Global.SelectText("奇数", "Odd"));
            ComboBox_Serial_Parity.Items.Add(Global.SelectText("スペース", "Space"));
            ComboBox_Serial_Parity.Items.Add(Global.SelectText("マーク", "Mark"));
            ComboBox_Serial_Parity.SelectedIndex = 0;
            // Removes the designer's fourth item and re-adds it localized, so "1", "1.5" and "2"
            // keep indices 0 to 2, which SetupSerial maps to StopBits values.
            ComboBox_Serial_StopBit.Items.RemoveAt(3);
            ComboBox_Serial_StopBit.Items.Add(Global.SelectText("なし", "None"));
            // Four entries, one more than the designer list: None, RTS/CTS, Xon/Xoff and both, at
            // indices 0 to 3. The Handshake switches and SetupSerial use that order.
            ComboBox_Serial_FlowControl.Items.Clear();
            ComboBox_Serial_FlowControl.Items.Add(Global.SelectText("なし", "None"));
            ComboBox_Serial_FlowControl.Items.Add("RTS/CTS");
            ComboBox_Serial_FlowControl.Items.Add("Xon/Xoff");
            ComboBox_Serial_FlowControl.Items.Add("RTS/CTS,Xon/Xoff");
            ComboBox_Serial_FlowControl.SelectedIndex = 0;

            // Gathers the port names of every slot in Global.Connection whose ClientTypeList entry
            // is Serial, scanning all Global.MaxConnection slots.
            System.Collections.Generic.List<string> using_ports = new System.Collections.Generic.List<string>();
            for (int i = 0; i < Global.MaxConnection; i++)
            {
                if (Global.ClientTypeList[i] == ClientConnectionType.Serial)
                {
                    using_ports.Add(((SerialConnection)Global.Connection[i]).SerialParam.Port);
                }
            }
            // Port names come from SerialPort.GetPortNames. In profile mode every port is listed,
            // and otherwise ports in using_ports are skipped.
            string[] names = SerialPort.GetPortNames();
            ComboBox_Serial_ComPort.Items.Clear();
            foreach (string name in names)
            {
                if (m_FromProfileConfig || !using_ports.Contains(name))
                {
                    ComboBox_Serial_ComPort.Items.Add(name);
                }
            }
            // With at least one port the first is preselected. With none, the serial page's labels
            // and combos are disabled and the port text stays empty, which SetupSerial rejects.
            if (ComboBox_Serial_ComPort.Items.Count > 0)
            {
                ComboBox_Serial_ComPort.SelectedIndex = 0;
            }
            else
            {
                Label_Serial_ComPort.Enabled = Label_Serial_BaudRate.Enabled = Label_Serial_Bps.Enabled = Label_Serial_DataLength.Enabled
                    = Label_Serial_FlowControl.Enabled = Label_Serial_Parity.Enabled = Label_Serial_StopBit.Enabled = false;
                ComboBox_Serial_ComPort.Enabled = ComboBox_Serial_DataLength.Enabled = ComboBox_Serial_FlowControl.Enabled
                    = ComboBox_Serial_Parity.Enabled = ComboBox_Serial_Speed.Enabled = ComboBox_Serial_StopBit.Enabled = false;
            }

            // Restores the previous serial setup. The port is restored only if it is still listed,
            // while speed and data length are written as text, so DataBits 7 becomes "7 bit", the
            // form SetupSerial parses back.
            if (Global.LastSerialSet != null)
            {
                if (ComboBox_Serial_ComPort.Items.Contains(Global.LastSerialSet.Port))
                {
                    ComboBox_Serial_ComPort.Text = Global.LastSerialSet.Port;
                }
                ComboBox_Serial_Speed.Text = Global.LastSerialSet.BaudRate.ToString();
                ComboBox_Serial_DataLength.Text = Global.LastSerialSet.DataBits.ToString() + " bit";
                // Each enum value picks its index in the rebuilt list. A value not listed in the
                // switch leaves the index set earlier.
                switch (Global.LastSerialSet.StopBits)
                {
                    case System.IO.Ports.StopBits.One:
                        ComboBox_Serial_StopBit.SelectedIndex = 0;
                        break;
                    case System.IO.Ports.StopBits.OnePointFive:
                        ComboBox_Serial_StopBit.SelectedIndex = 1;
                        break;
                    case System.IO.Ports.StopBits.Two:
                        ComboBox_Serial_StopBit.SelectedIndex = 2;
                        break;
                    case System.IO.Ports.StopBits.None:
                        ComboBox_Serial_StopBit.SelectedIndex = 3;
                        break;
                }
                switch (Global.LastSerialSet.Parity)
                {
                    case System.IO.Ports.Parity.None:
                        ComboBox_Serial_Parity.SelectedIndex = 0;
                        break;
                    case System.IO.Ports.Parity.Even:
                        ComboBox_Serial_Parity.SelectedIndex = 1;
                        break;
                    case System.IO.Ports.Parity.Odd:
                        ComboBox_Serial_Parity.SelectedIndex = 2;
                        break;
                    case System.IO.Ports.Parity.Space:
                        ComboBox_Serial_Parity.SelectedIndex = 3;
                        break;
                    case System.IO.Ports.Parity.Mark:
                        ComboBox_Serial_Parity.SelectedIndex = 4;
                        break;
                }
                switch (Global.LastSerialSet.Handshake)
                {
                    case System.IO.Ports.Handshake.None:
                        ComboBox_Serial_FlowControl.SelectedIndex = 0;
                        break;
                    case System.IO.Ports.Handshake.RequestToSend:
                        ComboBox_Serial_FlowControl.SelectedIndex = 1;
                        break;
                    case System.IO.Ports.Handshake.XOnXOff:
                        ComboBox_Serial_FlowControl.SelectedIndex = 2;
                        break;
                    case System.IO.Ports.Handshake.RequestToSendXOnXOff:
                        ComboBox_Serial_FlowControl.SelectedIndex = 3;
                        break;
                }
            }

            // "(Default)" always sits at index 0, followed by the stored profiles in store order,
            // so store entry i shows at index i+1. Setting index 0 fires SelectedIndexChanged,
            // which fills Label_TagState.
            ComboBox_TerminalProfile.Items.Clear();
            ComboBox_TerminalProfile.Items.Add("(Default)");
            foreach (TerminalProfile profile in Global.TerminalProfileStore)
            {
                ComboBox_TerminalProfile.Items.Add(profile.ProfileName);
            }
            ComboBox_TerminalProfile.SelectedIndex = 0;
            // LastTerminalProfile is the profile name string saved by Connect, so selection is by
            // matching name. Connect sets it to null when the default was used.
            if (Global.LastTerminalProfile != null)
            {
                ComboBox_TerminalProfile.SelectedItem = Global.LastTerminalProfile;
            }

            // リモートホストの設定
            Label_TcpClient_Address.Text = Label_Udp_Address.Text = Global.SelectText("接続先 (&N)　：ホスト名かIPアドレスで指定",
                "Address (&N) : Enter host name or IP address");
            // The TCP client and UDP pages share these texts through chained assignments.
            Label_TcpClient_RemotePort.Text = Label_Udp_RemotePort.Text = Global.SelectText("リモートポート (&P)　：1～65535で指定",
                "Remote &Port : Enter integer between 1 and 65535");
            Label_TcpClient_LocalPort.Text = Label_Udp_LocalPort.Text = Global.SelectText("ローカルポート (&Q)　：0～65535で指定\n0の場合は空きポートが任意に設定されます",
                "Local Port (&Q) : Enter integer between 0 and 65535. If 0, some port not in use will be automatically assigned.");
            CheckBox_Udp_Broadcast.Text = Global.SelectText("ブロードキャスト許可 (&R)", "Allow B&roadcast");

            // リモートホストの設定済みの項目も復活しておこう
            for (int i = Global.AddressMem.Count - 1; i >= 0; i--)
            {
                // The loop runs backwards so the newest addresses, appended last by Connect, are
                // added first. The Contains checks drop the duplicates that Connect adds on every
                // successful setup.
                if (!ComboBox_TcpClient_Address.Items.Contains(Global.AddressMem[i]))
                {
                    ComboBox_TcpClient_Address.Items.Add(Global.AddressMem[i]);
                }
				if (!ComboBox_Udp_Address.Items.Contains(Global.AddressMem[i]))
				{
					ComboBox_Udp_Address.Items.Add(Global.AddressMem[i]);
				}
            }
            // TcpClientの設定
            if (Global.LastTcpClientSet != null)
            {
                // Both radio buttons are set explicitly so the pair matches UseIPv6.
                // NumericUpDown.Value throws if the number lies outside Minimum..Maximum, which is
                // 1 to 65535 for the remote port and 0 to 65535 for the local port.
                ComboBox_TcpClient_Address.Text = Global.LastTcpClientSet.RemoteHostName;
                RadioButton_TcpClient_IPv4.Checked = !Global.LastTcpClientSet.UseIPv6;
                RadioButton_TcpClient_IPv6.Checked = Global.LastTcpClientSet.UseIPv6;
                NumericUpDown_TcpClient_RemotePort.Value = Global.LastTcpClientSet.RemotePort;
                NumericUpDown_TcpClient_LocalPort.Value = Global.LastTcpClientSet.LocalPort;
            }
            // Udpの設定
            if (Global.LastUdpSet != null)
            {
                // Same restore as for the TCP client, plus the broadcast flag.
                ComboBox_Udp_Address.Text = Global.LastUdpSet.RemoteHostName;
                RadioButton_Udp_IPv4.Checked = !Global.LastUdpSet.UseIPv6;
                RadioButton_Udp_IPv6.Checked = Global.LastUdpSet.UseIPv6;
                NumericUpDown_Udp_RemotePort.Value = Global.LastUdpSet.RemotePort;
                NumericUpDown_Udp_LocalPort.Value = Global.LastUdpSet.LocalPort;
                CheckBox_Udp_Broadcast.Checked = Global.LastUdpSet.AllowBroadcast;
            }

			// TcpServerの設定
            Label_TcpServer_LocalPort.Text = Global.SelectText("ローカルポート (&P)　：1～65535で指定", "Local &Port : Enter integer between 1 and 65535");
            // Outside profile mode only the IP version and port are restored below, so the client
            // limit, header and divide-log options keep their designer defaults of 10, checked and
            // checked.
            Label_TcpServer_LimitClientNum.Text = Global.SelectText("クライアント制限数 (&Q)", "Maximum client number (&Q)");
			CheckBox_TcpServer_AddHeader.Text = Global.SelectText("受信時にクライアント識別ヘッダを付加する (&H)", "Add client identification &header when some data were received");
			CheckBox_TcpServer_DivideLog.Text = Global.SelectText("クライアントごとにログを分ける (&M)", "&Make specific log files for every client");
			if (Global.LastTcpServerSet != null)
			{
                RadioButton_TcpServer_IPv4.Checked = !Global.LastTcpServerSet.UseIPv6;
                RadioButton_TcpServer_IPv6.Checked = Global.LastTcpServerSet.UseIPv6;
                NumericUpDown_TcpServer_LocalPort.Value = Global.LastTcpServerSet.LocalPort;
			}

			// ウィンドウ設定
		    GroupBox_WindowDispSet.Enabled = !m_FromProfileConfig;
            // The group is disabled in profile mode, yet its checkboxes are still filled from the
            // profile below, and Connect still reads them.
            GroupBox_WindowDispSet.Text = Global.SelectText("ウィンドウ表示設定", "Window Display Setting");
            Label_DispWindow.Text = Global.SelectText("表示するウィンドウ", "Window to display");
            CheckBox_DispTx.Text = Global.SelectText("送信ウィンドウ (&S)", "TX Window (&S)");
            CheckBox_DispRxAsc.Text = Global.SelectText("受信ASCIIウィンドウ (&A)", "RX &ASCII Window");
            CheckBox_DispRxBin.Text = Global.SelectText("受信BINARYウィンドウ (&B)", "RX &BINARY Window");
            Label_AlignDirection.Text = Global.SelectText("ウィンドウの並ぶ方向", "Direction of window alignment");
            RadioButton_DispVertical.Text = Global.SelectText("垂直方向に並べて表示 (&V)", "Tile &vertically");
            RadioButton_DispHorizontal.Text = Global.SelectText("水平方向に並べて表示 (&Z)", "Tile hori&zontally");
			// LastShowWindow is indexed by WindowKind, in the same order as m_DispWindow.
			CheckBox_DispTx.Checked = Global.LastShowWindow[(int)WindowKind.Tx];
			CheckBox_DispRxAsc.Checked = Global.LastShowWindow[(int)WindowKind.RxAscii];
			CheckBox_DispRxBin.Checked = Global.LastShowWindow[(int)WindowKind.RxBinary];

			// Any stored mode other than Horizontal shows the vertical option.
			if (Global.WindowArrangeMode == WindowArrangeMode.Horizontal)
			{
				RadioButton_DispHorizontal.Checked = true;
			}
			else
			{
				RadioButton_DispVertical.Checked = true;
			}
			GroupBox_StartupLog.Text = Global.SelectText("スタートアップログ", "Startup Log");
            CheckBox_StartupLog.Text = Global.SelectText("接続と同時にログを取る (&G)", "Start lo&gging when connected");
            Label_LogFileName.Text = Global.SelectText("ログファイル名（拡張子を除く） (&E)", "Log file name without &extension");
            // The example uses the current time in yyMMdd_HHmm form (two-digit year, month, day,
            // an underscore, then 24-hour hour and minute), so it changes each time the dialog
            // opens.
            Label_LogFileExample.Text = Global.SelectText("%TIME% はログ開始時刻に変換されます。\n例：" + System.DateTime.Now.ToString("yyMMdd_HHmm"),
                "%TIME% will be converted into time of logging start. e.g. : " + System.DateTime.Now.ToString("yyMMdd_HHmm"));
            Label_CurrentLogFolderTitle.Text = Global.SelectText("現在設定されているログフォルダ", "Current log folder");
            Button_ChangeLogFolder.Text = Global.SelectText("ログフォルダの変更 (&C)", "&Change log folder");
            CheckBox_StartupLogTx.Text = Global.SelectText("送信ウィンドウ", "TX Window");
            CheckBox_StartupLogRxAsc.Text = Global.SelectText("受信ASCIIウィンドウ", "RX ASCII Window");
            CheckBox_StartupLogRxBin.Text = Global.SelectText("受信BINARYウィンドウ", "RX BINARY Window");
            // LastLogSettings keeps the master flag at [0], and Tx, RxAscii and RxBinary at [1] to
            // [3], one slot later than the WindowKind-indexed LogRequired arrays. Changing the
            // master box here triggers CheckBox_StartupLog_CheckedChanged.
            CheckBox_StartupLog.Checked = Global.LastLogSettings[0];
            CheckBox_StartupLogTx.Checked = Global.LastLogSettings[1];
            CheckBox_StartupLogRxAsc.Checked = Global.LastLogSettings[2];
            CheckBox_StartupLogRxBin.Checked = Global.LastLogSettings[3];
            TextBox_LogFileName.Text = Global.LastLogFileBase;
			Label_CurrentLogFolder.Text = Global.LastLogDirectory;

            // ターミナルタグ
            GroupBox_TerminalProfile.Text = Global.SelectText("ターミナル設定 プロファイル", "Terminal Profile");
            Button_TerminalSetting.Text = Global.SelectText("ターミナル設定... (&T)", "&Terminal Setting...");


            // プロファイル設定から呼ばれた場合
            if (m_FromProfileConfig)
            {
                // In profile mode the first non-null entry, in the order serial, TCP client, TCP
                // server, UDP, picks the tab and fills it. Values from the Global.Last* restore
                // stay on the other tabs.
                Button_Connect.Text = Global.SelectText("設定終了 (&O)", "Finish (&O)");
                if (m_Profile.SerialParams[m_ProfileIndex] != null)
                {
                    TabControl_Connection.SelectedIndex = 0;
                    // The port is written as text even when it is not in the detected list.
                    ComboBox_Serial_ComPort.Text = m_Profile.SerialParams[m_ProfileIndex].Port;
                    ComboBox_Serial_Speed.Text = m_Profile.SerialParams[m_ProfileIndex].BaudRate.ToString();
                    // Unlike the Global.LastSerialSet restore, this switch has no None case, so
                    // StopBits.None leaves the index chosen earlier.
                    switch (m_Profile.SerialParams[m_ProfileIndex].StopBits)
                    {
                        case System.IO.Ports.StopBits.One:
                            ComboBox_Serial_StopBit.SelectedIndex = 0;
                            break;
                        case System.IO.Ports.StopBits.OnePointFive:
                            ComboBox_Serial_StopBit.SelectedIndex = 1;
                            break;
                        case System.IO.Ports.StopBits.Two:
                            ComboBox_Serial_StopBit.SelectedIndex = 2;
                            break;
                    }
                    switch (m_Profile.SerialParams[m_ProfileIndex].Parity)
                    {
                        case System.IO.Ports.Parity.None:
                            ComboBox_Serial_Parity.SelectedIndex = 0;
                            break;
                        case System.IO.Ports.Parity.Even:
                            ComboBox_Serial_Parity.SelectedIndex = 1;
                            break;
                        case System.IO.Ports.Parity.Odd:
                            ComboBox_Serial_Parity.SelectedIndex = 2;
                            break;
                        case System.IO.Ports.Parity.Space:
                            ComboBox_Serial_Parity.SelectedIndex = 3;
                            break;
                        case System.IO.Ports.Parity.Mark:
                            ComboBox_Serial_Parity.SelectedIndex = 4;
                            break;
                    }
                    ComboBox_Serial_DataLength.Text = m_Profile.SerialParams[m_ProfileIndex].DataBits.ToString() + " bit";
                    switch (m_Profile.SerialParams[m_ProfileIndex].Handshake)
                    {
                        case System.IO.Ports.Handshake.None:
                            ComboBox_Serial_FlowControl.SelectedIndex = 0;
                            break;
                        case System.IO.Ports.Handshake.RequestToSend:
                            ComboBox_Serial_FlowControl.SelectedIndex = 1;
                            break;
                        case System.IO.Ports.Handshake.XOnXOff:
                            ComboBox_Serial_FlowControl.SelectedIndex = 2;
                            break;
                        case System.IO.Ports.Handshake.RequestToSendXOnXOff:
                            ComboBox_Serial_FlowControl.SelectedIndex = 3;
                            break;
                    }
                }
                else if (m_Profile.TcpClientParams[m_ProfileIndex] != null)
                {
                    // Only the IPv6 button is written here. SetupTcpClient reads only that button
                    // to decide the address family.
                    TabControl_Connection.SelectedIndex = 1;
                    ComboBox_TcpClient_Address.Text = m_Profile.TcpClientParams[m_ProfileIndex].RemoteHostName;
                    RadioButton_TcpClient_IPv6.Checked = m_Profile.TcpClientParams[m_ProfileIndex].UseIPv6;
                    NumericUpDown_TcpClient_RemotePort.Value = m_Profile.TcpClientParams[m_ProfileIndex].RemotePort;
                    NumericUpDown_TcpClient_LocalPort.Value = m_Profile.TcpClientParams[m_ProfileIndex].LocalPort;
                }
                else if (m_Profile.TcpServerParams[m_ProfileIndex] != null)
                {
                    TabControl_Connection.SelectedIndex = 2;
                    NumericUpDown_TcpServer_LocalPort.Value = m_Profile.TcpServerParams[m_ProfileIndex].LocalPort;
                    // The client limit, header and divide-log options come from per-index arrays
                    // of the profile, not from TcpServerParams.
                    NumericUpDown_TcpServer_LimitClientNum.Value = m_Profile.MaxClient[m_ProfileIndex];
                    CheckBox_TcpServer_AddHeader.Checked = m_Profile.AddHeader[m_ProfileIndex];
                    CheckBox_TcpServer_DivideLog.Checked = m_Profile.DivideLog[m_ProfileIndex];
                    RadioButton_TcpServer_IPv6.Checked = m_Profile.TcpServerParams[m_ProfileIndex].UseIPv6;
                }
                else if (m_Profile.UdpParams[m_ProfileIndex] != null)
                {
                    TabControl_Connection.SelectedIndex = 3;
                    ComboBox_Udp_Address.Text = m_Profile.UdpParams[m_ProfileIndex].RemoteHostName;
                    RadioButton_Udp_IPv6.Checked = m_Profile.UdpParams[m_ProfileIndex].UseIPv6;
                    CheckBox_Udp_Broadcast.Checked = m_Profile.UdpParams[m_ProfileIndex].AllowBroadcast;
                    NumericUpDown_Udp_RemotePort.Value = m_Profile.UdpParams[m_ProfileIndex].RemotePort;
                    NumericUpDown_Udp_LocalPort.Value = m_Profile.UdpParams[m_ProfileIndex].LocalPort;
                }
				// ログ設定
                CheckBox_StartupLogTx.Checked = m_Profile.LogRequired[m_ProfileIndex][(int)WindowKind.Tx];
                // The profile's LogRequired entry is indexed by WindowKind, like the LogRequired
                // array built by Connect.
                CheckBox_StartupLogRxAsc.Checked = m_Profile.LogRequired[m_ProfileIndex][(int)WindowKind.RxAscii];
                CheckBox_StartupLogRxBin.Checked = m_Profile.LogRequired[m_ProfileIndex][(int)WindowKind.RxBinary];
                // The master box is rebuilt from the per-window flags. For example, Tx false,
                // RxAscii true and RxBinary false give a checked master box, which also enables
                // the sub-controls through the CheckedChanged handler.
                CheckBox_StartupLog.Checked = CheckBox_StartupLogTx.Checked || CheckBox_StartupLogRxAsc.Checked || CheckBox_StartupLogRxBin.Checked;
                // A null or empty file base falls back to the designer default "%TIME%".
                if (m_Profile.LogFileBase[m_ProfileIndex] == null || m_Profile.LogFileBase[m_ProfileIndex] == "")
                {
                    TextBox_LogFileName.Text = "%TIME%";
                }
                else
                {
                    TextBox_LogFileName.Text = m_Profile.LogFileBase[m_ProfileIndex];
                }
                // A null or empty folder falls back to the current user's desktop path.
                if (m_Profile.LogFolders[m_ProfileIndex] == null || m_Profile.LogFolders[m_ProfileIndex] == "")
                {
                    Label_CurrentLogFolder.Text = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                }
                else
                {
                    Label_CurrentLogFolder.Text = m_Profile.LogFolders[m_ProfileIndex];
                }

                // ターミナルプロファイル
                if (m_Profile.TmProfiles[m_ProfileIndex] != null)
                {
                    // The profile is selected by name. A null entry keeps the selection made
                    // earlier from LastTerminalProfile.
                    ComboBox_TerminalProfile.Text = m_Profile.TmProfiles[m_ProfileIndex];
                }

                // ウィンドウ表示設定を読み込む
                CheckBox_DispTx.Checked = m_Profile.DispWindow[m_ProfileIndex][(int)WindowKind.Tx];
                // The window flags are applied even though the group is disabled in profile mode,
                // so Connect returns the profile's own choice.
                CheckBox_DispRxAsc.Checked = m_Profile.DispWindow[m_ProfileIndex][(int)WindowKind.RxAscii];
                CheckBox_DispRxBin.Checked = m_Profile.DispWindow[m_ProfileIndex][(int)WindowKind.RxBinary];
			}
			else
			{
	            // LastSelectedTab is written by Connect from SelectedIndex, so it always holds a
	            // tab index from an earlier session of this dialog.
	            Button_Connect.Text = Global.SelectText("接続 (&O)", "C&onnect");
				// 前回どれだったかを表示する
				TabControl_Connection.SelectedIndex = Global.LastSelectedTab;
			}

            Button_Cancel.Text = Global.SelectText("キャンセル (&X)", "Cancel (&X)");

            // These arrays are created at the end of Load, so Button_Connect_Click relies on Load
            // having run before it. Each holds three flags indexed by WindowKind.
            m_LogRequired = new bool[ChildWindow.WindowNum];
            m_DispWindow = new bool[ChildWindow.WindowNum];
		}

		/// <summary>
		/// 「接続」ボタンのクリックイベント
		/// </summary>
		/// <param name="sender">イベントソース</param>
		/// <param name="e">E</param>
		private void Button_Connect_Click(object sender, System.EventArgs e)
		{
            // Refuses a setup with no window shown. It returns before anything is stored, so the
            // dialog stays open and Configured keeps its prior value.
            if (!CheckBox_DispTx.Checked && !CheckBox_DispRxAsc.Checked && !CheckBox_DispRxBin.Checked)
            {
                MainForm.ShowMessageBox(Global.SelectText("ウィンドウを一つも表示せずに接続することはできません。",
                    "You cannot setup any connection with no windows."), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The TCP server extras are reset on every click, so other connection types report
            // false, false and 10.
            m_NeedClientLog = false;
            m_AddHeader = false;
            m_MaxClient = 10;

			// The tab index selects the connection type (0 serial, 1 TCP client, 2 TCP server, 3
			// UDP), matching the order the designer adds the pages.
			switch (TabControl_Connection.SelectedIndex)
			{
				// ここで各インスンスを生成してしまおう。
				case 0:
                    m_SerialParams = SetupSerial();
                    // A null result means SetupSerial has already shown its error box. Only a
                    // successful setup is remembered in Global.
                    m_Configured = (m_SerialParams != null);
                    if (m_Configured)
                    {
                        Global.LastSerialSet = m_SerialParams;
                    }
                    break;
				case 1:
                    m_TcpClientParams = SetupTcpClient();
                    m_Configured = (m_TcpClientParams != null);
                    if (m_Configured)
                    {
                        // The host name is appended on every success, even if already present, and
                        // Load removes the duplicates when it fills the combos.
                        Global.AddressMem.Add(m_TcpClientParams.RemoteHostName);
                        Global.LastTcpClientSet = m_TcpClientParams;
                    }
                    break;
				case 2:
                    m_TcpServerParams = SetupTcpServer();
                    m_Configured = (m_TcpServerParams != null);
                    // These three values are copied from the controls whether or not
                    // SetupTcpServer succeeded.
                    m_NeedClientLog = CheckBox_TcpServer_DivideLog.Checked;
                    m_AddHeader = CheckBox_TcpServer_AddHeader.Checked;
                    m_MaxClient = (int)NumericUpDown_TcpServer_LimitClientNum.Value;
                    if (m_Configured)
                    {
                        Global.LastTcpServerSet = m_TcpServerParams;
                    }
                    break;
				case 3:
                    m_UdpParams = SetupUdp();
                    m_Configured = (m_UdpParams != null);
                    if (m_Configured)
                    {
                        Global.AddressMem.Add(m_UdpParams.RemoteHostName);
                        Global.LastUdpSet = m_UdpParams;
                    }
                    break;
				default:
					break;
			}

			// 前回設定したものを表示
			Global.LastSelectedTab = TabControl_Connection.SelectedIndex;

            // Log, terminal-profile and window settings are stored and remembered even when the
            // connection setup failed, because this code runs for every tab result.
            m_LogFolder = Global.LastLogDirectory = Label_CurrentLogFolder.Text;
            m_FileBase = Global.LastLogFileBase = TextBox_LogFileName.Text;
            // Each window's log flag is ANDed with the master box, since the sub-boxes keep their
            // Checked state while disabled.
            m_LogRequired[(int)WindowKind.Tx] = CheckBox_StartupLog.Checked && CheckBox_StartupLogTx.Checked;
            m_LogRequired[(int)WindowKind.RxAscii] = CheckBox_StartupLog.Checked && CheckBox_StartupLogRxAsc.Checked;
            m_LogRequired[(int)WindowKind.RxBinary] = CheckBox_StartupLog.Checked && CheckBox_StartupLogRxBin.Checked;
			Global.LastLogSettings[0] = CheckBox_StartupLog.Checked;
			Global.LastLogSettings[1] = CheckBox_StartupLogTx.Checked;
			Global.LastLogSettings[2] = CheckBox_StartupLogRxAsc.Checked;
			Global.LastLogSettings[3] = CheckBox_StartupLogRxBin.Checked;

            // A null lookup result falls back to TerminalProfile.GetDefaultProfile and clears
            // LastTerminalProfile, so the next Load leaves "(Default)" selected.
            m_TerminalProfile = Global.GetTerminalProfile(ComboBox_TerminalProfile.Text);
            if (m_TerminalProfile == null)
            {
                m_TerminalProfile = TerminalProfile.GetDefaultProfile();
                Global.LastTerminalProfile = null;
            }
            else
            {
                Global.LastTerminalProfile = m_TerminalProfile.ProfileName;
            }

			// ウィンドウ設定を記録する
			m_WindowMode = RadioButton_DispVertical.Checked ? WindowArrangeMode.Vertical : WindowArrangeMode.Horizontal;
            // Each chained assignment writes the same flag to the result array and to
            // Global.LastShowWindow, both indexed by WindowKind.
            m_DispWindow[(int)WindowKind.Tx] = Global.LastShowWindow[(int)WindowKind.Tx] = CheckBox_DispTx.Checked;
            m_DispWindow[(int)WindowKind.RxAscii] = Global.LastShowWindow[(int)WindowKind.RxAscii] = CheckBox_DispRxAsc.Checked;
			m_DispWindow[(int)WindowKind.RxBinary] = Global.LastShowWindow[(int)WindowKind.RxBinary] = CheckBox_DispRxBin.Checked;

            // The dialog closes even when setup failed. Connect sets no DialogResult, so callers
            // must check Configured to learn the outcome.
            Close();
		}

		/// <summary>
		/// シリアルの設定を取得する
		/// </summary>
		/// <returns>シリアル設定インスタンス。取得出来なければnull。</returns>
		private SerialParameters SetupSerial()
		{
			// ストップビット
			StopBits stopBits = StopBits.One;
            // Index 1 maps to OnePointFive and index 2 to Two. Any other index, including -1 when
            // typed text matches no item, keeps StopBits.One.
            switch (ComboBox_Serial_StopBit.SelectedIndex)
            {
				case 1:
					stopBits = StopBits.OnePointFive;
					break;
				case 2:
					stopBits = StopBits.Two;
					break;
			} // ストップビット

			Parity parity = Parity.None;
            // Indices 1 to 4 map to Even, Odd, Space and Mark. Anything else, including -1, keeps
            // Parity.None.
            switch (ComboBox_Serial_Parity.SelectedIndex)
			{
                case 1:
					parity = Parity.Even;
					break;
                case 2:
					parity = Parity.Odd;
					break;
                case 3:
					parity = Parity.Space;
					break;
                case 4:
					parity = Parity.Mark;
					break;
            } // パリティ

			Handshake flowControl = Handshake.None;
            // Indices 1 to 3 map to RTS/CTS, Xon/Xoff and both. Anything else keeps
            // Handshake.None.
            switch (ComboBox_Serial_FlowControl.SelectedIndex)
			{
				case 1:
					flowControl = Handshake.RequestToSend;
					break;
				case 2:
					flowControl = Handshake.XOnXOff;
					break;
				case 3:
					flowControl = Handshake.RequestToSendXOnXOff;
					break;
			}

			try
			{
                // An empty port name, as when no port was found, is thrown into the same catch so
                // it gets the same error box.
                if (ComboBox_Serial_ComPort.Text == "")
                {
                    throw new Exception();
                }
                // int.Parse throws on non-numeric speed text, which leads to the error box. Data
                // length parses only the first character, so "7 bit" gives 7. Any exception from
                // the SerialParameters constructor also ends in the catch.
                return new SerialParameters(ComboBox_Serial_ComPort.Text,
				                  int.Parse(ComboBox_Serial_Speed.Text),
				                  stopBits,
				                  int.Parse(ComboBox_Serial_DataLength.Text.Substring(0, 1)),
				                  parity, flowControl);
			}
			catch
			{
                // Reports the problem and returns null, which Button_Connect_Click turns into
                // Configured = false.
                MainForm.ShowMessageBox(Global.SelectText("不正な設定があります。",
                                    "There are some invalid settings."),
								"Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return null;
			}
		}

		/// <summary>
		/// UDPの設定を取得する
		/// </summary>
		/// <returns>UDP設定インスタンス。取得出来なければnull。</returns>
		private UdpParameters SetupUdp()
		{
			try
			{
				// The decimal spinner values fit in int because the spinners are limited to
				// 0..65535. Any exception from the constructor, including the host-name resolution
				// failure the message mentions, is caught below.
				UdpParameters udp =  new UdpParameters(RadioButton_Udp_IPv6.Checked, CheckBox_Udp_Broadcast.Checked, ComboBox_Udp_Address.Text, (int)NumericUpDown_Udp_RemotePort.Value);
				// The local port is set after construction. Per the page's label text, 0 means any
				// free port.
				udp.SetLocalPort((int)NumericUpDown_Udp_LocalPort.Value);
                return udp;
			}
			catch
            {
                MainForm.ShowMessageBox(Global.SelectText("不正な設定があります。\nホスト名をIPアドレスに変換できない場合にもこのエラーは発生します。",
                                    "There are some invalid settings.\nFailing to resolve the given host name into the IP address also causes this error."),
                                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return null;
			}
		}

		/// <summary>
		/// TCP Serverの設定を取得する
		/// </summary>
		/// <returns>TCP Server設定インスタンス。取得出来なければnull。</returns>
		private TcpServerParameters SetupTcpServer()
		{
			try
			{
                // Only the IP version and port go into this object. The client limit and the
                // header and log options are passed on through separate properties of the dialog.
                return new TcpServerParameters(RadioButton_TcpServer_IPv6.Checked, (int)NumericUpDown_TcpServer_LocalPort.Value);
			}
            catch
            {
                MainForm.ShowMessageBox(Global.SelectText("不正な設定があります。",
                                    "There are some invalid settings."),
                                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
			}
		}

		/// <summary>
		/// TCP Clientの設定を取得する
		/// </summary>
		/// <returns>TCP Client設定インスタンス。取得出来なければnull。</returns>
		private TcpClientParameters SetupTcpClient()
		{
			try
			{
				// Built like the UDP parameters, minus the broadcast flag. A failed constructor or
				// SetLocalPort call returns null after the message box.
				TcpClientParameters tcp = new TcpClientParameters(RadioButton_TcpClient_IPv6.Checked, ComboBox_TcpClient_Address.Text, (int)NumericUpDown_TcpClient_RemotePort.Value);
				tcp.SetLocalPort((int)NumericUpDown_TcpClient_LocalPort.Value);
                return tcp;
			}
            catch
            {
                MainForm.ShowMessageBox(Global.SelectText("不正な設定があります。\nホスト名をIPアドレスに変換できない場合にもこのエラーは発生します。",
                                    "There are some invalid settings.\nFailing to resolve the given host name into the IP address also causes this error."),
                                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
			}
        }

        /// <summary>
        /// Uses the folder dialog shared through Global and preselects the folder currently shown.
        /// Cancelling leaves the label unchanged, and the new path takes effect only when Connect
        /// copies the label text.
        /// </summary>
        private void Button_ChangeLogFolder_Click(object sender, EventArgs e)
        {
            Global.FolderBrowserDialog_LogFolder.Description
                = Global.SelectText("ログファイルを保存するフォルダを選択してください。",
                "Select the folder to save log files.");
            Global.FolderBrowserDialog_LogFolder.SelectedPath = Label_CurrentLogFolder.Text;
            if (Global.FolderBrowserDialog_LogFolder.ShowDialog(this) == DialogResult.OK)
            {
                Label_CurrentLogFolder.Text = Global.FolderBrowserDialog_LogFolder.SelectedPath;
            }
            return;
        }

        /// <summary>
        /// Opens TerminalConfig, passing true. On any result other than Abort it rebuilds the list
        /// the same way Load does, with "(Default)" first, and selects form.LastSelectedProfile as
        /// an index into that list. The form is disposed afterwards in both cases.
        /// </summary>
        private void Button_TerminalSetting_Click(object sender, EventArgs e)
        {
            TerminalConfig form = new TerminalConfig(true);
            if (form.ShowDialog(this) != DialogResult.Abort)
            {
                ComboBox_TerminalProfile.Items.Clear();
                ComboBox_TerminalProfile.Items.Add("(Default)");
                foreach (TerminalProfile profile in Global.TerminalProfileStore)
                {
                    ComboBox_TerminalProfile.Items.Add(profile.ProfileName);
                }
                ComboBox_TerminalProfile.SelectedIndex = form.LastSelectedProfile;
            }
            form.Dispose();
        }

        /// <summary>
        /// Index 0 always means no time tags. For other entries the profile is looked up by its
        /// displayed name, and a null result leaves the label text unchanged.
        /// </summary>
        private void ComboBox_TerminalProfile_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ComboBox_TerminalProfile.SelectedIndex == 0)
            {
                Label_TagState.Text = Global.SelectText("この設定では時刻タグが付加されません",
                    "No time tags will be added with this profile");
                return;
            }
            TerminalProfile profile = Global.GetTerminalProfile(ComboBox_TerminalProfile.Text);
            if (profile != null)
            {
                // The two flags give four messages. Both set means tags in TX and RX windows, RX
                // only or TX only means tags in one kind, and neither means no tags.
                if (profile.UseTxTimeTag && profile.UseRxTimeTag)
                {
                    Label_TagState.Text = Global.SelectText("この設定では送信・受信ともに時刻タグが付加されます",
                        "Time tags will be added both in TX and RX windows with this profile");
                }
                else if (profile.UseRxTimeTag)
                {
                    Label_TagState.Text = Global.SelectText("この設定では受信のみに時刻タグが付加されます",
                        "Time tags will be added only in RX windows with this profile");
                }
                else if (profile.UseTxTimeTag)
                {
                    Label_TagState.Text = Global.SelectText("この設定では送信のみに時刻タグが付加されます",
                        "Time tags will be added only in TX window with this profile");
                }
                else
                {
                    Label_TagState.Text = Global.SelectText("この設定では時刻タグが付加されません",
                        "No time tags will be added with this profile");
                }
            }
        }

        #endregion
    }
}
