/*
 * Shows the startup welcome screen or, when constructed with false, the about box; the flag
 * changes only the title and the button text. Load takes the version from the running assembly,
 * sets the language radio buttons from Global.Launguage and calls UpdateText. Picking a language
 * writes Global.Launguage and calls UpdateText again, so the visible texts switch at once. The
 * contact link asks the system to open a mail message and ignores any failure.
 */
using System;
using System.Reflection;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace TunaTerm
{
    public class Welcome : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label Label_Title;
        private System.Windows.Forms.Label Label_Version;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label Label_Copyright;
        private System.Windows.Forms.Label Label_Description;
        private System.Windows.Forms.LinkLabel LinkLabel_Contact;
        private System.Windows.Forms.Button Button_Start;
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton RadioButton_English;
        private System.Windows.Forms.RadioButton RadioButton_Japanese;
		/// <summary>
		/// Fixed at construction; read in Load and UpdateText.
		/// </summary>
		private bool m_IsWelcome;

		public Welcome(bool welcome)
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
            m_IsWelcome = welcome;
		}

        private void Welcome_Load(object sender, System.EventArgs e)
        {
            if (m_IsWelcome) {
                Button_Start.Text = "&Start TunaTerm Now!";
            } else {
                Button_Start.Text = "&OK";
            }

            Label_Copyright.Text = "© 2003 - 2007 Alex Example and Sam Sample.\n"
                                 + "Icon designed by Pat Placeholder. All rights reserved.";

            // Replaces the designer's version text with the executing assembly's version.
            Label_Version.Text = "Version " + Assembly.GetExecutingAssembly().GetName().Version.ToString();

            // Only the English button has a CheckedChanged handler; if checking English here fires
            // it, it writes the same language back.
            if (Global.Launguage == Language.English) {
                RadioButton_English.Checked = true;
                RadioButton_Japanese.Checked = false;
            } else {
                RadioButton_English.Checked = false;
                RadioButton_Japanese.Checked = true;
            }
            UpdateText();

            // Gives the start button focus as well as making it the AcceptButton, so Enter or
            // Space closes the form.
            Button_Start.Select();
        }

        private void LinkLabel_Contact_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            // Process.Start with a mailto URI hands it to the system's mail handler. Any
            // exception, such as no handler being registered, is swallowed so the dialog stays
            // usable.
            try {
                System.Diagnostics.Process.Start(
                    new System.Diagnostics.ProcessStartInfo("mailto:tunaterm@support.example?subject=About TunaTerm")
                );
            } catch {
                ;
            }
        }

        private void Button_Start_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        private void RadioButton_English_CheckedChanged(object sender, System.EventArgs e)
        {
            // English becoming unchecked, which the radio group does when Japanese is picked, is
            // the only path that selects Japanese.
            if (RadioButton_English.Checked) {
                Global.Launguage = Language.English;
            } else {
                Global.Launguage = Language.Japanese;
            }

            UpdateText();
        }

        /// <summary>
        /// Called from Load and after each language change. The title and description both follow
        /// Global.Launguage through Global.SelectText.
        /// </summary>
        private void UpdateText()
        {
            if (m_IsWelcome) {
                Text = Global.SelectText(
                    "つなたーむ へようこそ！",
                    "Welcome to TunaTerm!"
                );
            } else {
                Text = Global.SelectText(
                    "つなたーむ について",
                    "About TunaTerm"
                );
            }
            Label_Description.Text = Global.SelectText(
                "つなたーむについてのご質問・ご意見・ご要望、バグレポートは、以下のアドレスまでご連絡ください。ただし、返信やソフトの更新をお約束するものではありませんので予めご了承ください。",
                "If you have any questions, opinions, requests for TunaTerm, or if you find any bug, please contact the following address. However, please be advised that responses to your message or software updates are not guaranteed."
            );
        }

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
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
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Welcome));
            this.Label_Title = new System.Windows.Forms.Label();
            this.Label_Version = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.Label_Copyright = new System.Windows.Forms.Label();
            this.Label_Description = new System.Windows.Forms.Label();
            this.LinkLabel_Contact = new System.Windows.Forms.LinkLabel();
            this.Button_Start = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.RadioButton_English = new System.Windows.Forms.RadioButton();
            this.RadioButton_Japanese = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // Label_Title
            // 
            this.Label_Title.BackColor = System.Drawing.Color.Transparent;
            this.Label_Title.Font = new System.Drawing.Font("Arial Black", 36F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.Label_Title.Location = new System.Drawing.Point(9, 9);
            this.Label_Title.Name = "Label_Title";
            this.Label_Title.Size = new System.Drawing.Size(378, 59);
            this.Label_Title.TabIndex = 0;
            this.Label_Title.Text = "TunaTerm";
            this.Label_Title.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Label_Version
            // 
            this.Label_Version.BackColor = System.Drawing.Color.Transparent;
            this.Label_Version.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.Label_Version.Location = new System.Drawing.Point(6, 68);
            this.Label_Version.Name = "Label_Version";
            this.Label_Version.Size = new System.Drawing.Size(384, 25);
            this.Label_Version.TabIndex = 1;
            this.Label_Version.Text = "Version 6.0";
            this.Label_Version.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label3.Location = new System.Drawing.Point(8, 93);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(380, 2);
            this.label3.TabIndex = 2;
            // 
            // Label_Copyright
            // 
            this.Label_Copyright.BackColor = System.Drawing.Color.Transparent;
            this.Label_Copyright.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.Label_Copyright.Location = new System.Drawing.Point(6, 95);
            this.Label_Copyright.Name = "Label_Copyright";
            this.Label_Copyright.Size = new System.Drawing.Size(385, 32);
            this.Label_Copyright.TabIndex = 2;
            this.Label_Copyright.Text = "Alex Example and Sam Sample.\r\nIcon designed by Pat Placeholder. All rights reserve" +
                "d.";
            this.Label_Copyright.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Label_Description
            // 
            this.Label_Description.BackColor = System.Drawing.Color.Transparent;
            this.Label_Description.Location = new System.Drawing.Point(19, 135);
            this.Label_Description.Name = "Label_Description";
            this.Label_Description.Size = new System.Drawing.Size(359, 53);
            this.Label_Description.TabIndex = 3;
            this.Label_Description.Text = resources.GetString("Label_Description.Text");
            // 
            // LinkLabel_Contact
            // 
            this.LinkLabel_Contact.BackColor = System.Drawing.Color.Transparent;
            this.LinkLabel_Contact.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.LinkLabel_Contact.Location = new System.Drawing.Point(2, 187);
            this.LinkLabel_Contact.Name = "LinkLabel_Contact";
            this.LinkLabel_Contact.Size = new System.Drawing.Size(393, 21);
            this.LinkLabel_Contact.TabIndex = 4;
            this.LinkLabel_Contact.TabStop = true;
            this.LinkLabel_Contact.Text = "tunaterm@support.example";
            this.LinkLabel_Contact.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.LinkLabel_Contact.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkLabel_Contact_LinkClicked);
            // 
            // Button_Start
            // 
            this.Button_Start.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.Button_Start.Location = new System.Drawing.Point(164, 219);
            this.Button_Start.Name = "Button_Start";
            this.Button_Start.Size = new System.Drawing.Size(217, 45);
            this.Button_Start.TabIndex = 8;
            this.Button_Start.Text = "&Start TunaTerm Now!";
            this.Button_Start.UseVisualStyleBackColor = true;
            this.Button_Start.Click += new System.EventHandler(this.Button_Start_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
            this.label1.Location = new System.Drawing.Point(19, 217);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(94, 12);
            this.label1.TabIndex = 5;
            this.label1.Text = "Default Language";
            // 
            // RadioButton_English
            // 
            this.RadioButton_English.AutoSize = true;
            this.RadioButton_English.BackColor = System.Drawing.Color.Transparent;
            this.RadioButton_English.Location = new System.Drawing.Point(25, 233);
            this.RadioButton_English.Name = "RadioButton_English";
            this.RadioButton_English.Size = new System.Drawing.Size(60, 16);
            this.RadioButton_English.TabIndex = 6;
            this.RadioButton_English.Text = "English";
            this.RadioButton_English.UseVisualStyleBackColor = false;
            this.RadioButton_English.CheckedChanged += new System.EventHandler(this.RadioButton_English_CheckedChanged);
            // 
            // RadioButton_Japanese
            // 
            this.RadioButton_Japanese.AutoSize = true;
            this.RadioButton_Japanese.BackColor = System.Drawing.Color.Transparent;
            this.RadioButton_Japanese.Location = new System.Drawing.Point(25, 249);
            this.RadioButton_Japanese.Name = "RadioButton_Japanese";
            this.RadioButton_Japanese.Size = new System.Drawing.Size(59, 16);
            this.RadioButton_Japanese.TabIndex = 7;
            this.RadioButton_Japanese.Text = "日本語";
            this.RadioButton_Japanese.UseVisualStyleBackColor = false;
            // 
            // Welcome
            // 
            this.AcceptButton = this.Button_Start;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::TunaTerm.Properties.Resources.tunaterm128_About2;
            this.ClientSize = new System.Drawing.Size(397, 276);
            this.ControlBox = false;
            this.Controls.Add(this.RadioButton_Japanese);
            this.Controls.Add(this.RadioButton_English);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.Button_Start);
            this.Controls.Add(this.LinkLabel_Contact);
            this.Controls.Add(this.Label_Description);
            this.Controls.Add(this.Label_Copyright);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.Label_Version);
            this.Controls.Add(this.Label_Title);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "Welcome";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Welcome";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.Welcome_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion
	}
}
//
// EOF
//
