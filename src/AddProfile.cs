/*
 * Asks the user for a new profile name. On load it sets its captions through Global.SelectText. OK
 * trims the input and, if anything is left, stores it and closes the dialog; blank input shows an
 * error box and leaves the dialog open. Cancel closes without storing, so the caller reads
 * GetProfileName after the dialog closes and gets an empty string unless OK succeeded.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace TunaTerm
{
	/// <summary>
	/// 新規プロファイルのダイアログ
	/// </summary>
	public class AddProfile : Form
	{
		/// <summary>
		/// Holds the accepted name; stays empty until OK succeeds with non-blank text.
		/// </summary>
		private String m_ProfileName;

		private IContainer components = null;
		private Label Label_Input;
		private TextBox TextBox_ProfileName;
		private Button Button_OK;
		private Button Button_Cancel;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public AddProfile()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

			m_ProfileName="";
		}


		/// <summary>
		/// Dialogの非同期ロード
		/// </summary>
		private void AddProfile_Load(object sender, EventArgs e)
		{
			/// タイトルの指定
			this.Text = Global.SelectText("新規プロファイル", "Add New Profile");

			/// 入力欄ラベルの指定
			this.Label_Input.Text = Global.SelectText("プロファイル名を入力してください", "Input profile name");

			/// キャンセルボタンの指定
			this.Button_Cancel.Text = Global.SelectText("キャンセル", "Cancel");
		}


		/// <summary>
		/// OKボタンが押された時の処理
		/// </summary>
		private void Button_OK_Click(object sender, EventArgs e)
		{
			// On empty or blank text the dialog stays open and the stored name keeps its previous
			// value.
			if( TextBox_ProfileName.Text.Trim() == "" ) {
				/// エラーメッセージの表示
				MainForm.ShowMessageBox
					(
						 Global.SelectText("プロファイル名を入力してください。", "Input profile name!")
						,"Error"
						,MessageBoxButtons.OK
						,MessageBoxIcon.Stop
					);
			}
			else {
				// Spaces at either end are removed before storing, so "  work " is saved as
				// "work".
				this.m_ProfileName = TextBox_ProfileName.Text.Trim();
				this.Close();
			}
		}



		/// <summary>
		/// 入力された名前の取得
		/// </summary>
		public String GetProfileName()
		{
			// Returns "" after Cancel, Escape or closing before any valid OK.
			return this.m_ProfileName;
		}


		/// <summary>
		/// キャンセルボタンが押された時の処理
		/// </summary>
		private void Button_Cancel_Click(object sender, EventArgs e)
		{
			this.Close();
		}


		/// <summary>
		/// 使用されているリソースの後処理
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The designer container is freed only on an explicit Dispose, not from the finalizer.
			if( disposing && components != null ) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}


		/// <summary>
		/// デザイナ サポートに必要なメソッド
		/// </summary>
		private void InitializeComponent()
		{
			this.Label_Input = new Label();
			this.TextBox_ProfileName = new TextBox();
			this.Button_OK = new Button();
			this.Button_Cancel = new Button();
			this.SuspendLayout();
			//
			// Label_Input
			//
			this.Label_Input.AutoSize = true;
			this.Label_Input.Location = new Point(12, 9);
			this.Label_Input.Name = "Label_Input";
			this.Label_Input.Size = new Size(153, 12);
			this.Label_Input.TabIndex = 0;
			this.Label_Input.Text = "プロファイル名を入力してください";
			//
			// TextBox_ProfileName
			//
			this.TextBox_ProfileName.Location = new Point(14, 24);
			this.TextBox_ProfileName.Name = "TextBox_ProfileName";
			this.TextBox_ProfileName.Size = new Size(151, 19);
			this.TextBox_ProfileName.TabIndex = 1;
			//
			// Button_OK
			//
			this.Button_OK.Location = new Point(14, 49);
			this.Button_OK.Name = "Button_OK";
			this.Button_OK.Size = new Size(78, 27);
			this.Button_OK.TabIndex = 2;
			this.Button_OK.Text = "&OK";
			this.Button_OK.UseVisualStyleBackColor = true;
			this.Button_OK.Click += new EventHandler(this.Button_OK_Click);
			//
			// Button_Cancel
			//
			this.Button_Cancel.Location = new Point(98, 49);
			this.Button_Cancel.Name = "Button_Cancel";
			this.Button_Cancel.Size = new Size(67, 27);
			this.Button_Cancel.TabIndex = 3;
			this.Button_Cancel.Text = "キャンセル";
			this.Button_Cancel.UseVisualStyleBackColor = true;
			this.Button_Cancel.Click += new EventHandler(this.Button_Cancel_Click);
			//
			// AddProfile
			//
			this.AcceptButton = this.Button_OK;
			this.AutoScaleDimensions = new SizeF(6F, 12F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.Button_Cancel;
			this.ClientSize = new Size(182, 85);
			this.ControlBox = false;
			this.Controls.Add(this.Button_Cancel);
			this.Controls.Add(this.Button_OK);
			this.Controls.Add(this.TextBox_ProfileName);
			this.Controls.Add(this.Label_Input);
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.Name = "AddProfile";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "AddProfile";
			this.Load += new EventHandler(this.AddProfile_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
