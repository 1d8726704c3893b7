using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace TunaTerm
{
    public partial class TerminalConfig : Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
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
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
          System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TerminalConfig));
          this.GroupBox_DelimiterConfig = new System.Windows.Forms.GroupBox();
          this.panel1 = new System.Windows.Forms.Panel();
          this.RadioButton_LF = new System.Windows.Forms.RadioButton();
          this.RadioButton_CR = new System.Windows.Forms.RadioButton();
          this.RadioButton_CRLF = new System.Windows.Forms.RadioButton();
          this.Label_DelimiterCode = new System.Windows.Forms.Label();
          this.Label_SendTiming = new System.Windows.Forms.Label();
          this.RadioButton_DetectDelimiter = new System.Windows.Forms.RadioButton();
          this.RadioButton_SendAsInput = new System.Windows.Forms.RadioButton();
          this.GroupBox_TimeTagConfig = new System.Windows.Forms.GroupBox();
          this.Label_ReceiveTag = new System.Windows.Forms.Label();
          this.Label_SendTag = new System.Windows.Forms.Label();
          this.Label_Amble = new System.Windows.Forms.Label();
          this.Label_RX = new System.Windows.Forms.Label();
          this.label4 = new System.Windows.Forms.Label();
          this.TextBox_NoSendTimeForAddingTag = new System.Windows.Forms.TextBox();
          this.Label_TX = new System.Windows.Forms.Label();
          this.Label_ReceiveTagExample = new System.Windows.Forms.Label();
          this.Label_SendTagExample = new System.Windows.Forms.Label();
          this.TextBox_ReceivePostamble = new System.Windows.Forms.TextBox();
          this.TextBox_SendPostamble = new System.Windows.Forms.TextBox();
          this.Label_ReceivePostamble = new System.Windows.Forms.Label();
          this.Label_SendPostamble = new System.Windows.Forms.Label();
          this.TextBox_ReceivePreamble = new System.Windows.Forms.TextBox();
          this.TextBox_SendPreamble = new System.Windows.Forms.TextBox();
          this.Label_ReceivePreamble = new System.Windows.Forms.Label();
          this.Label_SendPreamble = new System.Windows.Forms.Label();
          this.label2 = new System.Windows.Forms.Label();
          this.TextBox_NoReceiveTimeForAddingTag = new System.Windows.Forms.TextBox();
          this.CheckBox_AddReceiveTag = new System.Windows.Forms.CheckBox();
          this.Label_NoSendReceiveTime = new System.Windows.Forms.Label();
          this.CheckBox_AddSendTag = new System.Windows.Forms.CheckBox();
          this.GroupBox_ApplyConfig = new System.Windows.Forms.GroupBox();
          this.RadioButton_ApplyOnlyThisProfile = new System.Windows.Forms.RadioButton();
          this.RadioButton_ApplyAllConnections = new System.Windows.Forms.RadioButton();
          this.RadioButton_ApplyNonAllocatedConnection = new System.Windows.Forms.RadioButton();
          this.Button_OK = new System.Windows.Forms.Button();
          this.Button_Cancel = new System.Windows.Forms.Button();
          this.Label_SelectProfile = new System.Windows.Forms.Label();
          this.Panel_TerminalConfig = new System.Windows.Forms.Panel();
          this.ListBox_Profiles = new System.Windows.Forms.ListBox();
          this.Button_DeleteProfile = new System.Windows.Forms.Button();
          this.Button_NewProfile = new System.Windows.Forms.Button();
          this.Button_Apply = new System.Windows.Forms.Button();
          this.GroupBox_DelimiterConfig.SuspendLayout();
          this.panel1.SuspendLayout();
          this.GroupBox_TimeTagConfig.SuspendLayout();
          this.GroupBox_ApplyConfig.SuspendLayout();
          this.Panel_TerminalConfig.SuspendLayout();
          this.SuspendLayout();
          // 
          // GroupBox_DelimiterConfig
          // 
          this.GroupBox_DelimiterConfig.Controls.Add(this.panel1);
          this.GroupBox_DelimiterConfig.Controls.Add(this.Label_DelimiterCode);
          this.GroupBox_DelimiterConfig.Controls.Add(this.Label_SendTiming);
          this.GroupBox_DelimiterConfig.Controls.Add(this.RadioButton_DetectDelimiter);
          this.GroupBox_DelimiterConfig.Controls.Add(this.RadioButton_SendAsInput);
          this.GroupBox_DelimiterConfig.FlatStyle = System.Windows.Forms.FlatStyle.System;
          this.GroupBox_DelimiterConfig.Location = new System.Drawing.Point(3, 3);
          this.GroupBox_DelimiterConfig.Name = "GroupBox_DelimiterConfig";
          this.GroupBox_DelimiterConfig.Size = new System.Drawing.Size(396, 88);
          this.GroupBox_DelimiterConfig.TabIndex = 0;
          this.GroupBox_DelimiterConfig.TabStop = false;
          this.GroupBox_DelimiterConfig.Text = "送信ウィンドウ デリミタ設定";
          // 
          // panel1
          // 
          this.panel1.Controls.Add(this.RadioButton_LF);
          this.panel1.Controls.Add(this.RadioButton_CR);
          this.panel1.Controls.Add(this.RadioButton_CRLF);
          this.panel1.Location = new System.Drawing.Point(8, 40);
          this.panel1.Name = "panel1";
          this.panel1.Size = new System.Drawing.Size(174, 42);
          this.panel1.TabIndex = 1;
          // 
          // RadioButton_LF
          // 
          this.RadioButton_LF.AutoSize = true;
          this.RadioButton_LF.FlatStyle = System.Windows.Forms.FlatStyle.System;
          this.RadioButton_LF.Location = new System.Drawing.Point(87, 3);
          this.RadioButton_LF.Name = "RadioButton_LF";
          this.RadioButton_LF.Size = new System.Drawing.Size(80, 17);
          this.RadioButton_LF.TabIndex = 1;
          this.RadioButton_LF.Text = "0x0A (&LF)";
          this.RadioButton_LF.CheckedChanged += new System.EventHandler(this.ProfileChanged);
          // 
          // RadioButton_CR
          // 
          this.RadioButton_CR.AutoSize = true;
          this.RadioButton_CR.Checked = true;
          this.RadioButton_CR.FlatStyle = System.Windows.Forms.FlatStyle.System;
          this.RadioButton_CR.Location = new System.Drawing.Point(3, 3);
          this.RadioButton_CR.Name = "RadioButton_CR";
          this.RadioButton_CR.Size = new System.Drawing.Size(83, 17);
          this.RadioButton_CR.TabIndex = 0;
          this.RadioButton_CR.TabStop = true;
          this.RadioButton_CR.Text = "0x0D (&CR)";
          this.RadioButton_CR.CheckedChanged += new System.EventHandler(this.ProfileChanged);
          // 
          // RadioButton_CRLF
          // 
          this.RadioButton_CRLF.AutoSize = true;
          this.RadioButton_CRLF.FlatStyle = System.Windows.Forms.FlatStyle.System;
          this.RadioButton_CRLF.Location = new System.Drawing.Point(3, 23);
          this.RadioButton_CRLF.Name = "RadioButton_CRLF";
          this.RadioButton_CRLF.Size = new System.Drawing.Size(132, 17);
          this.RadioButton_CRLF.TabIndex = 2;
          this.RadioButton_CRLF.Text = "0x0D 0x0A (CR+L&F)";
          this.RadioButton_CRLF.CheckedChanged += new System.EventHandler(this.ProfileChanged);
          // 
          // Label_DelimiterCode
          // 
          this.Label_DelimiterCode.AutoSize = true;
          this.Label_DelimiterCode.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
          this.Label_DelimiterCode.Location = new System.Drawing.Point(6, 20);
          this.Label_DelimiterCode.Name = "Label_DelimiterCode";
          this.Label_DelimiterCode.Size = new System.Drawing.Size(156, 12);
          this.Label_DelimiterCode.TabIndex = 0;
          this.Label_DelimiterCode.Text = "デリミタコード [Enterキーに対応]";
          // 
          // Label_SendTiming
          // 
          this.Label_SendTiming.AutoSize = true;
          this.Label_SendTiming.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
          this.Label_SendTiming.Location = new System.Drawing.Point(202, 20);
          this.Label_SendTiming.Name = "Label_SendTiming";
          this.Label_SendTiming.Size = new System.Drawing.Size(71, 12);
          this.Label_SendTiming.TabIndex = 1;
          this.Label_SendTiming.Text = "送信タイミング";
          // 
          // RadioButton_DetectDelimiter
          // 
          this.RadioButton_DetectDelimiter.AutoSize = true;
          this.RadioButton_DetectDelimiter.Checked = true;
          this.RadioButton_DetectDelimiter.FlatStyle = System.Windows.Forms.FlatStyle.System;
          this.RadioButton_DetectDelimiter.Location = new System.Drawing.Point(208, 43);
          this.RadioButton_DetectDelimiter.Name = "RadioButton_DetectDelimiter";
          this.RadioButton_DetectDelimiter.Size = new System.Drawing.Size(156, 17);
          this.RadioButton_DetectDelimiter.TabIndex = 2;
          this.RadioButton_DetectDelimiter.TabStop = true;
          this.RadioButton_DetectDelimiter.Text = "デリミタを検出して送信 (&D)";
          this.RadioButton_DetectDelimiter.CheckedChanged += new System.EventHandler(this.ProfileChanged);
          // 
          // RadioButton_SendAsInput
          // 
          this.RadioButton_SendAsInput.AutoSize = true;
          this.RadioButton_SendAsInput.FlatStyle = System.Windows.Forms.FlatStyle.System;
          this.RadioButton_SendAsInput.Location = new System.Drawing.Point(208, 63);
          this.RadioButton_SendAsInput.Name = "RadioButton_SendAsInput";
          this.RadioButton_SendAsInput.Size = new System.Drawing.Size(137, 17);
          this.RadioButton_SendAsInput.TabIndex = 3;
          this.RadioButton_SendAsInput.Text = "入力と同時に送信 (&S)";
          this.RadioButton_SendAsInput.CheckedChanged += new System.EventHandler(this.ProfileChanged);
          // 
          // GroupBox_TimeTagConfig
          // 
          this.GroupBox_TimeTagConfig.Controls.Add(this.Label_ReceiveTag);
          this.GroupBox_TimeTagConfig.Controls.Add(this.Label_SendTag);
          this.GroupBox_TimeTagConfig.Controls.Add(this.Label_Amble);
          this.GroupBox_TimeTagConfig.Controls.Add(this.Label_RX);
          this.GroupBox_TimeTagConfig.Controls.Add(this.label4);
          this.GroupBox_TimeTagConfig.Controls.Add(this.TextBox_NoSendTimeForAddingTag);
          this.GroupBox_TimeTagConfig.Controls.Add(this.Label_TX);
          this.GroupBox_TimeTagConfig.Controls.Add(this.Label_ReceiveTagExample);
          this.GroupBox_TimeTagConfig.Controls.Add(this.Label_SendTagExample);
          this.GroupBox_TimeTagConfig.Controls.Add(this.TextBox_ReceivePostamble);
          this.GroupBox_TimeTagConfig.Controls.Add(this.TextBox_SendPostamble);
          this.GroupBox_TimeTagConfig.Controls.Add(this.Label_ReceivePostamble);
          this.GroupBox_TimeTagConfig.Controls.Add(this.Label_SendPostamble);
          this.GroupBox_TimeTagConfig.Controls.Add(this.TextBox_ReceivePreamble);
          this.GroupBox_TimeTagConfig.Controls.Add(this.TextBox_SendPreamble);
          this.GroupBox_TimeTagConfig.Controls.Add(this.Label_ReceivePreamble);
          this.GroupBox_TimeTagConfig.Controls.Add(this.Label_SendPreamble);
          this.GroupBox_TimeTagConfig.Controls.Add(this.label2);
          this.GroupBox_TimeTagConfig.Controls.Add(this.TextBox_NoReceiveTimeForAddingTag);
          this.GroupBox_TimeTagConfig.Controls.Add(this.CheckBox_AddReceiveTag);
          this.GroupBox_TimeTagConfig.Controls.Add(this.Label_NoSendReceiveTime);
          this.GroupBox_TimeTagConfig.Controls.Add(this.CheckBox_AddSendTag);
          this.GroupBox_TimeTagConfig.FlatStyle = System.Windows.Forms.FlatStyle.System;
          this.GroupBox_TimeTagConfig.Location = new System.Drawing.Point(3, 99);
          this.GroupBox_TimeTagConfig.Name = "GroupBox_TimeTagConfig";
          this.GroupBox_TimeTagConfig.Size = new System.Drawing.Size(396, 226);
          this.GroupBox_TimeTagConfig.TabIndex = 1;
          this.GroupBox_TimeTagConfig.TabStop = false;
          this.GroupBox_TimeTagConfig.Text = "タイムタグ設定";
          // 
          // Label_ReceiveTag
          // 
          this.Label_ReceiveTag.AutoSize = true;
          this.Label_ReceiveTag.Location = new System.Drawing.Point(16, 200);
          this.Label_ReceiveTag.Name = "Label_ReceiveTag";
          this.Label_ReceiveTag.Size = new System.Drawing.Size(85, 12);
          this.Label_ReceiveTag.TabIndex = 20;
          this.Label_ReceiveTag.Text = "受信タイムタグ例";
          // 
          // Label_SendTag
          // 
          this.Label_SendTag.AutoSize = true;
          this.Label_SendTag.Location = new System.Drawing.Point(16, 180);
          this.Label_SendTag.Name = "Label_SendTag";
          this.Label_SendTag.Size = new System.Drawing.Size(85, 12);
          this.Label_SendTag.TabIndex = 18;
          this.Label_SendTag.Text = "送信タイムタグ例";
          // 
          // Label_Amble
          // 
          this.Label_Amble.AutoSize = true;
          this.Label_Amble.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
          this.Label_Amble.Location = new System.Drawing.Point(16, 108);
          this.Label_Amble.Name = "Label_Amble";
          this.Label_Amble.Size = new System.Drawing.Size(128, 12);
          this.Label_Amble.TabIndex = 9;
          this.Label_Amble.Text = "プリアンブル・ポストアンブル";
          // 
          // Label_RX
          // 
          this.Label_RX.AutoSize = true;
          this.Label_RX.Location = new System.Drawing.Point(206, 76);
          this.Label_RX.Name = "Label_RX";
          this.Label_RX.Size = new System.Drawing.Size(49, 12);
          this.Label_RX.TabIndex = 6;
          this.Label_RX.Text = "受信 (&R)";
          // 
          // label4
          // 
          this.label4.AutoSize = true;
          this.label4.Location = new System.Drawing.Point(140, 76);
          this.label4.Name = "label4";
          this.label4.Size = new System.Drawing.Size(32, 12);
          this.label4.TabIndex = 5;
          this.label4.Text = "msec";
          // 
          // TextBox_NoSendTimeForAddingTag
          // 
          this.TextBox_NoSendTimeForAddingTag.Location = new System.Drawing.Point(74, 73);
          this.TextBox_NoSendTimeForAddingTag.Name = "TextBox_NoSendTimeForAddingTag";
          this.TextBox_NoSendTimeForAddingTag.Size = new System.Drawing.Size(60, 19);
          this.TextBox_NoSendTimeForAddingTag.TabIndex = 4;
          this.TextBox_NoSendTimeForAddingTag.Text = "5000";
          this.TextBox_NoSendTimeForAddingTag.TextChanged += new System.EventHandler(this.ProfileChanged);
          // 
          // Label_TX
          // 
          this.Label_TX.AutoSize = true;
          this.Label_TX.Location = new System.Drawing.Point(16, 76);
          this.Label_TX.Name = "Label_TX";
          this.Label_TX.Size = new System.Drawing.Size(48, 12);
          this.Label_TX.TabIndex = 3;
          this.Label_TX.Text = "送信 (&T)";
          // 
          // Label_ReceiveTagExample
          // 
          this.Label_ReceiveTagExample.ForeColor = System.Drawing.Color.Red;
          this.Label_ReceiveTagExample.Location = new System.Drawing.Point(124, 200);
          this.Label_ReceiveTagExample.Name = "Label_ReceiveTagExample";
          this.Label_ReceiveTagExample.Size = new System.Drawing.Size(256, 16);
          this.Label_ReceiveTagExample.TabIndex = 21;
          this.Label_ReceiveTagExample.Text = "[2004/04/02 00:00:00R]";
          this.Label_ReceiveTagExample.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
          // 
          // Label_SendTagExample
          // 
          this.Label_SendTagExample.ForeColor = System.Drawing.Color.Blue;
          this.Label_SendTagExample.Location = new System.Drawing.Point(124, 180);
          this.Label_SendTagExample.Name = "Label_SendTagExample";
          this.Label_SendTagExample.Size = new System.Drawing.Size(256, 16);
          this.Label_SendTagExample.TabIndex = 19;
          this.Label_SendTagExample.Text = "[2004/04/02 00:00:00S]";
          this.Label_SendTagExample.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
          // 
          // TextBox_ReceivePostamble
          // 
          this.TextBox_ReceivePostamble.Location = new System.Drawing.Point(320, 148);
          this.TextBox_ReceivePostamble.Name = "TextBox_ReceivePostamble";
          this.TextBox_ReceivePostamble.Size = new System.Drawing.Size(60, 19);
          this.TextBox_ReceivePostamble.TabIndex = 17;
          this.TextBox_ReceivePostamble.Text = "R]";
          this.TextBox_ReceivePostamble.TextChanged += new System.EventHandler(this.PrePostAmbleTextChanged);
          // 
          // TextBox_SendPostamble
          // 
          this.TextBox_SendPostamble.Location = new System.Drawing.Point(320, 128);
          this.TextBox_SendPostamble.Name = "TextBox_SendPostamble";
          this.TextBox_SendPostamble.Size = new System.Drawing.Size(60, 19);
          this.TextBox_SendPostamble.TabIndex = 13;
          this.TextBox_SendPostamble.Text = "S]";
          this.TextBox_SendPostamble.TextChanged += new System.EventHandler(this.PrePostAmbleTextChanged);
          // 
          // Label_ReceivePostamble
          // 
          this.Label_ReceivePostamble.AutoSize = true;
          this.Label_ReceivePostamble.Location = new System.Drawing.Point(196, 152);
          this.Label_ReceivePostamble.Name = "Label_ReceivePostamble";
          this.Label_ReceivePostamble.Size = new System.Drawing.Size(110, 12);
          this.Label_ReceivePostamble.TabIndex = 16;
          this.Label_ReceivePostamble.Text = "受信ポストアンブル(&W)";
          // 
          // Label_SendPostamble
          // 
          this.Label_SendPostamble.AutoSize = true;
          this.Label_SendPostamble.Location = new System.Drawing.Point(196, 132);
          this.Label_SendPostamble.Name = "Label_SendPostamble";
          this.Label_SendPostamble.Size = new System.Drawing.Size(109, 12);
          this.Label_SendPostamble.TabIndex = 12;
          this.Label_SendPostamble.Text = "送信ポストアンブル(&V)";
          // 
          // TextBox_ReceivePreamble
          // 
          this.TextBox_ReceivePreamble.Location = new System.Drawing.Point(132, 148);
          this.TextBox_ReceivePreamble.Name = "TextBox_ReceivePreamble";
          this.TextBox_ReceivePreamble.Size = new System.Drawing.Size(60, 19);
          this.TextBox_ReceivePreamble.TabIndex = 15;
          this.TextBox_ReceivePreamble.Text = "[";
          this.TextBox_ReceivePreamble.TextChanged += new System.EventHandler(this.PrePostAmbleTextChanged);
          // 
          // TextBox_SendPreamble
          // 
          this.TextBox_SendPreamble.Location = new System.Drawing.Point(132, 128);
          this.TextBox_SendPreamble.Name = "TextBox_SendPreamble";
          this.TextBox_SendPreamble.Size = new System.Drawing.Size(60, 19);
          this.TextBox_SendPreamble.TabIndex = 11;
          this.TextBox_SendPreamble.Text = "[";
          this.TextBox_SendPreamble.TextChanged += new System.EventHandler(this.PrePostAmbleTextChanged);
          // 
          // Label_ReceivePreamble
          // 
          this.Label_ReceivePreamble.AutoSize = true;
          this.Label_ReceivePreamble.Location = new System.Drawing.Point(16, 152);
          this.Label_ReceivePreamble.Name = "Label_ReceivePreamble";
          this.Label_ReceivePreamble.Size = new System.Drawing.Size(98, 12);
          this.Label_ReceivePreamble.TabIndex = 14;
          this.Label_ReceivePreamble.Text = "受信プリアンブル(&U)";
          // 
          // Label_SendPreamble
          // 
          this.Label_SendPreamble.AutoSize = true;
          this.Label_SendPreamble.Location = new System.Drawing.Point(16, 132);
          this.Label_SendPreamble.Name = "Label_SendPreamble";
          this.Label_SendPreamble.Size = new System.Drawing.Size(98, 12);
          this.Label_SendPreamble.TabIndex = 10;
          this.Label_SendPreamble.Text = "送信プリアンブル(&Q)";
          // 
          // label2
          // 
          this.label2.AutoSize = true;
          this.label2.Location = new System.Drawing.Point(330, 76);
          this.label2.Name = "label2";
          this.label2.Size = new System.Drawing.Size(32, 12);
          this.label2.TabIndex = 8;
          this.label2.Text = "msec";
          // 
          // TextBox_NoReceiveTimeForAddingTag
          // 
          this.TextBox_NoReceiveTimeForAddingTag.Location = new System.Drawing.Point(264, 73);
          this.TextBox_NoReceiveTimeForAddingTag.Name = "TextBox_NoReceiveTimeForAddingTag";
          this.TextBox_NoReceiveTimeForAddingTag.Size = new System.Drawing.Size(60, 19);
          this.TextBox_NoReceiveTimeForAddingTag.TabIndex = 7;
          this.TextBox_NoReceiveTimeForAddingTag.Text = "1000";
          this.TextBox_NoReceiveTimeForAddingTag.TextChanged += new System.EventHandler(this.ProfileChanged);
          // 
          // CheckBox_AddReceiveTag
          // 
          this.CheckBox_AddReceiveTag.AutoSize = true;
          this.CheckBox_AddReceiveTag.FlatStyle = System.Windows.Forms.FlatStyle.System;
          this.CheckBox_AddReceiveTag.Location = new System.Drawing.Point(208, 24);
          this.CheckBox_AddReceiveTag.Name = "CheckBox_AddReceiveTag";
          this.CheckBox_AddReceiveTag.Size = new System.Drawing.Size(166, 17);
          this.CheckBox_AddReceiveTag.TabIndex = 1;
          this.CheckBox_AddReceiveTag.Text = "受信タイムタグを使用する(&H)";
          this.CheckBox_AddReceiveTag.CheckedChanged += new System.EventHandler(this.CheckBox_AddTag_CheckedChanged);
          // 
          // Label_NoSendReceiveTime
          // 
          this.Label_NoSendReceiveTime.AutoSize = true;
          this.Label_NoSendReceiveTime.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
          this.Label_NoSendReceiveTime.Location = new System.Drawing.Point(16, 52);
          this.Label_NoSendReceiveTime.Name = "Label_NoSendReceiveTime";
          this.Label_NoSendReceiveTime.Size = new System.Drawing.Size(220, 12);
          this.Label_NoSendReceiveTime.TabIndex = 2;
          this.Label_NoSendReceiveTime.Text = "タイムタグをつけるために必要な無送受信時間";
          // 
          // CheckBox_AddSendTag
          // 
          this.CheckBox_AddSendTag.AutoSize = true;
          this.CheckBox_AddSendTag.FlatStyle = System.Windows.Forms.FlatStyle.System;
          this.CheckBox_AddSendTag.Location = new System.Drawing.Point(16, 24);
          this.CheckBox_AddSendTag.Name = "CheckBox_AddSendTag";
          this.CheckBox_AddSendTag.Size = new System.Drawing.Size(166, 17);
          this.CheckBox_AddSendTag.TabIndex = 0;
          this.CheckBox_AddSendTag.Text = "送信タイムタグを使用する(&G)";
          this.CheckBox_AddSendTag.CheckedChanged += new System.EventHandler(this.CheckBox_AddTag_CheckedChanged);
          // 
          // GroupBox_ApplyConfig
          // 
          this.GroupBox_ApplyConfig.Controls.Add(this.RadioButton_ApplyOnlyThisProfile);
          this.GroupBox_ApplyConfig.Controls.Add(this.RadioButton_ApplyAllConnections);
          this.GroupBox_ApplyConfig.Controls.Add(this.RadioButton_ApplyNonAllocatedConnection);
          this.GroupBox_ApplyConfig.FlatStyle = System.Windows.Forms.FlatStyle.System;
          this.GroupBox_ApplyConfig.Location = new System.Drawing.Point(12, 197);
          this.GroupBox_ApplyConfig.Name = "GroupBox_ApplyConfig";
          this.GroupBox_ApplyConfig.Size = new System.Drawing.Size(370, 84);
          this.GroupBox_ApplyConfig.TabIndex = 4;
          this.GroupBox_ApplyConfig.TabStop = false;
          this.GroupBox_ApplyConfig.Text = "適用範囲";
          // 
          // RadioButton_ApplyOnlyThisProfile
          // 
          this.RadioButton_ApplyOnlyThisProfile.AutoSize = true;
          this.RadioButton_ApplyOnlyThisProfile.Checked = true;
          this.RadioButton_ApplyOnlyThisProfile.FlatStyle = System.Windows.Forms.FlatStyle.System;
          this.RadioButton_ApplyOnlyThisProfile.Location = new System.Drawing.Point(13, 19);
          this.RadioButton_ApplyOnlyThisProfile.Name = "RadioButton_ApplyOnlyThisProfile";
          this.RadioButton_ApplyOnlyThisProfile.Size = new System.Drawing.Size(237, 17);
          this.RadioButton_ApplyOnlyThisProfile.TabIndex = 2;
          this.RadioButton_ApplyOnlyThisProfile.TabStop = true;
          this.RadioButton_ApplyOnlyThisProfile.Text = "このプロファイルが割り当てられている接続(&N)";
          // 
          // RadioButton_ApplyAllConnections
          // 
          this.RadioButton_ApplyAllConnections.AutoSize = true;
          this.RadioButton_ApplyAllConnections.FlatStyle = System.Windows.Forms.FlatStyle.System;
          this.RadioButton_ApplyAllConnections.Location = new System.Drawing.Point(13, 59);
          this.RadioButton_ApplyAllConnections.Name = "RadioButton_ApplyAllConnections";
          this.RadioButton_ApplyAllConnections.Size = new System.Drawing.Size(108, 17);
          this.RadioButton_ApplyAllConnections.TabIndex = 1;
          this.RadioButton_ApplyAllConnections.Text = "すべての接続(&A)";
          // 
          // RadioButton_ApplyNonAllocatedConnection
          // 
          this.RadioButton_ApplyNonAllocatedConnection.AutoSize = true;
          this.RadioButton_ApplyNonAllocatedConnection.FlatStyle = System.Windows.Forms.FlatStyle.System;
          this.RadioButton_ApplyNonAllocatedConnection.Location = new System.Drawing.Point(13, 39);
          this.RadioButton_ApplyNonAllocatedConnection.Name = "RadioButton_ApplyNonAllocatedConnection";
          this.RadioButton_ApplyNonAllocatedConnection.Size = new System.Drawing.Size(226, 17);
          this.RadioButton_ApplyNonAllocatedConnection.TabIndex = 0;
          this.RadioButton_ApplyNonAllocatedConnection.Text = "プロファイル未割り当てのすべての接続 (&Y)";
          // 
          // Button_OK
          // 
          this.Button_OK.Enabled = false;
          this.Button_OK.FlatStyle = System.Windows.Forms.FlatStyle.System;
          this.Button_OK.Location = new System.Drawing.Point(12, 296);
          this.Button_OK.Name = "Button_OK";
          this.Button_OK.Size = new System.Drawing.Size(113, 32);
          this.Button_OK.TabIndex = 6;
          this.Button_OK.Text = "&OK";
          this.Button_OK.Click += new System.EventHandler(this.Button_OK_Click);
          // 
          // Button_Cancel
          // 
          this.Button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Abort;
          this.Button_Cancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
          this.Button_Cancel.Location = new System.Drawing.Point(269, 296);
          this.Button_Cancel.Name = "Button_Cancel";
          this.Button_Cancel.Size = new System.Drawing.Size(113, 32);
          this.Button_Cancel.TabIndex = 7;
          this.Button_Cancel.Text = "キャンセル (&X)";
          // 
          // Label_SelectProfile
          // 
          this.Label_SelectProfile.AutoSize = true;
          this.Label_SelectProfile.Location = new System.Drawing.Point(10, 14);
          this.Label_SelectProfile.Name = "Label_SelectProfile";
          this.Label_SelectProfile.Size = new System.Drawing.Size(189, 12);
          this.Label_SelectProfile.TabIndex = 0;
          this.Label_SelectProfile.Text = "登録されているプロファイルから選択 (&P)\r\n";
          // 
          // Panel_TerminalConfig
          // 
          this.Panel_TerminalConfig.Controls.Add(this.GroupBox_DelimiterConfig);
          this.Panel_TerminalConfig.Controls.Add(this.GroupBox_TimeTagConfig);
          this.Panel_TerminalConfig.Enabled = false;
          this.Panel_TerminalConfig.Location = new System.Drawing.Point(405, 5);
          this.Panel_TerminalConfig.Name = "Panel_TerminalConfig";
          this.Panel_TerminalConfig.Size = new System.Drawing.Size(404, 329);
          this.Panel_TerminalConfig.TabIndex = 5;
          // 
          // ListBox_Profiles
          // 
          this.ListBox_Profiles.FormattingEnabled = true;
          this.ListBox_Profiles.ItemHeight = 12;
          this.ListBox_Profiles.Items.AddRange(new object[] {
            "(Default)"});
          this.ListBox_Profiles.Location = new System.Drawing.Point(12, 29);
          this.ListBox_Profiles.Name = "ListBox_Profiles";
          this.ListBox_Profiles.ScrollAlwaysVisible = true;
          this.ListBox_Profiles.Size = new System.Drawing.Size(370, 112);
          this.ListBox_Profiles.TabIndex = 1;
          this.ListBox_Profiles.SelectedIndexChanged += new System.EventHandler(this.ListBox_Profiles_SelectedIndexChanged);
          // 
          // Button_DeleteProfile
          // 
          this.Button_DeleteProfile.Enabled = false;
          this.Button_DeleteProfile.FlatStyle = System.Windows.Forms.FlatStyle.System;
          this.Button_DeleteProfile.Location = new System.Drawing.Point(198, 147);
          this.Button_DeleteProfile.Name = "Button_DeleteProfile";
          this.Button_DeleteProfile.Size = new System.Drawing.Size(184, 30);
          this.Button_DeleteProfile.TabIndex = 3;
          this.Button_DeleteProfile.Text = "プロファイルの削除 (&Z)";
          this.Button_DeleteProfile.Click += new System.EventHandler(this.Button_DeleteProfile_Click);
          // 
          // Button_NewProfile
          // 
          this.Button_NewProfile.Location = new System.Drawing.Point(12, 147);
          this.Button_NewProfile.Name = "Button_NewProfile";
          this.Button_NewProfile.Size = new System.Drawing.Size(184, 30);
          this.Button_NewProfile.TabIndex = 2;
          this.Button_NewProfile.Text = "プロファイルの新規作成 (&B)";
          this.Button_NewProfile.UseVisualStyleBackColor = true;
          this.Button_NewProfile.Click += new System.EventHandler(this.Button_NewProfile_Click);
          // 
          // Button_Apply
          // 
          this.Button_Apply.Enabled = false;
          this.Button_Apply.FlatStyle = System.Windows.Forms.FlatStyle.System;
          this.Button_Apply.Location = new System.Drawing.Point(131, 296);
          this.Button_Apply.Name = "Button_Apply";
          this.Button_Apply.Size = new System.Drawing.Size(113, 32);
          this.Button_Apply.TabIndex = 8;
          this.Button_Apply.Text = "適用 (&P)";
          this.Button_Apply.Click += new System.EventHandler(this.Button_Apply_Click);
          // 
          // TerminalConfig
          // 
          this.AcceptButton = this.Button_OK;
          this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
          this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
          this.CancelButton = this.Button_Cancel;
          this.ClientSize = new System.Drawing.Size(815, 338);
          this.Controls.Add(this.Button_Apply);
          this.Controls.Add(this.Button_NewProfile);
          this.Controls.Add(this.Button_DeleteProfile);
          this.Controls.Add(this.ListBox_Profiles);
          this.Controls.Add(this.Panel_TerminalConfig);
          this.Controls.Add(this.Label_SelectProfile);
          this.Controls.Add(this.Button_Cancel);
          this.Controls.Add(this.GroupBox_ApplyConfig);
          this.Controls.Add(this.Button_OK);
          this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
          this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
          this.MaximizeBox = false;
          this.MinimizeBox = false;
          this.Name = "TerminalConfig";
          this.ShowInTaskbar = false;
          this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
          this.Text = "TerminalConfig";
          this.Load += new System.EventHandler(this.TerminalConfig_Load);
          this.GroupBox_DelimiterConfig.ResumeLayout(false);
          this.GroupBox_DelimiterConfig.PerformLayout();
          this.panel1.ResumeLayout(false);
          this.panel1.PerformLayout();
          this.GroupBox_TimeTagConfig.ResumeLayout(false);
          this.GroupBox_TimeTagConfig.PerformLayout();
          this.GroupBox_ApplyConfig.ResumeLayout(false);
          this.GroupBox_ApplyConfig.PerformLayout();
          this.Panel_TerminalConfig.ResumeLayout(false);
          this.ResumeLayout(false);
          this.PerformLayout();

        }
        #endregion

        private GroupBox GroupBox_DelimiterConfig;
        private Panel panel1;
        private RadioButton RadioButton_LF;
        private RadioButton RadioButton_CR;
        private RadioButton RadioButton_CRLF;
        private Label Label_DelimiterCode;
        private Label Label_SendTiming;
        private RadioButton RadioButton_DetectDelimiter;
        private RadioButton RadioButton_SendAsInput;
        private GroupBox GroupBox_TimeTagConfig;
        private Label Label_ReceiveTagExample;
        private Label Label_SendTagExample;
        private Label Label_ReceiveTag;
        private TextBox TextBox_ReceivePostamble;
        private TextBox TextBox_SendPostamble;
        private Label Label_ReceivePostamble;
        private Label Label_SendPostamble;
        private TextBox TextBox_ReceivePreamble;
        private TextBox TextBox_SendPreamble;
        private Label Label_ReceivePreamble;
        private Label Label_SendPreamble;
        private Label Label_SendTag;
        private Label label2;
        private TextBox TextBox_NoReceiveTimeForAddingTag;
        private CheckBox CheckBox_AddReceiveTag;
        private Label Label_NoSendReceiveTime;
        private CheckBox CheckBox_AddSendTag;
        private GroupBox GroupBox_ApplyConfig;
        private RadioButton RadioButton_ApplyAllConnections;
        private RadioButton RadioButton_ApplyNonAllocatedConnection;
        private Button Button_OK;
        private Label Label_Amble;
        private Label Label_RX;
        private Label label4;
        private TextBox TextBox_NoSendTimeForAddingTag;
        private Label Label_TX;
        private Button Button_Cancel;
        private Label Label_SelectProfile;
        private Panel Panel_TerminalConfig;
        private ListBox ListBox_Profiles;
        private RadioButton RadioButton_ApplyOnlyThisProfile;
        private Button Button_DeleteProfile;
        private Button Button_NewProfile;
        private Button Button_Apply;
    }
}
