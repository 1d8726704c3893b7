/*
 * Shows the software registration dialog and passes a typed password on for checking.
 * Password_Load runs after InitializeComponent and replaces the designer texts with ones chosen by
 * Global.SelectText. It also enables or disables the password entry depending on Global.Licensed
 * at that moment. Button_Register_Click hands the entry as UTF-8 bytes to Global.CheckPasswd, then
 * reads Global.Licensed again to decide whether to thank the user and close, or to report the
 * error and let them retry.
 */
using System ;
using System.ComponentModel ;
using System.Drawing ;
using System.Text ;
using System.Windows.Forms ;

namespace TunaTerm {
	public class Password : Form {
		private System.ComponentModel.IContainer components;
		private Label Label_Description;
		private Label Label_Functions;
		private TextBox TextBox_Passwd;
		private Label Label_Passwd;
		private Button Button_Register;
		private Button Button_Cancel;

#region Constructor
		public Password() {
			InitializeComponent() ;
		}
		#endregion

#region Event Handlers
		/// <summary>
		/// Each label and button text set here overwrites the value InitializeComponent gave it, so
		/// changes to the designer texts have no visible effect.
		/// </summary>
		private void Password_Load(object sender, EventArgs e) {
			this.Text = Global.SelectText("ソフトウェアの登録", "Software Registration");
			this.Label_Description.Text = Global.SelectText("つなたーむ はシェアウェアです。ご購入後に通知される正しいパスワードで登録されるまでは、機能に制限がかかります。登録後に使用可能になる機能は以下の通りです。",
			                                                "TunaTerm is a shareware. Several functions are restricted until you register the software with the correct password notified after purchase. Functions available after the registration are as follows:");
			this.Label_Functions.Text = Global.SelectText("* 接続可能数が10になります。（機能制限時は1）\n* ファイル送信で、分割送信を利用できます。\n* ファイル送信で、サイズが1kB以上のファイルを送信できます。\n* カスケード接続を利用できます。\n* 登録した定型文を送信できます。\n* 自動セットアップ機能を利用できます。",
			                                              "* Maximum number of connections will become 10. (1 under restriction)\n* Chunk transmission will be enabled on file transfer.\n* Larger file (more than 1kB) can be transferred.\n* Cascade connection will be available.\n* Registered fixed phrases can be transmitted.\n* Auto-setup will be available.") ;
		    this.Button_Register.Text = Global.SelectText("登録 (&R)", "&Registration");

			// Once licensed, only the Cancel button stays active; it is relabelled OK but still
			// closes the dialog with DialogResult.Cancel, as set in InitializeComponent.
			if(Global.Licensed) {
				this.Label_Passwd.Text = Global.SelectText("つなたーむは、すでに登録されています。", "TunaTerm is alreadey registered.");
				this.TextBox_Passwd.Enabled = false ;
				this.Button_Register.Enabled = false ;
				this.Button_Cancel.Text = "&OK" ;
			} else {
			    this.Label_Passwd.Text = Global.SelectText("機能制限中です。制限を解除するには、パスワードを入力してください。", "Under restriction. To remove the restriction, enter the password:");
				this.TextBox_Passwd.Enabled = true ;
				this.Button_Register.Enabled = true ;
				this.Button_Cancel.Text = Global.SelectText("キャンセル (&C)", "&Cancel");
			}
		}
		private void Button_Register_Click(object sender, EventArgs e) {
			// Button_Register is the AcceptButton, so pressing Enter also lands here; an empty
			// entry simply closes the dialog without any check.
			if(this.TextBox_Passwd.Text == "") {this.Close() ; return ;}
			// The result is not returned; the code reads Global.Licensed right after this call to
			// learn whether registration succeeded.
			Global.CheckPasswd(Encoding.UTF8.GetBytes(this.TextBox_Passwd.Text), true) ;
			if(Global.Licensed) {
				MainForm.ShowMessageBox(Global.SelectText("つなたーむのご購入ありがとうございました。", "Thank you for purchasing TunaTerm!"), "Thank You", MessageBoxButtons.OK, MessageBoxIcon.Information) ;
				this.Close() ;
			} else {
				MainForm.ShowMessageBox(Global.SelectText("パスワードが違います。", "Invalid password."), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error) ;
				// On a wrong password the dialog stays open with the box cleared for another
				// attempt.
				this.TextBox_Passwd.Text = "" ;
			}
		}
		#endregion

