/*
 * Runs a six-page wizard that edits one auto-setup profile and stores it as the selected profile
 * when the user exits. The pages are shown one at a time by changing the tab control's
 * SelectedIndex. The Next and Back handlers choose the target page, and may skip pages.
 * TabControl_Main_SelectedIndexChanged then refreshes the titles and button states and rebuilds
 * the lists for the new page. The edits collect in m_Profile, which is loaded on the
 * connection-profile page. Button_Exit_Click writes it back into Global.AutoSetupProfileStore only
 * when the user leaves from the confirmation page.
 */
using System;
using System.IO;
using System.Text;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;

namespace TunaTerm
{
	/// <summary>
	/// Page indices: 0 is availability, 1 is auto-setup profile, 2 is connection profile, 3 is
	/// files to send, 4 is cascade connections and 5 is confirmation. The handlers below switch on
	/// these numbers, so reordering the tab pages would change which handler logic runs on each
	/// page.
	/// </summary>
	public class AutoSetup : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label Label_SubTitle;
		private System.Windows.Forms.Label Label_MainTitle;
		private System.Windows.Forms.PictureBox PictureBox_Icon;
		private System.Windows.Forms.PictureBox PictureBox1;
		private System.Windows.Forms.Button Button_Back;
		private System.Windows.Forms.Button Button_Next;
		private System.Windows.Forms.Button Button_Exit;
		private System.Windows.Forms.Label Separator2;
		private System.Windows.Forms.TabControl TabControl_Main;
		private System.Windows.Forms.TabPage TabPage1;
		private System.Windows.Forms.Label Label_Page1Description;
		private System.Windows.Forms.TabPage TabPage2;
		private System.Windows.Forms.Label Label_Page2Description;
		private System.Windows.Forms.TabPage TabPage3;
		private System.Windows.Forms.TabPage TabPage4;
		private System.Windows.Forms.Label Label_Page4Description;
		private System.Windows.Forms.TabPage TabPage6;
		private System.Windows.Forms.Label Label_Page6Description;
		private System.Windows.Forms.RadioButton RadioButton_NotAvailable;
		private System.Windows.Forms.RadioButton RadioButton_Always;
		private System.Windows.Forms.RadioButton RadioButton_NextOnly;
		private System.Windows.Forms.Button Button_RunTaskSchd;
		private System.Windows.Forms.Label Label_TaskSchdContents;
		private System.Windows.Forms.Label Label_TaskSchdTitle;
		private System.Windows.Forms.Label Label_ConfirmSetting;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Button Button_Create;
		private System.Windows.Forms.Button Button_Delete;
		private System.Windows.Forms.ListBox ListBox_AutoSetupProfile;
		private System.Windows.Forms.ListBox ListBox_ConnectionProfile;
		private System.Windows.Forms.Label Label_Page3Description;
		private System.Windows.Forms.CheckBox CheckBox_Advanced;
		private System.Windows.Forms.Button Button_CheckOrAddProfile;
		private System.Windows.Forms.Button Button_ReleaseFile;
		private System.Windows.Forms.Button Button_SelectFile;
		private System.Windows.Forms.TreeView TreeView_File;
		private System.Windows.Forms.TabPage TabPage5;
		private System.Windows.Forms.CheckBox CheckBox_BtoA;
		private System.Windows.Forms.CheckBox CheckBox_AtoB;
		private System.Windows.Forms.ListBox ListBox_CascadeState;
		private System.Windows.Forms.ListBox ListBox_Cascade;
		private System.Windows.Forms.Label Label_Page5Description;

