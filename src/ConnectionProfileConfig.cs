using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace TunaTerm
{
	/// <summary>
	/// 接続プロファイルの設定ダイアログ
	/// </summary>
	public class ConnectionProfileConfig : Form
	{
		// メニューから呼ばれた (接続可能) かどうか
		private bool m_ConnectMode;
		// 最初に選択するプロファイル名
		private string m_InitialProfile;

		/// <summary>
		/// Set only by Button_Connect_Click. Button_Close, Escape (CancelButton) and the title bar
		/// leave it false.
		/// </summary>
		private bool m_TryConnect = false;
		/// <summary>
		/// 「接続」で閉じられたときのみ true
		/// </summary>
		public bool TryConnect
		{
			get { return m_TryConnect; }
		}

		/// <summary>
		/// Refreshed by UpdateConnectionList on every selection change. Rename, Delete, Edit and
		/// the caller after the dialog closes all act on this object.
		/// </summary>
		private ConnectionProfile m_SelectedConnectionProfile = null;
		/// <summary>
		/// 選択中のプロファイル (TryConnect が true なら null ではない)
		/// </summary>
		public ConnectionProfile SelectedConnectionProfile
		{
			get { return m_SelectedConnectionProfile; }
		}

		private IContainer components = null;
		private Label Label_Profiles;
		private ListBox ListBox_Profiles;
		private Button Button_AddProfile;
		private Button Button_RenameProfile;
		private Button Button_DeleteProfile;
		private Label Label_Connections;
		private ListBox ListBox_Connections;
		private Button Button_EditConnection;
		private Button Button_Connect;
		private Button Button_Close;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="connectMode">接続ボタンを使用するなら true</param>
		/// <param name="profileName">最初に選択するプロファイル名 (なければ null)</param>
		public ConnectionProfileConfig(bool connectMode, string profileName)
		{
			// Stored before InitializeComponent because they are used only in Load, after the
			// controls exist.
			m_ConnectMode = connectMode;
			m_InitialProfile = profileName;
			InitializeComponent();
		}

		private void ConnectionProfileConfig_Load(object sender, EventArgs e)
		{
			this.Text = Global.SelectText("接続プロファイル - TunaTerm", "Connection Profiles - TunaTerm");
			Label_Profiles.Text = Global.SelectText("接続プロファイル (&P)", "Connection &Profiles");
			Button_AddProfile.Text = Global.SelectText("新規作成 (&A)", "&Add...");
			Button_RenameProfile.Text = Global.SelectText("名前の変更 (&R)", "&Rename...");
			Button_DeleteProfile.Text = Global.SelectText("削除 (&D)", "&Delete");
			Label_Connections.Text = Global.SelectText("接続 (&N)", "Co&nnections");
			Button_EditConnection.Text = Global.SelectText("接続設定の編集 (&E)...", "&Edit Connection...");
			Button_Connect.Text = Global.SelectText("接続 (&O)", "C&onnect");
			Button_Close.Text = Global.SelectText("閉じる (&X)", "Close (&X)");
			// When the Connect button is hidden, TryConnect cannot become true.
			Button_Connect.Visible = m_ConnectMode;

			UpdateProfileList(m_InitialProfile);
		}

		/// <summary>
		/// プロファイル一覧を作り直し、name を選択する
		/// </summary>
		private void UpdateProfileList(string name)
		{
			ListBox_Profiles.Items.Clear();
			foreach (ConnectionProfile profile in Global.ConnectionProfileStore)
			{
				ListBox_Profiles.Items.Add(profile.ProfileName);
			}
			// IndexOf gives -1 for a name that is not listed, so nothing is selected. After Clear
			// the index is already -1, and setting -1 again raises no SelectedIndexChanged, which
			// is why UpdateConnectionList is called directly below.
			ListBox_Profiles.SelectedIndex = (name == null) ? -1 : ListBox_Profiles.Items.IndexOf(name);
			UpdateConnectionList();
		}

		/// <summary>
		/// 選択中のプロファイルの接続一覧を作り直す
		/// </summary>
		private void UpdateConnectionList()
		{
			// Read before Clear so the same connection row stays selected across a rebuild.
			// Math.Max turns "none" (-1) into the first row.
			int selected = ListBox_Connections.SelectedIndex;
			m_SelectedConnectionProfile = Global.GetConnectionProfile((string)ListBox_Profiles.SelectedItem);
			ListBox_Connections.Items.Clear();
			if (m_SelectedConnectionProfile != null)
			{
				// All MaxConnection slots are listed. Those at or past UserMaxConnection are shown
				// but marked not available.
				for (int i = 0; i < Global.MaxConnection; i++)
				{
					ListBox_Connections.Items.Add(GetConnectionText(m_SelectedConnectionProfile, i));
				}
				ListBox_Connections.SelectedIndex = Math.Max(selected, 0);
			}
			Button_RenameProfile.Enabled = Button_DeleteProfile.Enabled = Button_EditConnection.Enabled
				= (m_SelectedConnectionProfile != null);
			// Connect also needs at least one configured connection, as GetConfigured reports.
			Button_Connect.Enabled = (m_SelectedConnectionProfile != null && m_SelectedConnectionProfile.GetConfigured());
		}

		/// <summary>
		/// 接続一覧に表示する文字列 (Auto Setup と同じ書式)
		/// </summary>
		private string GetConnectionText(ConnectionProfile cp, int i)
		{
			// Checked in this order, so the first non-null parameter set decides the text. The
			// number shown is one-based: slot 0 appears as "Connection[1]".
			if (i >= Global.UserMaxConnection)
				return string.Format(Global.SelectText("接続[{0}]: (使用できません)", "Connection[{0}]: (not available)"), i + 1);
			if (cp.SerialParams[i] != null)
				return string.Format(Global.SelectText("接続[{0}]: Serial {1} {2}bps", "Connection[{0}]: Serial {1} {2}bps"),
					i + 1, cp.SerialParams[i].Port, cp.SerialParams[i].BaudRate);
			if (cp.TcpClientParams[i] != null)
				return string.Format(Global.SelectText("接続[{0}]: TCP/C {1}:{2}", "Connection[{0}]: TCP/C {1}:{2}"),
					i + 1, cp.TcpClientParams[i].RemoteHostName, cp.TcpClientParams[i].RemotePort);
			if (cp.TcpServerParams[i] != null)
				return string.Format(Global.SelectText("接続[{0}]: TCP/S localhost:{1}", "Connection[{0}]: TCP/S localhost:{1}"),
					i + 1, cp.TcpServerParams[i].LocalPort);
			if (cp.UdpParams[i] != null)
				return string.Format(Global.SelectText("接続[{0}]: UDP {1}:{2}", "Connection[{0}]: UDP {1}:{2}"),
					i + 1, cp.UdpParams[i].RemoteHostName, cp.UdpParams[i].RemotePort);
			return string.Format(Global.SelectText("接続[{0}]: (未設定)", "Connection[{0}]: (not set)"), i + 1);
		}

		/// <summary>
		/// AddProfile ダイアログで名前を入力させる (空、重複なら null)
		/// </summary>
		private string InputProfileName()
		{
			AddProfile ap = new AddProfile();
			ap.ShowDialog(this);
			string name = ap.GetProfileName();
			ap.Close();
			// An empty name (nothing typed, or the dialog cancelled) returns null, and the caller
			// then does nothing.
			if (name == "")
				return null;
			// Any existing name is refused, including renaming a profile to its own name.
			if (Global.GetConnectionProfile(name) != null)
			{
				MainForm.ShowMessageBox(Global.SelectText("同名のプロファイルがすでに存在します。別名を指定してください。", "There already exists a profile with the same name. Change profile name."), "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return null;
			}
			return name;
		}

		private void ListBox_Profiles_SelectedIndexChanged(object sender, EventArgs e)
		{
			UpdateConnectionList();
		}

		private void Button_AddProfile_Click(object sender, EventArgs e)
		{
			string name = InputProfileName();
			if (name == null)
				return;
			Global.AddConnectionProfile(new ConnectionProfile(name));
			UpdateProfileList(name);
		}

		private void Button_RenameProfile_Click(object sender, EventArgs e)
		{
			string name = InputProfileName();
			if (name == null)
				return;
			// Auto Setup プロファイルは名前で接続プロファイルを参照している
			foreach (AutoSetupProfile autoProfile in Global.AutoSetupProfileStore)
			{
				// Compared against the old name, so this loop must run before ProfileName is
				// changed below.
				if (autoProfile.ConnProfile == m_SelectedConnectionProfile.ProfileName)
					autoProfile.ConnProfile = name;
			}
			m_SelectedConnectionProfile.ProfileName = name;
			UpdateProfileList(name);
		}

		private void Button_DeleteProfile_Click(object sender, EventArgs e)
		{
			DialogResult dr = MainForm.ShowMessageBox(string.Format(Global.SelectText("プロファイル「{0}」を削除しますか？", "Do you really want to delete profile \"{0}\"?"), m_SelectedConnectionProfile.ProfileName),
				"Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question, false, DialogResult.Yes);
			// Only No aborts. Any other answer deletes, and Yes is the default.
			if (dr == DialogResult.No)
				return;
			Global.RemoveConnectionProfile(m_SelectedConnectionProfile);
			// After a delete nothing is selected, so the buttons that need a profile are disabled.
			UpdateProfileList(null);
		}

		private void Button_EditConnection_Click(object sender, EventArgs e)
		{
			int index = ListBox_Connections.SelectedIndex;
			// No selection (-1) and slots at or past UserMaxConnection both get the
			// registered-users warning.
			if (index < 0 || index >= Global.UserMaxConnection)
			{
				MainForm.ShowMessageBox(Global.SelectText("この接続は、登録ユーザーのみ利用できます。", "This connection is for registered users only."), "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}

			ConnectionProfile cp = m_SelectedConnectionProfile;
			ConnectionConfig form = new ConnectionConfig(cp, index);
			form.ShowDialog(this);
			// ConnectionConfig はプロファイルに書き戻さないので、ここで反映する
			if (form.Configured)
			{
				// Every per-slot array is overwritten at this index, each with what the form
				// returns.
				cp.SerialParams[index] = form.SerialParams;
				cp.TcpClientParams[index] = form.TcpClientParams;
				cp.TcpServerParams[index] = form.TcpServerParams;
				cp.UdpParams[index] = form.UdpParams;
				cp.AddHeader[index] = form.AddHeader;
				cp.DivideLog[index] = form.NeedClientLog;
				cp.MaxClient[index] = form.MaxClient;
				cp.LogFolders[index] = form.LogFolder;
				cp.LogFileBase[index] = form.FileBase;
				cp.LogRequired[index] = form.LogRequired;
				// The terminal profile is stored by name, not as an object.
				cp.TmProfiles[index] = form.TerminalProfile.ProfileName;
				cp.DispWindow[index] = form.DispWindow;
			}
			form.Close();
			UpdateConnectionList();
		}

		private void Button_Connect_Click(object sender, EventArgs e)
		{
			// Set before Close so that the caller reads true once ShowDialog returns.
			m_TryConnect = true;
			this.Close();
		}

		private void Button_Close_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// 使用されているリソースの後処理
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// デザイナ サポートに必要なメソッド
		/// </summary>
		private void InitializeComponent()
		{
			this.Label_Profiles = new Label();
			this.ListBox_Profiles = new ListBox();
			this.Button_AddProfile = new Button();
			this.Button_RenameProfile = new Button();
			this.Button_DeleteProfile = new Button();
			this.Label_Connections = new Label();
			this.ListBox_Connections = new ListBox();
			this.Button_EditConnection = new Button();
			this.Button_Connect = new Button();
			this.Button_Close = new Button();
			this.SuspendLayout();
			//
			// Label_Profiles
			//
			this.Label_Profiles.AutoSize = true;
			this.Label_Profiles.Location = new Point(12, 9);
			this.Label_Profiles.Name = "Label_Profiles";
			this.Label_Profiles.TabIndex = 0;
			this.Label_Profiles.Text = "接続プロファイル (&P)";
			//
			// ListBox_Profiles
			//
			this.ListBox_Profiles.ItemHeight = 12;
			this.ListBox_Profiles.Location = new Point(14, 24);
			this.ListBox_Profiles.Name = "ListBox_Profiles";
			this.ListBox_Profiles.Size = new Size(180, 160);
			this.ListBox_Profiles.TabIndex = 1;
			this.ListBox_Profiles.SelectedIndexChanged += new EventHandler(this.ListBox_Profiles_SelectedIndexChanged);
			//
			// Button_AddProfile
			//
			this.Button_AddProfile.Location = new Point(14, 190);
			this.Button_AddProfile.Name = "Button_AddProfile";
			this.Button_AddProfile.Size = new Size(180, 25);
			this.Button_AddProfile.TabIndex = 2;
			this.Button_AddProfile.Text = "新規作成 (&A)";
			this.Button_AddProfile.UseVisualStyleBackColor = true;
			this.Button_AddProfile.Click += new EventHandler(this.Button_AddProfile_Click);
			//
			// Button_RenameProfile
			//
			this.Button_RenameProfile.Location = new Point(14, 221);
			this.Button_RenameProfile.Name = "Button_RenameProfile";
			this.Button_RenameProfile.Size = new Size(180, 25);
			this.Button_RenameProfile.TabIndex = 3;
			this.Button_RenameProfile.Text = "名前の変更 (&R)";
			this.Button_RenameProfile.UseVisualStyleBackColor = true;
			this.Button_RenameProfile.Click += new EventHandler(this.Button_RenameProfile_Click);
			//
			// Button_DeleteProfile
			//
			this.Button_DeleteProfile.Location = new Point(14, 252);
			this.Button_DeleteProfile.Name = "Button_DeleteProfile";
			this.Button_DeleteProfile.Size = new Size(180, 25);
			this.Button_DeleteProfile.TabIndex = 4;
			this.Button_DeleteProfile.Text = "削除 (&D)";
			this.Button_DeleteProfile.UseVisualStyleBackColor = true;
			this.Button_DeleteProfile.Click += new EventHandler(this.Button_DeleteProfile_Click);
			//
			// Label_Connections
			//
			this.Label_Connections.AutoSize = true;
			this.Label_Connections.Location = new Point(210, 9);
			this.Label_Connections.Name = "Label_Connections";
			this.Label_Connections.TabIndex = 5;
			this.Label_Connections.Text = "接続 (&N)";
			//
			// ListBox_Connections
			//
			this.ListBox_Connections.ItemHeight = 12;
			this.ListBox_Connections.Location = new Point(212, 24);
			this.ListBox_Connections.Name = "ListBox_Connections";
			this.ListBox_Connections.Size = new Size(300, 160);
			this.ListBox_Connections.TabIndex = 6;
			this.ListBox_Connections.DoubleClick += new EventHandler(this.Button_EditConnection_Click);
			//
			// Button_EditConnection
			//
			this.Button_EditConnection.Location = new Point(212, 190);
			this.Button_EditConnection.Name = "Button_EditConnection";
			this.Button_EditConnection.Size = new Size(180, 25);
			this.Button_EditConnection.TabIndex = 7;
			this.Button_EditConnection.Text = "接続設定の編集 (&E)...";
			this.Button_EditConnection.UseVisualStyleBackColor = true;
			this.Button_EditConnection.Click += new EventHandler(this.Button_EditConnection_Click);
			//
			// Button_Connect
			//
			this.Button_Connect.Location = new Point(326, 252);
			this.Button_Connect.Name = "Button_Connect";
			this.Button_Connect.Size = new Size(90, 25);
			this.Button_Connect.TabIndex = 8;
			this.Button_Connect.Text = "接続 (&O)";
			this.Button_Connect.UseVisualStyleBackColor = true;
			this.Button_Connect.Click += new EventHandler(this.Button_Connect_Click);
			//
			// Button_Close
			//
			this.Button_Close.Location = new Point(422, 252);
			this.Button_Close.Name = "Button_Close";
			this.Button_Close.Size = new Size(90, 25);
			this.Button_Close.TabIndex = 9;
			this.Button_Close.Text = "閉じる (&X)";
			this.Button_Close.UseVisualStyleBackColor = true;
			this.Button_Close.Click += new EventHandler(this.Button_Close_Click);
			//
			// ConnectionProfileConfig
			//
			this.AutoScaleDimensions = new SizeF(6F, 12F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.Button_Close;
			this.ClientSize = new Size(526, 289);
			this.Controls.Add(this.Button_Close);
			this.Controls.Add(this.Button_Connect);
			this.Controls.Add(this.Button_EditConnection);
			this.Controls.Add(this.ListBox_Connections);
			this.Controls.Add(this.Label_Connections);
			this.Controls.Add(this.Button_DeleteProfile);
			this.Controls.Add(this.Button_RenameProfile);
			this.Controls.Add(this.Button_AddProfile);
			this.Controls.Add(this.ListBox_Profiles);
			this.Controls.Add(this.Label_Profiles);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ConnectionProfileConfig";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "ConnectionProfileConfig";
			this.Load += new EventHandler(this.ConnectionProfileConfig_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