		#region Windows Form Designer generated code
		protected override void Dispose(bool disposing) {
			if(disposing && (components != null))  {
				components.Dispose() ;
			}
			base.Dispose(disposing) ;
		}
		/// <summary>
		/// Besides the layout, this wires Enter to Button_Register and Escape to Button_Cancel, and
		/// hooks Password_Load to the form's Load event.
		/// </summary>
		private void InitializeComponent() {
			this.Label_Description = new System.Windows.Forms.Label();
			this.Label_Functions = new System.Windows.Forms.Label();
			this.TextBox_Passwd = new System.Windows.Forms.TextBox();
			this.Label_Passwd = new System.Windows.Forms.Label();
			this.Button_Register = new System.Windows.Forms.Button();
			this.Button_Cancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// Label_Description
			// 
			this.Label_Description.Location = new System.Drawing.Point(12, 9);
			this.Label_Description.Name = "Label_Description";
			this.Label_Description.Size = new System.Drawing.Size(354, 45);
			this.Label_Description.TabIndex = 0;
			this.Label_Description.Text = "TunaTerm is a shareware. Several functions are restricted until you register the software with the correct password notified after purchase. Functions available after the registration are as follows:";
			// 
			// Label_Functions
			// 
			this.Label_Functions.Location = new System.Drawing.Point(12, 60);
			this.Label_Functions.Name = "Label_Functions";
			this.Label_Functions.Size = new System.Drawing.Size(354, 93);
			this.Label_Functions.TabIndex = 1;
			this.Label_Functions.Text = "* 接続可能数が10になります。（機能制限時は1）\r\n* ファイル送信で、分割送信を利用できます。\r\n* ファイル送信で、サイズが1kB以上のファイルを送信できます。\r\n* カスケード接続を利用できます。\r\n* 自動セットアップ機能を利用できます。";
			// 
			// TextBox_Passwd
			// 
			this.TextBox_Passwd.Location = new System.Drawing.Point(13, 170);
			this.TextBox_Passwd.Name = "TextBox_Passwd";
			this.TextBox_Passwd.PasswordChar = '*';
			this.TextBox_Passwd.Size = new System.Drawing.Size(353, 19);
			this.TextBox_Passwd.TabIndex = 3;
			// 
			// Label_Passwd
			// 
			this.Label_Passwd.AutoSize = true;
			this.Label_Passwd.Location = new System.Drawing.Point(12, 153);
			this.Label_Passwd.Name = "Label_Passwd";
			this.Label_Passwd.Size = new System.Drawing.Size(190, 12);
			this.Label_Passwd.TabIndex = 2;
			this.Label_Passwd.Text = "登録用のパスワードを入力してください。";
			// 
			// Button_Register
			// 
			this.Button_Register.Location = new System.Drawing.Point(150, 195);
			this.Button_Register.Name = "Button_Register";
			this.Button_Register.Size = new System.Drawing.Size(105, 34);
			this.Button_Register.TabIndex = 4;
			this.Button_Register.Text = "登録 (&R)";
			this.Button_Register.UseVisualStyleBackColor = true;
			this.Button_Register.Click += new System.EventHandler(this.Button_Register_Click);
			// 
			// Button_Cancel
			// 
			this.Button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Button_Cancel.Location = new System.Drawing.Point(261, 195);
			this.Button_Cancel.Name = "Button_Cancel";
			this.Button_Cancel.Size = new System.Drawing.Size(105, 34);
			this.Button_Cancel.TabIndex = 5;
			this.Button_Cancel.Text = "キャンセル (&C)";
			this.Button_Cancel.UseVisualStyleBackColor = true;
			// 
			// Password
			// 
			this.AcceptButton = this.Button_Register;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.Button_Cancel;
			this.ClientSize = new System.Drawing.Size(378, 241);
			this.Controls.Add(this.Button_Cancel);
			this.Controls.Add(this.Button_Register);
			this.Controls.Add(this.Label_Passwd);
			this.Controls.Add(this.TextBox_Passwd);
			this.Controls.Add(this.Label_Functions);
			this.Controls.Add(this.Label_Description);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "Password";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Password";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.Password_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