		public AutoSetup()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();


		}


		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed disposal releases the designer container; the base call runs in both
			// cases.
			if ( disposing )
			{
                if ( components != null )
				{
                    components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AutoSetup));
			this.Label_SubTitle = new System.Windows.Forms.Label();
			this.Label_MainTitle = new System.Windows.Forms.Label();
			this.PictureBox_Icon = new System.Windows.Forms.PictureBox();
			this.PictureBox1 = new System.Windows.Forms.PictureBox();
			this.Button_Back = new System.Windows.Forms.Button();
			this.Button_Next = new System.Windows.Forms.Button();
			this.Button_Exit = new System.Windows.Forms.Button();
			this.Separator2 = new System.Windows.Forms.Label();
			this.TabControl_Main = new System.Windows.Forms.TabControl();
			this.TabPage1 = new System.Windows.Forms.TabPage();
			this.RadioButton_NotAvailable = new System.Windows.Forms.RadioButton();
			this.RadioButton_Always = new System.Windows.Forms.RadioButton();
			this.RadioButton_NextOnly = new System.Windows.Forms.RadioButton();
			this.Label_Page1Description = new System.Windows.Forms.Label();
			this.TabPage2 = new System.Windows.Forms.TabPage();
			this.Button_Create = new System.Windows.Forms.Button();
			this.Button_Delete = new System.Windows.Forms.Button();
			this.ListBox_AutoSetupProfile = new System.Windows.Forms.ListBox();
			this.Label_Page2Description = new System.Windows.Forms.Label();
			this.TabPage3 = new System.Windows.Forms.TabPage();
			this.CheckBox_Advanced = new System.Windows.Forms.CheckBox();
			this.Button_CheckOrAddProfile = new System.Windows.Forms.Button();
			this.ListBox_ConnectionProfile = new System.Windows.Forms.ListBox();
			this.Label_Page3Description = new System.Windows.Forms.Label();
			this.TabPage4 = new System.Windows.Forms.TabPage();
			this.Button_ReleaseFile = new System.Windows.Forms.Button();
			this.Button_SelectFile = new System.Windows.Forms.Button();
			this.TreeView_File = new System.Windows.Forms.TreeView();
			this.Label_Page4Description = new System.Windows.Forms.Label();
			this.TabPage5 = new System.Windows.Forms.TabPage();
			this.ListBox_Cascade = new System.Windows.Forms.ListBox();
			this.Label_Page5Description = new System.Windows.Forms.Label();
			this.CheckBox_BtoA = new System.Windows.Forms.CheckBox();
			this.CheckBox_AtoB = new System.Windows.Forms.CheckBox();
			this.ListBox_CascadeState = new System.Windows.Forms.ListBox();
			this.TabPage6 = new System.Windows.Forms.TabPage();
			this.Label_ConfirmSetting = new System.Windows.Forms.Label();
			this.Button_RunTaskSchd = new System.Windows.Forms.Button();
			this.Label_TaskSchdContents = new System.Windows.Forms.Label();
			this.Label_TaskSchdTitle = new System.Windows.Forms.Label();
			this.Label_Page6Description = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.PictureBox_Icon)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.PictureBox1)).BeginInit();
			this.TabControl_Main.SuspendLayout();
			this.TabPage1.SuspendLayout();
			this.TabPage2.SuspendLayout();
			this.TabPage3.SuspendLayout();
			this.TabPage4.SuspendLayout();
			this.TabPage5.SuspendLayout();
			this.TabPage6.SuspendLayout();
			this.SuspendLayout();
			// 
			// Label_SubTitle
			// 
			this.Label_SubTitle.BackColor = System.Drawing.Color.White;
			this.Label_SubTitle.Location = new System.Drawing.Point(7, 26);
			this.Label_SubTitle.Name = "Label_SubTitle";
			this.Label_SubTitle.Size = new System.Drawing.Size(352, 16);
			this.Label_SubTitle.TabIndex = 1;
			this.Label_SubTitle.Text = "送信するファイルを指定してください。";
			// 
			// Label_MainTitle
			// 
			this.Label_MainTitle.BackColor = System.Drawing.Color.White;
			this.Label_MainTitle.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.Label_MainTitle.Location = new System.Drawing.Point(7, 6);
			this.Label_MainTitle.Name = "Label_MainTitle";
			this.Label_MainTitle.Size = new System.Drawing.Size(348, 16);
			this.Label_MainTitle.TabIndex = 0;
			this.Label_MainTitle.Text = "送信ファイルの指定";
			// 
			// PictureBox_Icon
			// 
			this.PictureBox_Icon.BackColor = System.Drawing.Color.White;
			this.PictureBox_Icon.Image = ((System.Drawing.Image)(resources.GetObject("PictureBox_Icon.Image")));
			this.PictureBox_Icon.Location = new System.Drawing.Point(371, 3);
			this.PictureBox_Icon.Name = "PictureBox_Icon";
			this.PictureBox_Icon.Size = new System.Drawing.Size(36, 36);
			this.PictureBox_Icon.TabIndex = 19;
			this.PictureBox_Icon.TabStop = false;
			// 
			// PictureBox1
			// 
			this.PictureBox1.BackColor = System.Drawing.Color.White;
			this.PictureBox1.Location = new System.Drawing.Point(0, 0);
			this.PictureBox1.Name = "PictureBox1";
			this.PictureBox1.Size = new System.Drawing.Size(416, 44);
			this.PictureBox1.TabIndex = 18;
			this.PictureBox1.TabStop = false;
			// 
			// Button_Back
			// 
			this.Button_Back.Enabled = false;
			this.Button_Back.Location = new System.Drawing.Point(101, 239);
			this.Button_Back.Name = "Button_Back";
			this.Button_Back.Size = new System.Drawing.Size(100, 28);
			this.Button_Back.TabIndex = 5;
			this.Button_Back.Text = "＜ 前へ戻る(&B)";
			this.Button_Back.Click += new System.EventHandler(this.Button_Back_Click);
			// 
			// Button_Next
			// 
			this.Button_Next.Location = new System.Drawing.Point(201, 239);
			this.Button_Next.Name = "Button_Next";
			this.Button_Next.Size = new System.Drawing.Size(100, 28);
			this.Button_Next.TabIndex = 6;
			this.Button_Next.Text = "次へ進む(&N) ＞";
			this.Button_Next.Click += new System.EventHandler(this.Button_Next_Click);
			// 
			// Button_Exit
			// 
			this.Button_Exit.Location = new System.Drawing.Point(307, 239);
			this.Button_Exit.Name = "Button_Exit";
			this.Button_Exit.Size = new System.Drawing.Size(100, 28);
			this.Button_Exit.TabIndex = 7;
			this.Button_Exit.Text = "終了(&O)";
			this.Button_Exit.Click += new System.EventHandler(this.Button_Exit_Click);
			// 
			// Separator2
			// 
			this.Separator2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.Separator2.Location = new System.Drawing.Point(-11, 234);
			this.Separator2.Name = "Separator2";
			this.Separator2.Size = new System.Drawing.Size(436, 2);
			this.Separator2.TabIndex = 4;
			// 
			// TabControl_Main
			// 
			this.TabControl_Main.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
			this.TabControl_Main.Controls.Add(this.TabPage1);
			this.TabControl_Main.Controls.Add(this.TabPage2);
			this.TabControl_Main.Controls.Add(this.TabPage3);
			this.TabControl_Main.Controls.Add(this.TabPage4);
			this.TabControl_Main.Controls.Add(this.TabPage5);
			this.TabControl_Main.Controls.Add(this.TabPage6);
			this.TabControl_Main.Location = new System.Drawing.Point(0, 20);
			this.TabControl_Main.Name = "TabControl_Main";
			this.TabControl_Main.SelectedIndex = 0;
			this.TabControl_Main.Size = new System.Drawing.Size(416, 216);
			this.TabControl_Main.TabIndex = 3;
			this.TabControl_Main.SelectedIndexChanged += new System.EventHandler(this.TabControl_Main_SelectedIndexChanged);
			// 
			// TabPage1
			// 
			this.TabPage1.AllowDrop = true;
			this.TabPage1.Controls.Add(this.RadioButton_NotAvailable);
			this.TabPage1.Controls.Add(this.RadioButton_Always);
			this.TabPage1.Controls.Add(this.RadioButton_NextOnly);
			this.TabPage1.Controls.Add(this.Label_Page1Description);
			this.TabPage1.Location = new System.Drawing.Point(4, 24);
			this.TabPage1.Name = "TabPage1";
			this.TabPage1.Size = new System.Drawing.Size(408, 188);
			this.TabPage1.TabIndex = 0;
			this.TabPage1.Text = "TabPage1";
			// 
			// RadioButton_NotAvailable
			// 
			this.RadioButton_NotAvailable.AutoSize = true;
			this.RadioButton_NotAvailable.Checked = true;
			this.RadioButton_NotAvailable.Location = new System.Drawing.Point(26, 64);
			this.RadioButton_NotAvailable.Name = "RadioButton_NotAvailable";
			this.RadioButton_NotAvailable.Size = new System.Drawing.Size(109, 16);
			this.RadioButton_NotAvailable.TabIndex = 1;
			this.RadioButton_NotAvailable.TabStop = true;
			this.RadioButton_NotAvailable.Text = "Not available (&X)";
			this.RadioButton_NotAvailable.UseVisualStyleBackColor = true;
			// 
			// RadioButton_Always
			// 
			this.RadioButton_Always.AutoSize = true;
			this.RadioButton_Always.Location = new System.Drawing.Point(26, 108);
			this.RadioButton_Always.Name = "RadioButton_Always";
			this.RadioButton_Always.Size = new System.Drawing.Size(245, 16);
			this.RadioButton_Always.TabIndex = 3;
			this.RadioButton_Always.Text = "Available &every time TunaTerm is launched";
			this.RadioButton_Always.UseVisualStyleBackColor = true;
			// 
			// RadioButton_NextOnly
			// 
			this.RadioButton_NextOnly.AutoSize = true;
			this.RadioButton_NextOnly.Location = new System.Drawing.Point(26, 86);
			this.RadioButton_NextOnly.Name = "RadioButton_NextOnly";
			this.RadioButton_NextOnly.Size = new System.Drawing.Size(147, 16);
			this.RadioButton_NextOnly.TabIndex = 2;
			this.RadioButton_NextOnly.Text = "Available &next time only";
			this.RadioButton_NextOnly.UseVisualStyleBackColor = true;
			// 
			// Label_Page1Description
			// 
			this.Label_Page1Description.Location = new System.Drawing.Point(11, 11);
			this.Label_Page1Description.Name = "Label_Page1Description";
			this.Label_Page1Description.Size = new System.Drawing.Size(384, 28);
			this.Label_Page1Description.TabIndex = 0;
			this.Label_Page1Description.Text = "送信するファイルを指定します。\r\ny";
			// 
			// TabPage2
			// 
			this.TabPage2.Controls.Add(this.Button_Create);
			this.TabPage2.Controls.Add(this.Button_Delete);
			this.TabPage2.Controls.Add(this.ListBox_AutoSetupProfile);
			this.TabPage2.Controls.Add(this.Label_Page2Description);
			this.TabPage2.Location = new System.Drawing.Point(4, 24);
			this.TabPage2.Name = "TabPage2";
			this.TabPage2.Size = new System.Drawing.Size(408, 188);
			this.TabPage2.TabIndex = 1;
			this.TabPage2.Text = "TabPage2";
			// 
			// Button_Create
			// 
			this.Button_Create.Location = new System.Drawing.Point(269, 42);
			this.Button_Create.Name = "Button_Create";
			this.Button_Create.Size = new System.Drawing.Size(117, 31);
			this.Button_Create.TabIndex = 2;
			this.Button_Create.Text = "追加 (&D)";
			this.Button_Create.UseVisualStyleBackColor = true;
			this.Button_Create.Click += new System.EventHandler(this.Button_Create_Click);
			// 
			// Button_Delete
			// 
			this.Button_Delete.Enabled = false;
			this.Button_Delete.Location = new System.Drawing.Point(269, 79);
			this.Button_Delete.Name = "Button_Delete";
			this.Button_Delete.Size = new System.Drawing.Size(117, 31);
			this.Button_Delete.TabIndex = 3;
			this.Button_Delete.Text = "削除 (&L)";
			this.Button_Delete.UseVisualStyleBackColor = true;
			this.Button_Delete.Click += new System.EventHandler(this.Button_Delete_Click);
			// 
			// ListBox_AutoSetupProfile
			// 
			this.ListBox_AutoSetupProfile.HorizontalScrollbar = true;
			this.ListBox_AutoSetupProfile.ItemHeight = 12;
			this.ListBox_AutoSetupProfile.Location = new System.Drawing.Point(13, 42);
			this.ListBox_AutoSetupProfile.Name = "ListBox_AutoSetupProfile";
			this.ListBox_AutoSetupProfile.Size = new System.Drawing.Size(250, 136);
			this.ListBox_AutoSetupProfile.TabIndex = 1;
			this.ListBox_AutoSetupProfile.SelectedIndexChanged += new System.EventHandler(this.ListBox_AutoSetupProfile_SelectedIndexChanged);
			// 
			// Label_Page2Description
			// 
			this.Label_Page2Description.Location = new System.Drawing.Point(11, 11);
			this.Label_Page2Description.Name = "Label_Page2Description";
			this.Label_Page2Description.Size = new System.Drawing.Size(384, 28);
			this.Label_Page2Description.TabIndex = 0;
			this.Label_Page2Description.Text = "送信するファイルを指定します。\r\ny";
			// 
			// TabPage3
			// 
			this.TabPage3.Controls.Add(this.CheckBox_Advanced);
			this.TabPage3.Controls.Add(this.Button_CheckOrAddProfile);
			this.TabPage3.Controls.Add(this.ListBox_ConnectionProfile);
			this.TabPage3.Controls.Add(this.Label_Page3Description);
			this.TabPage3.Location = new System.Drawing.Point(4, 24);
			this.TabPage3.Name = "TabPage3";
			this.TabPage3.Size = new System.Drawing.Size(408, 188);
			this.TabPage3.TabIndex = 2;
			this.TabPage3.Text = "TabPage3";
			// 
			// CheckBox_Advanced
			// 
			this.CheckBox_Advanced.AutoSize = true;
			this.CheckBox_Advanced.Location = new System.Drawing.Point(13, 169);
			this.CheckBox_Advanced.Name = "CheckBox_Advanced";
			this.CheckBox_Advanced.Size = new System.Drawing.Size(72, 16);
			this.CheckBox_Advanced.TabIndex = 3;
			this.CheckBox_Advanced.Text = "詳細設定";
			this.CheckBox_Advanced.UseVisualStyleBackColor = true;
			// 
			// Button_CheckOrAddProfile
			// 
			this.Button_CheckOrAddProfile.Location = new System.Drawing.Point(271, 42);
			this.Button_CheckOrAddProfile.Name = "Button_CheckOrAddProfile";
			this.Button_CheckOrAddProfile.Size = new System.Drawing.Size(124, 56);
			this.Button_CheckOrAddProfile.TabIndex = 2;
			this.Button_CheckOrAddProfile.Text = "Check or add a connection &profile";
			this.Button_CheckOrAddProfile.UseVisualStyleBackColor = true;
			this.Button_CheckOrAddProfile.Click += new System.EventHandler(this.Button_CheckOrAddProfile_Click);
			// 
			// ListBox_ConnectionProfile
			// 
			this.ListBox_ConnectionProfile.HorizontalScrollbar = true;
			this.ListBox_ConnectionProfile.ItemHeight = 12;
			this.ListBox_ConnectionProfile.Location = new System.Drawing.Point(13, 42);
			this.ListBox_ConnectionProfile.Name = "ListBox_ConnectionProfile";
			this.ListBox_ConnectionProfile.Size = new System.Drawing.Size(250, 124);
			this.ListBox_ConnectionProfile.TabIndex = 1;
			this.ListBox_ConnectionProfile.SelectedIndexChanged += new System.EventHandler(this.ListBox_ConnectionProfile_SelectedIndexChanged);
			// 
			// Label_Page3Description
			// 
			this.Label_Page3Description.Location = new System.Drawing.Point(11, 11);
			this.Label_Page3Description.Name = "Label_Page3Description";
			this.Label_Page3Description.Size = new System.Drawing.Size(384, 28);
			this.Label_Page3Description.TabIndex = 0;
			this.Label_Page3Description.Text = "送信するファイルを指定します。\r\ny";
			// 
			// TabPage4
			// 
			this.TabPage4.Controls.Add(this.Button_ReleaseFile);
			this.TabPage4.Controls.Add(this.Button_SelectFile);
			this.TabPage4.Controls.Add(this.TreeView_File);
			this.TabPage4.Controls.Add(this.Label_Page4Description);
			this.TabPage4.Location = new System.Drawing.Point(4, 24);
			this.TabPage4.Name = "TabPage4";
			this.TabPage4.Size = new System.Drawing.Size(408, 188);
			this.TabPage4.TabIndex = 3;
			this.TabPage4.Text = "TabPage4";
			// 
			// Button_ReleaseFile
			// 
			this.Button_ReleaseFile.Enabled = false;
			this.Button_ReleaseFile.Location = new System.Drawing.Point(269, 92);
			this.Button_ReleaseFile.Name = "Button_ReleaseFile";
			this.Button_ReleaseFile.Size = new System.Drawing.Size(124, 31);
			this.Button_ReleaseFile.TabIndex = 3;
			this.Button_ReleaseFile.Text = "送信解除";
			this.Button_ReleaseFile.UseVisualStyleBackColor = true;
			this.Button_ReleaseFile.Click += new System.EventHandler(this.Button_ReleaseFile_Click);
			// 
			// Button_SelectFile
			// 
			this.Button_SelectFile.Enabled = false;
			this.Button_SelectFile.Location = new System.Drawing.Point(269, 42);
			this.Button_SelectFile.Name = "Button_SelectFile";
			this.Button_SelectFile.Size = new System.Drawing.Size(124, 44);
			this.Button_SelectFile.TabIndex = 2;
			this.Button_SelectFile.Text = "送信ファイルの選択";
			this.Button_SelectFile.UseVisualStyleBackColor = true;
			this.Button_SelectFile.Click += new System.EventHandler(this.Button_SelectFile_Click);
			// 
			// TreeView_File
			// 
			this.TreeView_File.Location = new System.Drawing.Point(13, 42);
			this.TreeView_File.Name = "TreeView_File";
			this.TreeView_File.ShowRootLines = false;
			this.TreeView_File.Size = new System.Drawing.Size(250, 136);
			this.TreeView_File.TabIndex = 1;
			this.TreeView_File.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.TreeView_File_AfterSelect);
			// 
			// Label_Page4Description
			// 
			this.Label_Page4Description.Location = new System.Drawing.Point(11, 11);
			this.Label_Page4Description.Name = "Label_Page4Description";
			this.Label_Page4Description.Size = new System.Drawing.Size(384, 28);
			this.Label_Page4Description.TabIndex = 0;
			this.Label_Page4Description.Text = "送信するファイルを指定します。\r\ny";
			// 
			// TabPage5
			// 
			this.TabPage5.Controls.Add(this.ListBox_Cascade);
			this.TabPage5.Controls.Add(this.Label_Page5Description);
			this.TabPage5.Controls.Add(this.CheckBox_BtoA);
			this.TabPage5.Controls.Add(this.CheckBox_AtoB);
			this.TabPage5.Controls.Add(this.ListBox_CascadeState);
			this.TabPage5.Location = new System.Drawing.Point(4, 24);
			this.TabPage5.Name = "TabPage5";
			this.TabPage5.Padding = new System.Windows.Forms.Padding(3);
			this.TabPage5.Size = new System.Drawing.Size(408, 188);
			this.TabPage5.TabIndex = 4;
			this.TabPage5.Text = "TabPage5";
			this.TabPage5.UseVisualStyleBackColor = true;
			// 
			// ListBox_Cascade
			// 
			this.ListBox_Cascade.HorizontalScrollbar = true;
			this.ListBox_Cascade.ItemHeight = 12;
			this.ListBox_Cascade.Location = new System.Drawing.Point(13, 42);
			this.ListBox_Cascade.Name = "ListBox_Cascade";
			this.ListBox_Cascade.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
			this.ListBox_Cascade.Size = new System.Drawing.Size(250, 136);
			this.ListBox_Cascade.TabIndex = 1;
			this.ListBox_Cascade.SelectedIndexChanged += new System.EventHandler(this.ListBox_Cascade_SelectedIndexChanged);
			// 
			// Label_Page5Description
			// 
			this.Label_Page5Description.Location = new System.Drawing.Point(11, 11);
			this.Label_Page5Description.Name = "Label_Page5Description";
			this.Label_Page5Description.Size = new System.Drawing.Size(384, 28);
			this.Label_Page5Description.TabIndex = 0;
			this.Label_Page5Description.Text = "送信するファイルを指定します。\r\ny";
			// 
			// CheckBox_BtoA
			// 
			this.CheckBox_BtoA.Appearance = System.Windows.Forms.Appearance.Button;
			this.CheckBox_BtoA.Location = new System.Drawing.Point(335, 149);
			this.CheckBox_BtoA.Name = "CheckBox_BtoA";
			this.CheckBox_BtoA.Size = new System.Drawing.Size(64, 30);
			this.CheckBox_BtoA.TabIndex = 4;
			this.CheckBox_BtoA.Text = "[9]->[10]";
			this.CheckBox_BtoA.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.CheckBox_BtoA.UseVisualStyleBackColor = true;
			this.CheckBox_BtoA.Visible = false;
			this.CheckBox_BtoA.CheckedChanged += new System.EventHandler(this.CheckBox_Cascade_CheckedChanged);
			// 
			// CheckBox_AtoB
			// 
			this.CheckBox_AtoB.Appearance = System.Windows.Forms.Appearance.Button;
			this.CheckBox_AtoB.Location = new System.Drawing.Point(267, 149);
			this.CheckBox_AtoB.Name = "CheckBox_AtoB";
			this.CheckBox_AtoB.Size = new System.Drawing.Size(64, 30);
			this.CheckBox_AtoB.TabIndex = 3;
			this.CheckBox_AtoB.Text = "[9]->[10]";
			this.CheckBox_AtoB.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.CheckBox_AtoB.UseVisualStyleBackColor = true;
			this.CheckBox_AtoB.Visible = false;
			this.CheckBox_AtoB.CheckedChanged += new System.EventHandler(this.CheckBox_Cascade_CheckedChanged);
			// 
			// ListBox_CascadeState
			// 
			this.ListBox_CascadeState.BackColor = System.Drawing.SystemColors.Info;
			this.ListBox_CascadeState.ItemHeight = 12;
			this.ListBox_CascadeState.Location = new System.Drawing.Point(267, 42);
			this.ListBox_CascadeState.Name = "ListBox_CascadeState";
			this.ListBox_CascadeState.SelectionMode = System.Windows.Forms.SelectionMode.None;
			this.ListBox_CascadeState.Size = new System.Drawing.Size(132, 100);
			this.ListBox_CascadeState.TabIndex = 2;
			// 
			// TabPage6
			// 
			this.TabPage6.Controls.Add(this.Label_ConfirmSetting);
			this.TabPage6.Controls.Add(this.Button_RunTaskSchd);
			this.TabPage6.Controls.Add(this.Label_TaskSchdContents);
			this.TabPage6.Controls.Add(this.Label_TaskSchdTitle);
			this.TabPage6.Controls.Add(this.Label_Page6Description);
			this.TabPage6.Location = new System.Drawing.Point(4, 24);
			this.TabPage6.Name = "TabPage6";
			this.TabPage6.Size = new System.Drawing.Size(408, 188);
			this.TabPage6.TabIndex = 0;
			this.TabPage6.Text = "TabPage6";
			this.TabPage6.UseVisualStyleBackColor = true;
			// 
			// Label_ConfirmSetting
			// 
			this.Label_ConfirmSetting.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.Label_ConfirmSetting.Location = new System.Drawing.Point(11, 26);
			this.Label_ConfirmSetting.Name = "Label_ConfirmSetting";
			this.Label_ConfirmSetting.Padding = new System.Windows.Forms.Padding(2);
			this.Label_ConfirmSetting.Size = new System.Drawing.Size(387, 80);
			this.Label_ConfirmSetting.TabIndex = 1;
			// 
			// Button_RunTaskSchd
			// 
			this.Button_RunTaskSchd.Image = global::TunaTerm.Properties.Resources.clock;
			this.Button_RunTaskSchd.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.Button_RunTaskSchd.Location = new System.Drawing.Point(279, 132);
			this.Button_RunTaskSchd.Name = "Button_RunTaskSchd";
			this.Button_RunTaskSchd.Size = new System.Drawing.Size(124, 53);
			this.Button_RunTaskSchd.TabIndex = 4;
			this.Button_RunTaskSchd.Text = "タスクスケジューラの起動";
			this.Button_RunTaskSchd.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.Button_RunTaskSchd.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.Button_RunTaskSchd.UseVisualStyleBackColor = true;
			this.Button_RunTaskSchd.Click += new System.EventHandler(this.Button_RunTaskSchd_Click);
			// 
			// Label_TaskSchdContents
			// 
			this.Label_TaskSchdContents.Location = new System.Drawing.Point(9, 132);
			this.Label_TaskSchdContents.Name = "Label_TaskSchdContents";
			this.Label_TaskSchdContents.Size = new System.Drawing.Size(264, 53);
			this.Label_TaskSchdContents.TabIndex = 3;
			this.Label_TaskSchdContents.Text = "Notice";
			// 
			// Label_TaskSchdTitle
			// 
			this.Label_TaskSchdTitle.AutoSize = true;
			this.Label_TaskSchdTitle.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.Label_TaskSchdTitle.Location = new System.Drawing.Point(9, 114);
			this.Label_TaskSchdTitle.Name = "Label_TaskSchdTitle";
			this.Label_TaskSchdTitle.Size = new System.Drawing.Size(170, 12);
			this.Label_TaskSchdTitle.TabIndex = 2;
			this.Label_TaskSchdTitle.Text = "つなたーむを自動で起動したい方へ";
			// 
			// Label_Page6Description
			// 
			this.Label_Page6Description.AutoSize = true;
			this.Label_Page6Description.Location = new System.Drawing.Point(11, 11);
			this.Label_Page6Description.Name = "Label_Page6Description";
			this.Label_Page6Description.Size = new System.Drawing.Size(121, 12);
			this.Label_Page6Description.TabIndex = 0;
			this.Label_Page6Description.Text = "設定を確認してください。";
			// 
			// label4
			// 
			this.label4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label4.Location = new System.Drawing.Point(-12, 42);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(436, 2);
			this.label4.TabIndex = 2;
			// 
			// AutoSetup
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(415, 276);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.Button_Back);
			this.Controls.Add(this.Button_Next);
			this.Controls.Add(this.Button_Exit);
			this.Controls.Add(this.Separator2);
			this.Controls.Add(this.Label_SubTitle);
			this.Controls.Add(this.Label_MainTitle);
			this.Controls.Add(this.PictureBox_Icon);
			this.Controls.Add(this.PictureBox1);
			this.Controls.Add(this.TabControl_Main);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AutoSetup";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "AutoSetup";
			this.Load += new System.EventHandler(this.AutoSetup_Load);
			((System.ComponentModel.ISupportInitialize)(this.PictureBox_Icon)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.PictureBox1)).EndInit();
			this.TabControl_Main.ResumeLayout(false);
			this.TabPage1.ResumeLayout(false);
			this.TabPage1.PerformLayout();
			this.TabPage2.ResumeLayout(false);
			this.TabPage3.ResumeLayout(false);
			this.TabPage3.PerformLayout();
			this.TabPage4.ResumeLayout(false);
			this.TabPage5.ResumeLayout(false);
			this.TabPage6.ResumeLayout(false);
			this.TabPage6.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Per connection slot, the top-level tree node built on the file page, or null when the
		/// slot has no connection. The file buttons map the selected node back to its slot by
		/// comparing references against this array.
		/// </summary>
		TreeNode[]	m_TreeNode = new TreeNode[Global.MaxConnection];
		/// <summary>
		/// Row numbers in ListBox_Cascade: [0] is the older of the two picked rows and [1] is the
		/// newer. Direction "A to B" means row [0] feeds row [1].
		/// </summary>
		int[]		m_SelectedIndices = new int[2];
		/// <summary>
		/// Maps each row of ListBox_Cascade to its connection slot. For example, if only slots 0
		/// and 2 are configured, this holds {0, 2, -1, ...}, and row 1 is shown as "Connection[3]".
		/// Unused entries are -1.
		/// </summary>
		int[]		m_ConnectionID = new int[Global.MaxConnection];

		/// <summary>
		/// Working copy of the profile being edited, assigned when page 2 is shown; it stays null
		/// if that page is never reached.
		/// </summary>
		AutoSetupProfile	m_Profile;
		/// <summary>
		/// Set while the code itself changes list or check box state, so the change events it
		/// raises return without writing into m_Profile.
		/// </summary>
		bool				m_SystemChanging;


		/// <summary>
		/// Applies the language-specific texts, fills both profile lists and builds the Task
		/// Scheduler notice.
		/// </summary>
		private void AutoSetup_Load(object sender, System.EventArgs e)
		{
			// 言語に応じて表示内容の変更
			this.Text = Global.SelectText("自動セットアップ設定 - TunaTerm",
									"Auto-Setup Settings - TunaTerm" );

			Button_Next.Text = Global.SelectText("次へ進む (&N)＞",
									"Go &Next >" );
			Button_Back.Text = Global.SelectText("＜前へ戻る (&B)",
									"< Go &Back" );
			Button_Exit.Text = Global.SelectText("終了 (&X)",
									"E&xit" );

			Label_MainTitle.Text = Global.SelectText("自動セットアップ有効回数の指定",
									"Auto-Setup Availability" );
			Label_SubTitle.Text =
			Label_Page1Description.Text = Global.SelectText("自動セットアップの有効回数を指定してください。",
									"Set the availability of auto-setup." );
			RadioButton_NotAvailable.Text = Global.SelectText("自動セットアップを利用しない (&A)",
									"Not &available" );
			RadioButton_NextOnly.Text = Global.SelectText("次回のみ実行 (&Y)",
									"Available next time onl&y" );
			RadioButton_Always.Text = Global.SelectText("毎回実行 (&E)",
									"Available &every time TunaTerm is launched" );

			Label_Page1Description.Text = Global.SelectText("自動セットアップの有効回数を設定してください。",
									"Please set the availability of auto-setup." );

			Label_Page2Description.Text = Global.SelectText("設定する自動セットアッププロファイルを選択してください。プロファイルの新規作成及び既存プロファイルの削除も可能です。",
									"Please select the auto-setup profile you want to configure. " +
									"You can create a new profile or delete an exisiting one." );
			// The list box keeps the store's order. Its items are the plain profile names that
			// later handlers cast back to string.
			foreach ( AutoSetupProfile profile in Global.AutoSetupProfileStore )
			{
				ListBox_AutoSetupProfile.Items.Add( profile.ProfileName );
				// The currently selected profile is preselected, and its SetupApply value picks
				// the radio button. If no name matches, the designer default "Not available" stays
				// checked.
				if ( profile.ProfileName == Global.SelectedAutoSetupProfile )
				{
					ListBox_AutoSetupProfile.SelectedIndex = ListBox_AutoSetupProfile.Items.Count - 1;
					switch ( profile.SetupApply )
					{
					case AutoSetupApply.Always:
						RadioButton_Always.Checked = true;
						break;
					case AutoSetupApply.Disabled:
						RadioButton_NotAvailable.Checked = true;
						break;
					case AutoSetupApply.NextTimeOnly:
						RadioButton_NextOnly.Checked = true;
						break;
					}
				}
			}

			// 接続プロファイルの列挙
			foreach ( ConnectionProfile profile in Global.ConnectionProfileStore )
			{
				ListBox_ConnectionProfile.Items.Add( profile.ProfileName );
			}

			Button_CheckOrAddProfile.Text = Global.SelectText("接続プロファイルの確認および追加 (&P)",
									"Check or add a connection &profile" );
			CheckBox_Advanced.Text = Global.SelectText("ファイル送信、カスケード接続設定を行う (&S)",
									"I need file transfer and/or cascade connection &settings" );

			Label_Page4Description.Text = Global.SelectText("ファイル送信を行いたい接続を選択し、「送信ファイルの指定」ボタンを押してください。",
									"Please select the connection through which the file will be sent, and click \"Designate file to transfer\" button." );
			Button_SelectFile.Text = Global.SelectText("送信ファイルの指定 (&D)",
									"&Designate file to transfer" );
			Button_ReleaseFile.Text = Global.SelectText("送信解除 (&C)",
									"&Cancel transfer" );

			Label_Page5Description.Text = Global.SelectText("カスケード接続を形成する接続を2つ選択して、転送方向を指定してください。",
									"Please select the 2 connections to make cascade, and designate the direction of transfer." );

			Label_Page6Description.Text = Global.SelectText("設定を確認してください。",
									"Please confirm your configuration." );
			{
				// The notice names the account the scheduled task must run under. When the domain
				// name cannot be read, the notice falls back to the bare user name.
				string userAccount = "";
				try
				{
					userAccount = Environment.UserDomainName + "\\" + Environment.UserName;
				}
				catch
				{
					userAccount = Environment.UserName;
				}

				Button_Create.Text = Global.SelectText("新規作成 (&C)",
										"&Create" );
				Button_Delete.Text = Global.SelectText("削除 (&D)",
										"&Delete" );
				Label_TaskSchdTitle.Text = Global.SelectText("つなたーむの自動起動について",
										"How to start TunaTerm automatically" );
				Label_TaskSchdContents.Text = string.Format(Global.SelectText(
										"つなたーむを自動で起動するには、Windowsに標準で付属する タスク スケジューラ を利用します。" +
										"意図した設定で起動するために、実行アカウントは必ず {0} " +
										"に設定してください。",
										"Use Task Scheduler to start TunaTerm automatically. Be sure to set the processing account to {0} in order to run the application as you intend." ), userAccount );
				Button_RunTaskSchd.Text = Global.SelectText("タスク スケジューラの起動 (&R)",
										"&Run Task Scheduler" );

			}
		}

		/// <summary>
		/// Decides the next page from the current one. Setting SelectedIndex raises
		/// TabControl_Main_SelectedIndexChanged, which updates the page contents.
		/// </summary>
		private void Button_Next_Click(object sender, System.EventArgs e)
		{
			bool	goNextFlag = true;

			switch ( TabControl_Main.SelectedIndex )
			{
			// "Not available" needs no further input, so the wizard jumps straight to
			// confirmation.
			case 0:
				if ( RadioButton_NotAvailable.Checked )
				{
					// 自動セットアップを利用しない時は即終了
					TabControl_Main.SelectedIndex = 5;
					Button_Back.Enabled = true;

					goNextFlag = false;
				}
				break;
			// Without advanced settings, all files to send and all cascade links in the profile
			// are wiped before jumping to confirmation. This stops old values from showing as
			// present on page 5.
			case 2:
				if ( !CheckBox_Advanced.Checked )
				{
					// 詳細設定を行わない時は送信ファイルの指定、カスケード接続設定をパス
					for ( int i = 0; i < Global.MaxConnection; i++ )
					{
						m_Profile.FileToSend[i]  = null;
						m_Profile.CascadedFrom[i] = -1;
					}
					Button_Back.Enabled = true;
					TabControl_Main.SelectedIndex = 5;

					goNextFlag = false;
				}
				break;
			// On leaving the file page, the chosen connection profile name is stored. Page 4 reads
			// it from m_Profile rather than from the list box.
			case 3:
				m_Profile.ConnProfile = (string)ListBox_ConnectionProfile.SelectedItem;
				break;
			}
			// Back is enabled before the index changes, because the page-0 branch of the change
			// handler is the one place that disables it again.
			if ( goNextFlag )
			{
				Button_Back.Enabled = true;
				TabControl_Main.SelectedIndex ++;
			}
		}

		/// <summary>
		/// Mirrors the skips in Button_Next_Click, so that Back returns to the page the user
		/// actually came from.
		/// </summary>
		private void Button_Back_Click(object sender, System.EventArgs e)
		{
			bool goBackFlag	= true;

			switch ( TabControl_Main.SelectedIndex )
			{
			// Leaving the file page backwards also stores the connection profile name, as Next
			// does.
			case 3:
				m_Profile.ConnProfile = (string)ListBox_ConnectionProfile.SelectedItem;
				break;
			case 5:
				if ( RadioButton_NotAvailable.Checked )
				{
					// 自動セットアップを利用しない時は最初のページへ戻る
					TabControl_Main.SelectedIndex = 0;
					Button_Next.Enabled = true;

					goBackFlag = false;
				}
				else if ( !CheckBox_Advanced.Checked )
				{
					// 詳細設定を行わない時は送信ファイルの指定、カスケード接続設定をパス
					TabControl_Main.SelectedIndex = 2;
					Button_Next.Enabled = true;

					goBackFlag = false;
				}
				break;
			}
			// Next is re-enabled first; the change handler for pages 1 and 2 then recomputes it
			// from the current list selection.
			if ( goBackFlag )
			{
				Button_Next.Enabled = true;
				TabControl_Main.SelectedIndex --;
			}
		}

		/// <summary>
		/// Refreshes the header and the page-specific controls each time a page becomes visible,
		/// whether through Next, Back or a direct jump.
		/// </summary>
		private void TabControl_Main_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ConnectionProfile	cp;
			switch ( TabControl_Main.SelectedIndex )
			{
			case 0:
				Label_MainTitle.Text = Global.SelectText("自動セットアップ有効回数の指定",
									"Auto-Setup Availability" );
				Label_SubTitle.Text =
				Label_Page1Description.Text = Global.SelectText("自動セットアップの有効回数を指定してください。",
									"Set the availability of auto-setup." );
				Button_Back.Enabled = false;
				break;
			case 1:
				Label_MainTitle.Text = Global.SelectText("自動セットアッププロファイルの選択",
									"Auto-Setup Profile Selection" );
				Label_SubTitle.Text = Global.SelectText("設定する自動セットアッププロファイルを選択してください。",
									"Select the auto-setup profile you want to configure." );
				Button_Next.Enabled = ( ListBox_AutoSetupProfile.SelectedIndex >= 0 );
				break;
			case 2:
				// The profile is fetched again by name every time page 2 is shown, from whatever
				// is selected in the list on page 1.
				m_Profile = Global.GetAutoSetupProfile( (string)ListBox_AutoSetupProfile.SelectedItem );

				Label_MainTitle.Text = Global.SelectText("接続プロファイルの選択",
									"Connection Profile Selection" );
				Label_SubTitle.Text =
				Label_Page1Description.Text = Global.SelectText("適用する接続プロファイルを選択してください。",
									"Select the connection profile to be applied." );
				Label_Page3Description.Text = string.Format( Global.SelectText(
									"自動セットアッププロファイル \"{0}\" に適用する接続プロファイルを選択してください。" +
									"接続プロファイルの新規作成、既存プロファイルの編集も可能です。",
									"Please select the connection profile to be applied to the auto-setup profile \"{0}\". " +
									"You can create or edit the connection profiles." ), m_Profile.ProfileName );
				Button_Next.Enabled = ( ListBox_ConnectionProfile.SelectedIndex >= 0 );

				// Advanced mode is turned on automatically when the profile already holds any file
				// to send or any cascade link. For example, CascadedFrom[1] = 0 is enough to check
				// the box.
				this.CheckBox_Advanced.Checked = false;
				for (int k = 0 ; k < Global.MaxConnection ; k++ )
				{
					if ( m_Profile.FileToSend[k] != null ||
						m_Profile.CascadedFrom[k] >= 0 )
					{
						this.CheckBox_Advanced.Checked = true;
						break;
					}
				}

				// If the stored connection profile no longer exists, or none was set yet, the list
				// is left without a selection, so Next stays disabled.
				if ( m_Profile.ConnProfile != null )
				{
					int index = ListBox_ConnectionProfile.Items.IndexOf( m_Profile.ConnProfile );
					if ( index >= 0 )
					{
						ListBox_ConnectionProfile.SelectedIndex = index;
					}
					else
					{
						// 登録してあった接続プロファイルがなくなった
						ListBox_ConnectionProfile.SelectedIndex = -1;
					}
				}
				else
				{
					// 新規追加
					ListBox_ConnectionProfile.SelectedIndex = -1;
				}
				break;

			case 3:
				Label_MainTitle.Text = Global.SelectText("送信ファイルの指定",
									"File Transfer Designation" );
				Label_SubTitle.Text = Global.SelectText("各接続で送信するファイルを指定してください。",
									"Designate files to transfer at each connection." );
				Button_SelectFile.Enabled = false;
				Button_ReleaseFile.Enabled = false;

				// The tree is rebuilt from the chosen connection profile. Each configured slot
				// gets one node, labelled by the first connection type found in the order serial,
				// TCP client, TCP server, UDP.
				TreeView_File.Nodes.Clear();
				// Reads the list selection on page 2. Next was enabled there only when a row was
				// selected.
				cp = Global.GetConnectionProfile( (string)ListBox_ConnectionProfile.SelectedItem );
				for ( int i = 0 ; i < Global.MaxConnection ; i ++ )
				{
					if ( cp.SerialParams[i] != null )
					{
						m_TreeNode[i] = new TreeNode( string.Format(
									Global.SelectText("接続[{0}]: Serial {1} {2}bps",
									"Connection[{0}]: Serial {1} {2}bps" ),
									i + 1, cp.SerialParams[i].Port, cp.SerialParams[i].BaudRate ) );
						TreeView_File.Nodes.Add( m_TreeNode[i] );
					}
					else if ( cp.TcpClientParams[i] != null )
					{
						m_TreeNode[i] = new TreeNode( string.Format(
									Global.SelectText("接続[{0}]: TCP/C {1}:{2}",
									"Connection[{0}]: TCP/C {1}:{2}" ),
									i + 1, cp.TcpClientParams[i].RemoteHostName, cp.TcpClientParams[i].RemotePort ) );
						TreeView_File.Nodes.Add( m_TreeNode[i] );
					}
					else if ( cp.TcpServerParams[i] != null )
					{
						m_TreeNode[i] = new TreeNode( string.Format(
									Global.SelectText("接続[{0}]: TCP/S localhost:{1}",
									"Connection[{0}]: TCP/S localhost:{1}" ),
									i + 1, cp.TcpServerParams[i].LocalPort ) );
						TreeView_File.Nodes.Add( m_TreeNode[i] );
					}
					else if ( cp.UdpParams[i] != null )
					{
						m_TreeNode[i] = new TreeNode( string.Format(
									Global.SelectText("接続[{0}]: UDP {1}:{2}",
									"Connection[{0}]: UDP {1}:{2}" ),
									i + 1, cp.UdpParams[i].RemoteHostName, cp.UdpParams[i].RemotePort ) );
						TreeView_File.Nodes.Add( m_TreeNode[i] );
					}
					else
					{
						m_TreeNode[i] = null;
					}
				}

				// 前に登録した情報を展開し、ツリーにアイテムを追加
				if ( m_Profile.ConnProfile != null && cp.ProfileName == m_Profile.ConnProfile)
				{
					// When the connection profile is unchanged, each stored file is shown as a red
					// child node under its slot.
					for ( int i = 0 ; i < Global.MaxConnection ; i ++ )
					{
						if ( m_Profile.FileToSend[i] != null &&
							 m_TreeNode[i] != null )
						{
							m_TreeNode[i].Nodes.Add(string.Format(
										Global.SelectText("送信ファイル：{0}",
										"File to transfer: {0}" ), m_Profile.FileToSend[i]));
							m_TreeNode[i].ForeColor = Color.Red;
						}
					}
					TreeView_File.ExpandAll();
				}
				else
				{
					// クリア
					for ( int i = 0 ; i < Global.MaxConnection ; i ++ )
					{
						// A different connection profile invalidates every stored file, because
						// slot numbers no longer refer to the same connections.
						m_Profile.FileToSend[i]  = null;
					}
				}
				break;
			// Builds the cascade page from m_Profile.ConnProfile, which was set when leaving page
			// 3.
			case 4:
				Label_MainTitle.Text = Global.SelectText("カスケード接続の設定",
									"Cascade Connections Setup" );
				Label_SubTitle.Text = Global.SelectText("カスケード接続をセットアップしてください。",
									"Setup cascade connections." );
				ListBox_Cascade.Items.Clear();
				cp = Global.GetConnectionProfile( m_Profile.ConnProfile );
				// Marks which slots are configured, so that links whose source or target slot has
				// no connection are hidden from the state list.
				bool[] saveConFlag = new bool[Global.MaxConnection];
				for ( int i = 0 ; i < Global.MaxConnection ; i ++ )
				{
					m_ConnectionID[i] = -1;
				}
				// Counts the listed rows; each configured slot is appended at position count in
				// m_ConnectionID.
				int count = 0;
				for ( int i = 0 ; i < Global.MaxConnection ; i ++ )
				{
					if ( cp.SerialParams[i] != null )
					{
						ListBox_Cascade.Items.Add( string.Format(
									Global.SelectText("接続[{0}]: Serial {1} {2}bps",
									"Connection[{0}]: Serial {1} {2}bps" ),
									i + 1, cp.SerialParams[i].Port, cp.SerialParams[i].BaudRate ) );
						m_ConnectionID[count ++] = i;
						saveConFlag[i] = true;
					}
					else if ( cp.TcpClientParams[i] != null )
					{
						ListBox_Cascade.Items.Add( string.Format(
									Global.SelectText("接続[{0}]: TCP/C {1}:{2}",
									"Connection[{0}]: TCP/C {1}:{2}" ),
									i + 1, cp.TcpClientParams[i].RemoteHostName, cp.TcpClientParams[i].RemotePort ) );
						m_ConnectionID[count ++] = i;
						saveConFlag[i] = true;
					}
					else if ( cp.TcpServerParams[i] != null )
					{
						ListBox_Cascade.Items.Add( string.Format(
									Global.SelectText("接続[{0}]: TCP/S localhost:{1}",
									"Connection[{0}]: TCP/S localhost:{1}" ),
									i + 1, cp.TcpServerParams[i].LocalPort ) );
						m_ConnectionID[count ++] = i;
						saveConFlag[i] = true;
					}
					else if ( cp.UdpParams[i] != null )
					{
						ListBox_Cascade.Items.Add( string.Format(
									Global.SelectText("接続[{0}]: UDP {1}:{2}",
									"Connection[{0}]: UDP {1}:{2}" ),
									i + 1, cp.UdpParams[i].RemoteHostName, cp.UdpParams[i].RemotePort ) );
						m_ConnectionID[count ++] = i;
						saveConFlag[i] = true;
					}
					else
					{
						saveConFlag[i] = false;
					}
				}

				ListBox_CascadeState.Items.Clear();
				// Shows each stored link as "[source] -> [target]" with 1-based slot numbers. For
				// example, CascadedFrom[2] = 0 is shown as "[1] -> [3]". The check box handler
				// adds and removes exactly this format.
				for ( int i = 0 ; i < Global.MaxConnection ; i ++ )
				{
					if ( saveConFlag[i] &&
						m_Profile.CascadedFrom[i] >= 0 &&
						saveConFlag[m_Profile.CascadedFrom[i]] )
					{
						ListBox_CascadeState.Items.Add( string.Format("[{0}] -> [{1}]",
									m_Profile.CascadedFrom[i] + 1, i + 1 ) );
					}
				}

				// The Items.Clear above leaves no selection, so the direction buttons are hidden
				// until two rows are picked.
				if ( ListBox_Cascade.SelectedItems.Count != 2 )
				{
					CheckBox_AtoB.Visible =
					CheckBox_BtoA.Visible = false;
				}
				break;

			// The confirmation page has no next step, so Next is disabled. Only Back and Exit
			// remain.
			case 5:
				Label_MainTitle.Text = Global.SelectText("設定の確認",
									"Confirmation" );
				Label_SubTitle.Text = Global.SelectText("これまでの設定を確認してください。",
									"Confirm your configuration." );
				Button_Next.Enabled = false;
				// Choosing "Not available" clears the global selection here already, before Exit
				// is pressed.
				if ( RadioButton_NotAvailable.Checked )
				{
					Global.SelectedAutoSetupProfile = null;
					this.Label_ConfirmSetting.Text = Global.SelectText("自動セットアップは適用されません。",
									"Auto-setup will not be applied." );
				}
				else
				{
					StringBuilder sb = new StringBuilder();
					sb.AppendLine( string.Format( Global.SelectText("プロファイル名 ： {0}",
									"Profile Name : {0}"), m_Profile.ProfileName ) );
					sb.Append( Global.SelectText("自動セットアップ有効回数 ： ",
									"Auto-Setup Availability : ") );
					// SetupApply is written here from the radio buttons. Any choice other than
					// Always is stored as NextTimeOnly, because Disabled was handled by the branch
					// above.
					if ( RadioButton_Always.Checked )
					{
						m_Profile.SetupApply = AutoSetupApply.Always;
						sb.AppendLine( Global.SelectText("毎回実行する",
									"Every time") );
					}
					else
					{
						m_Profile.SetupApply = AutoSetupApply.NextTimeOnly;
						sb.AppendLine( Global.SelectText("次回のみ実行する",
									"Next time only") );
					}
					// The connection profile is taken from page 2's list box again, so a profile
					// that was picked but never passed through page 3 is still saved.
					m_Profile.ConnProfile = (string)ListBox_ConnectionProfile.SelectedItem;
					sb.AppendLine( string.Format( Global.SelectText("接続プロファイル ： {0}",
									"Connection Profile : {0}"), m_Profile.ConnProfile ) );
					sb.Append( Global.SelectText("送信ファイルの有無 ： ",
									"Files to transfer exists : ") );
					bool existFlag = false;
					for ( int i = 0 ; i < Global.MaxConnection ; i ++ )
					{
						if ( m_Profile.FileToSend[i] != null )
						{
							existFlag = true;
							break;
						}
					}
					if ( existFlag )
					{
						sb.AppendLine( Global.SelectText("あり",
									"YES") );
					}
					else
					{
						sb.AppendLine( Global.SelectText("なし",
									"NO") );
					}
					sb.Append( Global.SelectText("カスケード接続の有無 ： ",
									"Cascade connection exists : ") );
					existFlag = false;
					for ( int i = 0 ; i < Global.MaxConnection ; i ++ )
					{
						if ( m_Profile.CascadedFrom[i] >= 0 )
						{
							existFlag = true;
							break;
						}
					}
					if ( existFlag )
					{
						sb.AppendLine( Global.SelectText("あり",
									"YES") );
					}
					else
					{
						sb.AppendLine( Global.SelectText("なし",
									"NO") );
					}
					this.Label_ConfirmSetting.Text = sb.ToString();
				}
				break;
			}
		}

		/// <summary>
		/// Delete and Next both need a selected profile to act on.
		/// </summary>
		private void ListBox_AutoSetupProfile_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			Button_Delete.Enabled = 
			Button_Next.Enabled = ( ListBox_AutoSetupProfile.SelectedIndex >= 0 );
		}

		/// <summary>
		/// Asks for a name in a modal dialog, then adds the new profile to the global store and to
		/// the list, and selects it.
		/// </summary>
		private void Button_Create_Click(object sender, System.EventArgs e)
		{
			AddProfile dlg = new AddProfile();
			dlg.ShowDialog(this);		
			String name = dlg.GetProfileName();
			dlg.Close();
			dlg.Dispose();

			// An empty name adds nothing.
			if ( name != "" )
			{
				// 名前の重複確認
				if ( ListBox_AutoSetupProfile.Items.Contains( name ) )
				{
					MainForm.ShowMessageBox( Global.SelectText(
									"同名のプロファイルがすでに存在します。別名を指定してください。" ,
									"There already exists a profile with the same name. " +
									"Change profile name."), "Error",
									MessageBoxButtons.OK, MessageBoxIcon.Error );
					return;
				}

				// The duplicate check relies on the list box mirroring the store's names, because
				// only the list is searched.
				Global.AddAutoSetupProfile( new AutoSetupProfile(name) );

				ListBox_AutoSetupProfile.Items.Add( name );
				ListBox_AutoSetupProfile.SelectedIndex = ListBox_AutoSetupProfile.Items.Count - 1;
			}
		}

		/// <summary>
		/// Deletes the selected profile after a Yes/No prompt whose default button is Yes.
		/// </summary>
		private void Button_Delete_Click(object sender, System.EventArgs e)
		{
			if ( MainForm.ShowMessageBox( string.Format(
										Global.SelectText("プロファイル {0} を削除してもよろしいですか？",
										"Do you really want to delete the profile {0}?"),
										(string)ListBox_AutoSetupProfile.SelectedItem ),
										"Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
										false, DialogResult.Yes ) == DialogResult.Yes )
			{
				// The global selection is cleared first when it names the deleted profile, so it
				// never refers to a removed entry.
				if ( Global.SelectedAutoSetupProfile == (string)ListBox_AutoSetupProfile.SelectedItem )
				{
					Global.SelectedAutoSetupProfile = null;
				}

				Global.RemoveAutoSetupProfile( (string)ListBox_AutoSetupProfile.SelectedItem );

				ListBox_AutoSetupProfile.Items.Remove(
						ListBox_AutoSetupProfile.SelectedItem );
			}
		}

		/// <summary>
		/// Next on page 2 requires a connection profile.
		/// </summary>
		private void ListBox_ConnectionProfile_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			Button_Next.Enabled = ( ListBox_ConnectionProfile.SelectedIndex >= 0 );
		}

		/// <summary>
		/// Selecting any node allows a file to be chosen. Release is enabled only when the slot
		/// node already has a file child.
		/// </summary>
		private void TreeView_File_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			Button_SelectFile.Enabled = true;

			// ２層目以下の場合は一層上で判定
			TreeNode treeNode = TreeView_File.SelectedNode;
			// A file child sits at level 1, so its parent slot node is used. The tree is never
			// deeper than two levels.
			if ( treeNode.Level == 1 )
			{
				treeNode = TreeView_File.SelectedNode.Parent;
			}
			Button_ReleaseFile.Enabled = ( treeNode.Nodes.Count > 0 );
		}

		/// <summary>
		/// Leaving before the confirmation page discards every edit after asking the user. Leaving
		/// from page 5 commits the edits.
		/// </summary>
		private void Button_Exit_Click(object sender, System.EventArgs e)
		{
			if ( TabControl_Main.SelectedIndex != 5 )
			{
				DialogResult ret = MainForm.ShowMessageBox( Global.SelectText(
									"自動セットアップ設定はまだ終了していません。\nこのままフォームを閉じますか？" ,
									"Auto-setup has not been fully configured.\nDo you want to close this form anyway?"), "Question",
									MessageBoxButtons.YesNo, MessageBoxIcon.Question, false, DialogResult.Yes );
				if ( ret == DialogResult.Yes )
				{
					Close();
				}
				return;
			}

			// "Not available" chosen on the first page keeps the selection cleared, even when a
			// profile was opened before going back to choose it.
			if ( m_Profile == null || RadioButton_NotAvailable.Checked )
			{
				Global.SelectedAutoSetupProfile = null;
			}
			else
			{
				// 登録内容の反映
				for ( int i = 0 ; i < Global.AutoSetupProfileStore.Count ; i ++ )
				{
					// Profiles are matched by name, and the first match is replaced by the working
					// copy.
					if ( Global.AutoSetupProfileStore[i].ProfileName == m_Profile.ProfileName )
					{
						Global.AutoSetupProfileStore[i] = m_Profile;
						break;
					}
				}
				Global.SelectedAutoSetupProfile = m_Profile.ProfileName;
			}

			Close();
		}

		/// <summary>
		/// Opens the connection profile editor on the selected profile, or with null when nothing
		/// is selected. The list is then reloaded, because the editor may add, rename or delete
		/// profiles.
		/// </summary>
		private void Button_CheckOrAddProfile_Click(object sender, System.EventArgs e)
		{
			string	connProfile = null;
			// 既存のプロファイルを編集する場合
			if ( ListBox_ConnectionProfile.SelectedIndex >= 0 )
			{
				connProfile = (string)ListBox_ConnectionProfile.SelectedItem;
			}

			ConnectionProfileConfig dlg = new ConnectionProfileConfig( false, connProfile );
			dlg.ShowDialog(this);
			dlg.Dispose();

			ListBox_ConnectionProfile.Items.Clear();
			foreach ( ConnectionProfile profile in Global.ConnectionProfileStore )
			{
				ListBox_ConnectionProfile.Items.Add( profile.ProfileName );
			}

			// The previous selection is restored only if that name survived the edit; otherwise no
			// row is selected.
			if ( connProfile != null &&
				 ListBox_ConnectionProfile.Items.Contains(connProfile) )
			{
				ListBox_ConnectionProfile.SelectedItem = connProfile;
			}
			else
			{
				ListBox_ConnectionProfile.SelectedIndex = -1;
			}
		}

		/// <summary>
		/// Tries the Task Scheduler console first. If that fails, it opens the Tasks folder under
		/// the Windows directory, and if that also fails it tells the user to start it by hand.
		/// </summary>
		private void Button_RunTaskSchd_Click(object sender, System.EventArgs e)
		{
			try
			{
				Process.Start( new ProcessStartInfo( "taskschd.msc" ) );
			}
			catch
			{
				try
				{
					Process.Start( Environment.GetEnvironmentVariable("windir") + "\\Tasks" );
				}
				catch
				{
					MainForm.ShowMessageBox( Global.SelectText(
									"タスク スケジューラの起動に失敗しました。手動で起動してください。",
									"Failed to launch Task Scheduler. Run it manually."), "Error",
									MessageBoxButtons.OK, MessageBoxIcon.Error );
				}
			}
		}

		/// <summary>
		/// Asks for a file and attaches it to the selected connection slot, both in the tree and in
		/// m_Profile.FileToSend.
		/// </summary>
		private void Button_SelectFile_Click(object sender, System.EventArgs e)
		{
			// Prepares the shared file dialog before it is shown.
			FileTransfer.InitOpenFileDialog();

			// 送信するファイルの選択
			if ( FileTransfer.OpenFileDialog_FileTransfer.ShowDialog(this) != DialogResult.OK )
			{
				return;
			}

			// ２層目以下の場合は一層上で判定
			TreeNode treeNode = TreeView_File.SelectedNode;
			if ( treeNode.Level == 1 )
			{
				treeNode = TreeView_File.SelectedNode.Parent;
			}

			// 一度削除してから新しく登録
			treeNode.Nodes.Clear();
			treeNode.Nodes.Add(string.Format(Global.SelectText("送信ファイル：{0}",
										"File to transfer: {0}" ), FileTransfer.OpenFileDialog_FileTransfer.FileName));
			treeNode.Expand();
			treeNode.ForeColor = Color.Red;
			// Finds the slot whose node is the selected one; the path is stored under that slot
			// index.
			for ( int i = 0 ; i < Global.MaxConnection ; i ++ )
			{
				if ( treeNode == m_TreeNode[i] )
				{
					m_Profile.FileToSend[i] = FileTransfer.OpenFileDialog_FileTransfer.FileName;
					break;
				}
			}

			// Both buttons are disabled until the user selects a node again.
			Button_SelectFile.Enabled = 
			Button_ReleaseFile.Enabled = false;
		}

		/// <summary>
		/// Removes the file child from the selected slot and clears that slot's entry in
		/// FileToSend.
		/// </summary>
		private void Button_ReleaseFile_Click(object sender, System.EventArgs e)
		{
			// ２層目以下の場合は一層上で判定
			TreeNode treeNode = TreeView_File.SelectedNode;
			if ( treeNode.Level == 1 )
			{
				treeNode = TreeView_File.SelectedNode.Parent;
			}

			// 登録を解除
			treeNode.Nodes.Clear();
			treeNode.ForeColor = SystemColors.WindowText;
			// A top-level node that holds no slot's node reference changes nothing in the profile.
			for ( int i = 0 ; i < Global.MaxConnection ; i ++ )
			{
				if ( treeNode == m_TreeNode[i] )
				{
					m_Profile.FileToSend[i] = null;
					break;
				}
			}

			Button_SelectFile.Enabled = 
			Button_ReleaseFile.Enabled = false;
		}

		/// <summary>
		/// Keeps at most two rows selected and shows the two direction buttons for the picked pair.
		/// Each button's state is read from m_Profile.CascadedFrom.
		/// </summary>
		private void ListBox_Cascade_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if ( ListBox_Cascade.SelectedItems.Count >= 2 )
			{
				// The SetSelected call below raises this event again while two rows remain
				// selected; that nested call returns here.
				if ( m_SystemChanging )
				{
					// システムによる変更なら抜ける
					return;
				}

				// システム変更開始
				m_SystemChanging = true;

				// A third pick drops the oldest one. For example, picking rows 0, then 2, then 1
				// leaves rows 1 and 2 selected, with m_SelectedIndices set to {2, 1}.
				if ( ListBox_Cascade.SelectedItems.Count >= 3 )
				{
					// 2つを超えるようなら最後に選択したもの以外の選択を解除する
					ListBox_Cascade.SetSelected( m_SelectedIndices[0], false );
					// 今回の選択要素を退避しておく
					m_SelectedIndices[0] = m_SelectedIndices[1];
				}

				CheckBox_AtoB.Visible = CheckBox_BtoA.Visible = true;
				// SelectedIndices is sorted ascending, so the row that is not the older pick is
				// taken as the newer pick [1].
				if ( ListBox_Cascade.SelectedIndices[0] != m_SelectedIndices[0] )
				{
					m_SelectedIndices[1] = ListBox_Cascade.SelectedIndices[0];
				}
				else
				{
					m_SelectedIndices[1] = ListBox_Cascade.SelectedIndices[1];
				}

				// Both labels use 1-based slot numbers, in the order source then target.
				CheckBox_AtoB.Text =
						string.Format("[{0}]->[{1}]", m_ConnectionID[m_SelectedIndices[0]] + 1, m_ConnectionID[m_SelectedIndices[1]] + 1 );
				CheckBox_BtoA.Text =
						string.Format("[{0}]->[{1}]", m_ConnectionID[m_SelectedIndices[1]] + 1, m_ConnectionID[m_SelectedIndices[0]] + 1 );
				// The target slot accepts only one source. If the target of A to B is already fed
				// by another connection, that button is unchecked and disabled. It is checked when
				// the existing link is this one.
				if ( m_Profile.CascadedFrom[m_ConnectionID[m_SelectedIndices[1]]] >= 0 )
				{
					if ( m_Profile.CascadedFrom[m_ConnectionID[m_SelectedIndices[1]]] == m_ConnectionID[m_SelectedIndices[0]] )
					{
						CheckBox_AtoB.Checked =
						CheckBox_AtoB.Enabled = true;
					}
					else
					{
						CheckBox_AtoB.Checked =
						CheckBox_AtoB.Enabled = false;
					}
				}
				else
				{
					CheckBox_AtoB.Enabled = true;
					CheckBox_AtoB.Checked = false;
				}
				// The same rule applies to the reverse direction, using row [0] as the target.
				if ( m_Profile.CascadedFrom[m_ConnectionID[m_SelectedIndices[0]]] >= 0 )
				{
					if ( m_Profile.CascadedFrom[m_ConnectionID[m_SelectedIndices[0]]] == m_ConnectionID[m_SelectedIndices[1]] )
					{
						CheckBox_BtoA.Checked =
						CheckBox_BtoA.Enabled = true;
					}
					else
					{
						CheckBox_BtoA.Checked =
						CheckBox_BtoA.Enabled = false;
					}
				}
				else
				{
					CheckBox_BtoA.Enabled = true;
					CheckBox_BtoA.Checked = false;
				}

				// システム変更終了
				m_SystemChanging = false;
			}
			else
			{
				// With fewer than two rows selected, the single remaining row becomes the older
				// pick.
				CheckBox_AtoB.Visible = CheckBox_BtoA.Visible = false;
				if ( ListBox_Cascade.SelectedItems.Count == 1 )
				{
					m_SelectedIndices[0] = ListBox_Cascade.SelectedIndices[0];
				}
			}
		}

		/// <summary>
		/// Shared by both direction buttons. It compares both buttons with m_Profile.CascadedFrom
		/// and adds or removes links, keeping the state list in step with the profile.
		/// </summary>
		private void CheckBox_Cascade_CheckedChanged(object sender, System.EventArgs e)
		{
			if ( m_SystemChanging )
			{
				// システムによる変更なら抜ける
				return;
			}

			// A link is stored on the target slot as CascadedFrom[target] = source. Unchecking
			// removes that link; checking adds it.
			if ( m_Profile.CascadedFrom[m_ConnectionID[m_SelectedIndices[1]]] == m_ConnectionID[m_SelectedIndices[0]] )
			{
				if ( CheckBox_AtoB.Checked == false )
				{
					m_Profile.CascadedFrom[m_ConnectionID[m_SelectedIndices[1]]] = -1;
					// Removing relies on the text matching the "[{0}] -> [{1}]" format used when
					// the list was built.
					ListBox_CascadeState.Items.Remove( string.Format("[{0}] -> [{1}]",
									m_ConnectionID[m_SelectedIndices[0]] + 1, m_ConnectionID[m_SelectedIndices[1]] + 1) );
				}
			}
			else
			{
				if ( CheckBox_AtoB.Checked )
				{
					m_Profile.CascadedFrom[m_ConnectionID[m_SelectedIndices[1]]] = m_ConnectionID[m_SelectedIndices[0]];
					ListBox_CascadeState.Items.Add( string.Format("[{0}] -> [{1}]",
									m_ConnectionID[m_SelectedIndices[0]] + 1, m_ConnectionID[m_SelectedIndices[1]] + 1) );
				}
			}
			// Same reconciliation for the direction from row [1] to row [0].
			if ( m_Profile.CascadedFrom[m_ConnectionID[m_SelectedIndices[0]]] == m_ConnectionID[m_SelectedIndices[1]] )
			{
				if ( CheckBox_BtoA.Checked == false )
				{
					m_Profile.CascadedFrom[m_ConnectionID[m_SelectedIndices[0]]] = -1;
					ListBox_CascadeState.Items.Remove( string.Format("[{0}] -> [{1}]",
									m_ConnectionID[m_SelectedIndices[1]] + 1, m_ConnectionID[m_SelectedIndices[0]] + 1) );
				}
			}
			else
			{
				if ( CheckBox_BtoA.Checked )
				{
					m_Profile.CascadedFrom[m_ConnectionID[m_SelectedIndices[0]]] = m_ConnectionID[m_SelectedIndices[1]];
					ListBox_CascadeState.Items.Add( string.Format("[{0}] -> [{1}]",
									m_ConnectionID[m_SelectedIndices[1]] + 1, m_ConnectionID[m_SelectedIndices[0]] + 1) );
				}
			}
		}
	}
}
