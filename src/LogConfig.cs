/*
 * Edits the logging settings of the active connection: which windows are logged, the log file base
 * name and the target folder. Load fills in the localized captions and prefills the fields from
 * the last-used values held in Global. The folder button changes only the on-screen folder label.
 * OK pushes everything to the active connection, saves the last-used values back to Global and
 * closes. Cancel writes nothing, because only Button_OK_Click applies settings. The per-client log
 * option applies only when the active connection is a ServerConnection.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TunaTerm
{
    public class LogConfig : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button Button_ChangeLogFolder;
        private System.Windows.Forms.Label Label_LogFileExample;
        private System.Windows.Forms.TextBox TextBox_LogFileName;
        private System.Windows.Forms.Label Label_LogFileName;
        private System.Windows.Forms.Label Label_CurrentLogFolder;
        private System.Windows.Forms.Label Label_CurrentLogFolderTitle;
        private System.Windows.Forms.CheckBox CheckBox_StartupLogRxBin;
        private System.Windows.Forms.CheckBox CheckBox_StartupLogRxAsc;
        private System.Windows.Forms.CheckBox CheckBox_StartupLogTx;
        private System.Windows.Forms.Label Label_WindowToLog;
        private System.Windows.Forms.Button Button_Cancel;
        private System.Windows.Forms.Button Button_OK;
        private System.Windows.Forms.CheckBox CheckBox_TcpServer_DivideLog;

        public LogConfig()
        {
            //
            // Windows フォーム デザイナ サポートに必要です
            //
            InitializeComponent();
        }

        private void LogConfig_Load(object sender, System.EventArgs e)
        {
            this.Text = Global.SelectText("ログ設定 - TunaTerm", "Log Settings - TunaTerm");
            Label_WindowToLog.Text = Global.SelectText("ログを残すウィンドウ", "Window to log");
            Label_LogFileName.Text = Global.SelectText("ログファイル名（拡張子を除く） (&E)", "Log file name excluding extension (&E)");
            // The example uses the stamp format yyMMdd_HHmm: two-digit year, month and day, an
            // underscore, then the 24-hour hour and minute, 11 characters in all.
            Label_LogFileExample.Text = Global.SelectText("%TIME% はログ開始時刻に変換されます。\n例：" 
                                                                      + DateTime.Now.ToString("yyMMdd_HHmm"), 
                                                                        "%TIME% will be converted into logging start time. e.g. : "
                                                                      + DateTime.Now.ToString("yyMMdd_HHmm"));
            Label_CurrentLogFolderTitle.Text = Global.SelectText("現在設定されているログフォルダ", "Current log folder");
            Button_ChangeLogFolder.Text = Global.SelectText("ログフォルダの変更 (&C)", "&Change log folder");
            CheckBox_StartupLogTx.Text = Global.SelectText("送信ウィンドウ", "TX Window");
            CheckBox_StartupLogRxAsc.Text = Global.SelectText("受信ASCIIウィンドウ", "RX ASCII Window");
            CheckBox_StartupLogRxBin.Text = Global.SelectText("受信BINARYウィンドウ", "RX BINARY Window");
            Button_Cancel.Text = Global.SelectText("キャンセル (&X)", "Cancel (&X)");
            CheckBox_TcpServer_DivideLog.Text = Global.SelectText("クライアントごとにログを分ける (&M)", "&Make specific log files for every client");

            CheckBox_TcpServer_DivideLog.Enabled = Global.Connection[Global.ActiveConnectionIndex] is ServerConnection;
            // Checked copies Enabled. A server connection therefore always starts with per-client
            // logs turned on, and any other connection shows the option off and greyed out. The
            // previous choice is not restored.
            CheckBox_TcpServer_DivideLog.Checked = CheckBox_TcpServer_DivideLog.Enabled;

            // 送信、受信ASCII及び受信BINARYウィンドウのログ保存を行うかどうかです
            Label_CurrentLogFolder.Text = Global.LastLogDirectory;
            TextBox_LogFileName.Text = Global.LastLogFileBase;
            // Only indexes 1 to 3 of LastLogSettings are read here, which matches the array that
            // Button_OK_Click builds.
            CheckBox_StartupLogTx.Checked = Global.LastLogSettings[1];
            CheckBox_StartupLogRxAsc.Checked = Global.LastLogSettings[2];
            CheckBox_StartupLogRxBin.Checked = Global.LastLogSettings[3];
        }


        private void Button_ChangeLogFolder_Click(object sender, System.EventArgs e)
        {
            Global.FolderBrowserDialog_LogFolder.Description = Global.SelectText(
                "ログファイルを保存するフォルダを選択してください。", "Select the folder to save log files.");
            // The dialog object is shared through Global, so its description and start path are
            // reset on each use. The start path is the folder the label currently shows.
            Global.FolderBrowserDialog_LogFolder.SelectedPath = Label_CurrentLogFolder.Text;

            // On any result other than OK, the label keeps its old folder.
            if (Global.FolderBrowserDialog_LogFolder.ShowDialog(this) == DialogResult.OK)
            {
                Label_CurrentLogFolder.Text = Global.FolderBrowserDialog_LogFolder.SelectedPath;
            }
        }

        private void Button_OK_Click(object sender, System.EventArgs e)
        {
            Connection conn = Global.Connection[Global.ActiveConnectionIndex];
            // Every "%TIME%" in the name becomes the 11-character stamp for the moment OK is
            // pressed, so "log_%TIME%" becomes "log_" plus that stamp. The match is
            // case-sensitive, so "%time%" stays as typed.
            conn.SetLogProperties(
                Label_CurrentLogFolder.Text,
                TextBox_LogFileName.Text.Replace("%TIME%", DateTime.Now.ToString("yyMMdd_HHmm")),
                CheckBox_StartupLogTx.Checked,
                CheckBox_StartupLogRxAsc.Checked,
                CheckBox_StartupLogRxBin.Checked);

            Global.LastLogDirectory = Label_CurrentLogFolder.Text;
            // The unexpanded template is saved, so the next Load shows %TIME% again rather than an
            // old timestamp.
            Global.LastLogFileBase = TextBox_LogFileName.Text;
            // Index 0 is stored as false. Only slots 1 to 3 carry the TX, RX ASCII and RX binary
            // choices that Load reads back.
            Global.LastLogSettings = new bool[]
                { false, CheckBox_StartupLogTx.Checked, CheckBox_StartupLogRxAsc.Checked, CheckBox_StartupLogRxBin.Checked };

           if (Global.Connection[Global.ActiveConnectionIndex] is ServerConnection)
            {
                ((ServerConnection)Global.Connection[Global.ActiveConnectionIndex]).
                    NeedClientLog = CheckBox_TcpServer_DivideLog.Checked;
            }
            // Button_OK has no DialogResult, so this call is what ends the form after the settings
            // are applied.
            this.Close();
        }
        #region
        /// <summary>
        /// 使用されているリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows フォーム デザイナで生成されたコード
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで書き換えないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LogConfig));
            this.Button_ChangeLogFolder = new System.Windows.Forms.Button();
            this.Label_LogFileExample = new System.Windows.Forms.Label();
            this.TextBox_LogFileName = new System.Windows.Forms.TextBox();
            this.Label_LogFileName = new System.Windows.Forms.Label();
            this.Label_CurrentLogFolder = new System.Windows.Forms.Label();
            this.Label_CurrentLogFolderTitle = new System.Windows.Forms.Label();
            this.CheckBox_StartupLogRxBin = new System.Windows.Forms.CheckBox();
            this.CheckBox_StartupLogRxAsc = new System.Windows.Forms.CheckBox();
            this.CheckBox_StartupLogTx = new System.Windows.Forms.CheckBox();
            this.Label_WindowToLog = new System.Windows.Forms.Label();
            this.Button_Cancel = new System.Windows.Forms.Button();
            this.Button_OK = new System.Windows.Forms.Button();
            this.CheckBox_TcpServer_DivideLog = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // Button_ChangeLogFolder
            // 
            this.Button_ChangeLogFolder.Location = new System.Drawing.Point(326, 89);
            this.Button_ChangeLogFolder.Name = "Button_ChangeLogFolder";
            this.Button_ChangeLogFolder.Size = new System.Drawing.Size(137, 22);
            this.Button_ChangeLogFolder.TabIndex = 7;
            this.Button_ChangeLogFolder.Text = "ログフォルダの変更 (&C)";
            this.Button_ChangeLogFolder.UseVisualStyleBackColor = true;
            this.Button_ChangeLogFolder.Click += new System.EventHandler(this.Button_ChangeLogFolder_Click);
            // 
            // Label_LogFileExample
            // 
            this.Label_LogFileExample.Location = new System.Drawing.Point(213, 56);
            this.Label_LogFileExample.Name = "Label_LogFileExample";
            this.Label_LogFileExample.Size = new System.Drawing.Size(250, 30);
            this.Label_LogFileExample.TabIndex = 6;
            this.Label_LogFileExample.Text = "%TIME% はログ開始時刻に変換されます。\r\n例：";
            // 
            // TextBox_LogFileName
            // 
            this.TextBox_LogFileName.Location = new System.Drawing.Point(213, 34);
            this.TextBox_LogFileName.Name = "TextBox_LogFileName";
            this.TextBox_LogFileName.Size = new System.Drawing.Size(250, 19);
            this.TextBox_LogFileName.TabIndex = 5;
            this.TextBox_LogFileName.Text = "%TIME%";
            // 
            // Label_LogFileName
            // 
            this.Label_LogFileName.Location = new System.Drawing.Point(212, 17);
            this.Label_LogFileName.Name = "Label_LogFileName";
            this.Label_LogFileName.Size = new System.Drawing.Size(251, 14);
            this.Label_LogFileName.TabIndex = 4;
            this.Label_LogFileName.Text = "ログファイル名（拡張子を除く） (&E)";
            // 
            // Label_CurrentLogFolder
            // 
            this.Label_CurrentLogFolder.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Label_CurrentLogFolder.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Label_CurrentLogFolder.ForeColor = System.Drawing.Color.Blue;
            this.Label_CurrentLogFolder.Location = new System.Drawing.Point(13, 114);
            this.Label_CurrentLogFolder.Name = "Label_CurrentLogFolder";
            this.Label_CurrentLogFolder.Size = new System.Drawing.Size(450, 28);
            this.Label_CurrentLogFolder.TabIndex = 9;
            this.Label_CurrentLogFolder.Text = "C:\\WINDOWS";
            // 
            // Label_CurrentLogFolderTitle
            // 
            this.Label_CurrentLogFolderTitle.Location = new System.Drawing.Point(13, 98);
            this.Label_CurrentLogFolderTitle.Name = "Label_CurrentLogFolderTitle";
            this.Label_CurrentLogFolderTitle.Size = new System.Drawing.Size(307, 16);
            this.Label_CurrentLogFolderTitle.TabIndex = 8;
            this.Label_CurrentLogFolderTitle.Text = "現在設定されているログフォルダ";
            // 
            // CheckBox_StartupLogRxBin
            // 
            this.CheckBox_StartupLogRxBin.Checked = true;
            this.CheckBox_StartupLogRxBin.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CheckBox_StartupLogRxBin.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.CheckBox_StartupLogRxBin.Location = new System.Drawing.Point(33, 74);
            this.CheckBox_StartupLogRxBin.Name = "CheckBox_StartupLogRxBin";
            this.CheckBox_StartupLogRxBin.Size = new System.Drawing.Size(168, 16);
            this.CheckBox_StartupLogRxBin.TabIndex = 3;
            this.CheckBox_StartupLogRxBin.Text = "受信BINARYウィンドウ";
            // 
            // CheckBox_StartupLogRxAsc
            // 
            this.CheckBox_StartupLogRxAsc.Checked = true;
            this.CheckBox_StartupLogRxAsc.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CheckBox_StartupLogRxAsc.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.CheckBox_StartupLogRxAsc.Location = new System.Drawing.Point(33, 54);
            this.CheckBox_StartupLogRxAsc.Name = "CheckBox_StartupLogRxAsc";
            this.CheckBox_StartupLogRxAsc.Size = new System.Drawing.Size(168, 16);
            this.CheckBox_StartupLogRxAsc.TabIndex = 2;
            this.CheckBox_StartupLogRxAsc.Text = "受信ASCIIウィンドウ";
            // 
            // CheckBox_StartupLogTx
            // 
            this.CheckBox_StartupLogTx.Checked = true;
            this.CheckBox_StartupLogTx.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CheckBox_StartupLogTx.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.CheckBox_StartupLogTx.Location = new System.Drawing.Point(33, 34);
            this.CheckBox_StartupLogTx.Name = "CheckBox_StartupLogTx";
            this.CheckBox_StartupLogTx.Size = new System.Drawing.Size(168, 16);
            this.CheckBox_StartupLogTx.TabIndex = 1;
            this.CheckBox_StartupLogTx.Text = "送信ウィンドウ";
            // 
            // Label_WindowToLog
            // 
            this.Label_WindowToLog.Location = new System.Drawing.Point(13, 15);
            this.Label_WindowToLog.Name = "Label_WindowToLog";
            this.Label_WindowToLog.Size = new System.Drawing.Size(193, 16);
            this.Label_WindowToLog.TabIndex = 0;
            this.Label_WindowToLog.Text = "ログを残すウィンドウ";
            // 
            // Button_Cancel
            // 
            this.Button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Button_Cancel.Location = new System.Drawing.Point(368, 150);
            this.Button_Cancel.Name = "Button_Cancel";
            this.Button_Cancel.Size = new System.Drawing.Size(95, 30);
            this.Button_Cancel.TabIndex = 12;
            this.Button_Cancel.Text = "キャンセル (&X)";
            this.Button_Cancel.UseVisualStyleBackColor = true;
            // 
            // Button_OK
            // 
            this.Button_OK.Location = new System.Drawing.Point(267, 150);
            this.Button_OK.Name = "Button_OK";
            this.Button_OK.Size = new System.Drawing.Size(95, 30);
            this.Button_OK.TabIndex = 11;
            this.Button_OK.Text = "&OK";
            this.Button_OK.UseVisualStyleBackColor = true;
            this.Button_OK.Click += new System.EventHandler(this.Button_OK_Click);
            // 
            // CheckBox_TcpServer_DivideLog
            // 
            this.CheckBox_TcpServer_DivideLog.Checked = true;
            this.CheckBox_TcpServer_DivideLog.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CheckBox_TcpServer_DivideLog.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.CheckBox_TcpServer_DivideLog.Location = new System.Drawing.Point(13, 150);
            this.CheckBox_TcpServer_DivideLog.Name = "CheckBox_TcpServer_DivideLog";
            this.CheckBox_TcpServer_DivideLog.Size = new System.Drawing.Size(248, 30);
            this.CheckBox_TcpServer_DivideLog.TabIndex = 10;
            this.CheckBox_TcpServer_DivideLog.Text = "クライアントごとにログを分ける (&D)";
            this.CheckBox_TcpServer_DivideLog.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // LogConfig
            // 
            this.AcceptButton = this.Button_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.Button_Cancel;
            this.ClientSize = new System.Drawing.Size(475, 191);
            this.Controls.Add(this.CheckBox_TcpServer_DivideLog);
            this.Controls.Add(this.Button_Cancel);
            this.Controls.Add(this.Button_OK);
            this.Controls.Add(this.Label_WindowToLog);
            this.Controls.Add(this.Button_ChangeLogFolder);
            this.Controls.Add(this.Label_LogFileExample);
            this.Controls.Add(this.TextBox_LogFileName);
            this.Controls.Add(this.Label_LogFileName);
            this.Controls.Add(this.Label_CurrentLogFolder);
            this.Controls.Add(this.Label_CurrentLogFolderTitle);
            this.Controls.Add(this.CheckBox_StartupLogRxBin);
            this.Controls.Add(this.CheckBox_StartupLogRxAsc);
            this.Controls.Add(this.CheckBox_StartupLogTx);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "LogConfig";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "LogConfig";
            this.Load += new System.EventHandler(this.LogConfig_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #endregion
    }
}
