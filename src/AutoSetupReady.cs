/*
 * Shows a topmost countdown prompt that offers a choice between normal startup and auto-setup, and
 * closes itself when the countdown runs out. Load fills in the localized captions, sets the
 * counter to 10 and starts the one-second timer, and each tick lowers and shows the counter. The
 * Normal button returns DialogResult.Yes and Enter triggers it, while the Auto button returns
 * DialogResult.No and Escape triggers it. The timeout path closes the form without assigning
 * either result.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

namespace TunaTerm
{
    public class AutoSetupReady : System.Windows.Forms.Form
    {
        /// <summary>
        /// Seconds left before the form closes on its own. The designer shows "10" at first and the
        /// first tick rewrites it to 9, so the form closes after ten ticks.
        /// </summary>
        private int m_TimerCounter;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label Label_Description;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label Label_Remaining;
        private System.Windows.Forms.Label Label_RemNumber;
        private System.Windows.Forms.Button Button_Normal;
        private System.Windows.Forms.Button Button_Auto;
        private System.Windows.Forms.Timer Timer_CountDown;

        public AutoSetupReady()
        {
            //
            // Windows フォーム デザイナ サポートに必要です
            //
            InitializeComponent();
        }

        //////////////////////////////////////////////////
        // Event processing

        private void AutoSetupReady_Load(object sender, System.EventArgs e)
        {
            this.Text = Global.SelectText("自動セットアップが設定されています", "Auto-Setup Ready");
            Label_Description.Text = Global.SelectText("つなたーむに自動セットアップが設定されています。通常起動または自動起動のいずれかを選んでください。" +
                                                   "以下の時間が経過すると、自動起動が有効になります。", "TunaTerm auto-setup has been configured. Select either 'Normal Setup'" +
                                                   " or 'Auto Setup.' Auto-setup will be enabled in seconds shown below.");
            Label_Remaining.Text = Global.SelectText("自動起動までの残り秒数", "Remaining time in seconds before auto-setup");
            Button_Auto.Text = Global.SelectText("自動起動 (&A)", "&Auto Setup");
            Button_Normal.Text = Global.SelectText("通常起動 (&N)", "&Normal Setup");

            m_TimerCounter = 10;
            Timer_CountDown.Enabled = true;
        }

        private void Timer_CountDown_Tick(object sender, System.EventArgs e)
        {
            // Counter
            m_TimerCounter--;
            Label_RemNumber.Text = m_TimerCounter.ToString();
            // Refresh repaints at once, so on the last tick the 0 is drawn before the Sleep below
            // blocks the UI thread for 100 ms.
            this.Refresh();

            if (m_TimerCounter == 0)
            {
                // Stopping the timer first keeps it from ticking again and pushing the counter
                // below zero while the form closes.
                Timer_CountDown.Enabled = false;
                Thread.Sleep(100);
                this.Close();
            }
        }

        //////////////////////////////////////////////////
        // 使用されているリソースに後処理を実行します
        #region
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
        ///  デザイナ サポートに必要なメソッドです。このメソッドの内容を
        ///  コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.Label_Description = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.Label_Remaining = new System.Windows.Forms.Label();
            this.Label_RemNumber = new System.Windows.Forms.Label();
            this.Button_Normal = new System.Windows.Forms.Button();
            this.Button_Auto = new System.Windows.Forms.Button();
            this.Timer_CountDown = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // Label_Description
            // 
            this.Label_Description.Location = new System.Drawing.Point(66, 12);
            this.Label_Description.Name = "Label_Description";
            this.Label_Description.Size = new System.Drawing.Size(268, 50);
            this.Label_Description.TabIndex = 0;
            this.Label_Description.Text = "つなたーむに自動セットアップが設定されています。通常起動または自動起動のいずれかを選んでください。以下の時間が経過すると、自動起動が有効になります。";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::TunaTerm.Properties.Resources.auto;
            this.pictureBox1.Location = new System.Drawing.Point(12, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(32, 32);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            // 
            // Label_Remaining
            // 
            this.Label_Remaining.Location = new System.Drawing.Point(10, 67);
            this.Label_Remaining.Name = "Label_Remaining";
            this.Label_Remaining.Size = new System.Drawing.Size(144, 25);
            this.Label_Remaining.TabIndex = 1;
            this.Label_Remaining.Text = "自動起動までの残り秒数";
            // 
            // Label_RemNumber
            // 
            this.Label_RemNumber.Font = new System.Drawing.Font("Arial Black", 36F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label_RemNumber.Location = new System.Drawing.Point(12, 86);
            this.Label_RemNumber.Name = "Label_RemNumber";
            this.Label_RemNumber.Size = new System.Drawing.Size(124, 65);
            this.Label_RemNumber.TabIndex = 2;
            this.Label_RemNumber.Text = "10";
            this.Label_RemNumber.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Button_Normal
            // 
            this.Button_Normal.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.Button_Normal.Location = new System.Drawing.Point(160, 63);
            this.Button_Normal.Name = "Button_Normal";
            this.Button_Normal.Size = new System.Drawing.Size(169, 43);
            this.Button_Normal.TabIndex = 3;
            this.Button_Normal.Text = "通常起動 (&N)";
            this.Button_Normal.UseVisualStyleBackColor = true;
            // 
            // Button_Auto
            // 
            this.Button_Auto.DialogResult = System.Windows.Forms.DialogResult.No;
            this.Button_Auto.Location = new System.Drawing.Point(160, 106);
            this.Button_Auto.Name = "Button_Auto";
            this.Button_Auto.Size = new System.Drawing.Size(169, 43);
            this.Button_Auto.TabIndex = 4;
            this.Button_Auto.Text = "自動起動 (&A)";
            this.Button_Auto.UseVisualStyleBackColor = true;
            // 
            // Timer_CountDown
            // 
            this.Timer_CountDown.Interval = 1000;
            this.Timer_CountDown.Tick += new System.EventHandler(this.Timer_CountDown_Tick);
            // 
            // AutoSetupReady
            // 
            this.AcceptButton = this.Button_Normal;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.Button_Auto;
            this.ClientSize = new System.Drawing.Size(341, 160);
            this.ControlBox = false;
            this.Controls.Add(this.Label_Remaining);
            this.Controls.Add(this.Button_Auto);
            this.Controls.Add(this.Button_Normal);
            this.Controls.Add(this.Label_RemNumber);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.Label_Description);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "AutoSetupReady";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "AutoSetupReady";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.AutoSetupReady_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #endregion
    }
}
