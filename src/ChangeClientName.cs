/*
 * Lets the user rename a server and a list of clients and pick a color for each client. Results
 * are written straight into the arrays passed to the constructor. Selecting a list item loads its
 * name into the text box and its color into a 15×8 swatch bitmap shown on the color button. Apply
 * and OK both go through ApplyName, which checks both names with CheckString, stores them and
 * rewrites the list item; Apply then moves to the next client, OK closes. The m_AutoChanging flag
 * keeps the selection handler from reloading the fields while ApplyName rebuilds an item.
 */
namespace TunaTerm
{
    using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;

    public class ChangeClientName : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ListBox ListBox_SelectClient;
        private System.Windows.Forms.Label Label_SelectClient;
        private System.Windows.Forms.Label Label_Name;
        private System.Windows.Forms.TextBox TextBox_Name;
        private System.Windows.Forms.Button Button_OK;
        private System.Windows.Forms.Button Button_Apply;
        private System.Windows.Forms.Button Button_Cancel;

        /// <summary>
        /// Holds the caller's array itself, not a copy, so each applied name changes the array the
        /// caller passed in, and GetClientNames returns that same array.
        /// </summary>
        private string[]  m_Clients;
        private string    m_Server;
        private Label Label_ServerName;
        private TextBox TextBox_ServerName;
        private Label Label_ServerName2;
        /// <summary>
        /// This is the caller's array as well; the color button writes into it as soon as a color
        /// is picked, without waiting for Apply or OK.
        /// </summary>
        private System.Drawing.Color[] m_ClientColor;
        /// <summary>
        /// The swatch shown on the color button. m_ClientColorGraphics and m_ClientColorBrush
        /// repaint it in place.
        /// </summary>
        private System.Drawing.Bitmap  m_ClientColorImg;
        private Graphics     m_ClientColorGraphics;
        private SolidBrush   m_ClientColorBrush;
        private Button Button_ClientColor;
        private ColorDialog ColorDialog_ClientColor;
        /// <summary>
        /// True only while ApplyName removes and reinserts the selected item, so the selection
        /// handler ignores those in-between selection changes.
        /// </summary>
        private bool         m_AutoChanging = false;

        /// <summary>
        /// Needs non-empty clients and colors, with colors at least as long as clients. Index 0 is
        /// read here and in Load, and each list index is used on both arrays.
        /// </summary>
        public ChangeClientName(string server, string[] clients, Color[] colors)
        {
            InitializeComponent();
            
            m_Server = server;
            m_Clients = clients;
            m_ClientColor = colors;
            m_ClientColorImg = new Bitmap(15, 8);
            m_ClientColorGraphics = Graphics.FromImage(m_ClientColorImg);
            m_ClientColorBrush = new SolidBrush(m_ClientColor[0]);
            m_ClientColorGraphics.FillRectangle(
                m_ClientColorBrush,
                0, 0, 15, 8
            );
        }

        private void ChangeClientName_Load(object sender, System.EventArgs e)
        {
            Text = Global.SelectText("クライアント名設定", "Change Client Names");
            Label_ServerName.Text = Global.SelectText(
                "サーバー名を設定してください。",
                "Set server name."
            );
            Label_ServerName2.Text= Global.SelectText("名前 (&S)", "Name (&S)");
            // An empty server name is shown as the default text, which ApplyName then stores like
            // a typed name.
            if (m_Server == "") {
                TextBox_ServerName.Text = "Server";
            } else {
                TextBox_ServerName.Text = m_Server;
            }
            Label_SelectClient.Text = Global.SelectText(
                "クライアントを選択し、名前を設定してください。",
                "Select client and set its name."
            );
            Button_Cancel.Text = Global.SelectText("キャンセル", "Cancel");
            Button_Apply.Text  = Global.SelectText("適用 (&A)", "&Apply");
            Label_Name.Text = Global.SelectText("名前 (&N)", "&Name");
            ListBox_SelectClient.Items.Clear();
            ListBox_SelectClient.Items.AddRange(m_Clients);
            // Setting the index raises SelectedIndexChanged, which loads client 0's name and color
            // into the text box and swatch.
            ListBox_SelectClient.SelectedIndex = 0;
            TextBox_Name.Text = m_Clients[0];
            Button_ClientColor.Image = m_ClientColorImg;
        }

        private void ListBox_SelectClient_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected, so both array reads are skipped then.
            if (! m_AutoChanging && ListBox_SelectClient.SelectedIndex >= 0) {
                TextBox_Name.Text = m_Clients[ListBox_SelectClient.SelectedIndex];
                m_ClientColorBrush.Color = m_ClientColor[ListBox_SelectClient.SelectedIndex];
                m_ClientColorGraphics.FillRectangle(
                    m_ClientColorBrush,
                    0, 0, 15, 8
                );
                // Drawing into the bitmap does not redraw the button by itself, so the button is
                // refreshed after each repaint of the swatch.
                Button_ClientColor.Refresh();
            }
        }

        private void Button_Apply_Click(object sender, System.EventArgs e)
        {
            // A rejected name keeps the client selected, with the text as typed.
            if (! ApplyName()) {
                return;
            }

            // Go to the next

            int nextIndex = ( ListBox_SelectClient.SelectedIndex + 1 )
                          % ListBox_SelectClient.Items.Count;
            // Wraps to the first client after the last: with three clients, index 2 gives (2 + 1)
            // % 3 = 0, and the new selection loads that client into the fields.
            ListBox_SelectClient.SelectedIndex = nextIndex;
        }

        private void Button_OK_Click(object sender, System.EventArgs e)
        {
            if (ApplyName()) {
                // Closes only after both names passed CheckString; a rejected name leaves the
                // dialog open.
                Close();
            }
        }

        private bool ApplyName()
        {
            // Trimming first means a name of only spaces becomes empty and is rejected.
            string svr = TextBox_ServerName.Text.Trim();

            // The server name is checked first, so a bad server name stops the apply before the
            // client name is checked.
            if (! CheckString(svr)) {
                return false;
            }

            int i = ListBox_SelectClient.SelectedIndex;
            string name = TextBox_Name.Text.Trim();

            if (! CheckString(name)) {
                return false;
            }

            // Nothing is stored until both checks pass, so a failed apply leaves server, name and
            // color as they were.
            m_Server = svr;
            m_Clients[i] = name;
            // The brush holds the selected client's color, either loaded on selection or picked in
            // the dialog.
            m_ClientColor[i] = m_ClientColorBrush.Color;

            m_AutoChanging = true;

            // Removing and reinserting the item at the same index makes the list box show the new
            // name; the selection is then put back on it.
            ListBox_SelectClient.Items.RemoveAt(i);

            ListBox_SelectClient.Items.Insert(i, m_Clients[i]);
            ListBox_SelectClient.SelectedIndex = i;

            m_AutoChanging = false;

            return true;
        }

        /// <summary>
        /// Shows an error box and returns false for an empty string or any string containing
        /// '&gt;'; every other string passes.
        /// </summary>
        private bool CheckString(string candidate)
        {
            if (candidate == "") {
                MainForm.ShowMessageBox(
                    Global.SelectText("空文字列は許可されません。", "Empty name is not allowed."),
                    "Error",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error
                );
                return false;
            } else if (candidate.Contains(">")) {
                MainForm.ShowMessageBox(
                    Global.SelectText("文字 > は名前に使用できません。", "Character > cannot be used for name."),
                    "Error",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error
                );
                return false;
            } else {
                return true;
            }
        }

        public string[] GetClientNames()
        {
            return m_Clients;
        }

        public string GetServerName()
        {
            return m_Server;
        }

        public Color[] GetClientColors()
        {
            return m_ClientColor;
        }

        private void Button_ClientColor_Click(object sender, System.EventArgs e)
        {
            // The dialog starts from the selected client's color, and any result other than Cancel
            // is taken as accepted.
            ColorDialog_ClientColor.Color = m_ClientColor[ListBox_SelectClient.SelectedIndex];
            if (ColorDialog_ClientColor.ShowDialog(this) != DialogResult.Cancel) {
                // The chained assignment updates the stored color and the brush together, so the
                // swatch and a later ApplyName both use the new color.
                m_ClientColor[ListBox_SelectClient.SelectedIndex] = m_ClientColorBrush.Color = ColorDialog_ClientColor.Color;
                m_ClientColorGraphics.FillRectangle(
                    m_ClientColorBrush,
                    0, 0, 15, 8
                );
                Button_ClientColor.Refresh();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
                // Disposes the Graphics before the bitmap it draws on.
                m_ClientColorGraphics.Dispose();
                m_ClientColorBrush.Dispose();
                m_ClientColorImg.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Designer layout. The Japanese texts set here are replaced in Load by Global.SelectText.
        /// Apply is the AcceptButton, so Enter applies and moves to the next client.
        /// </summary>
        private void InitializeComponent()
        {
            this.ListBox_SelectClient = new System.Windows.Forms.ListBox();
            this.Label_SelectClient = new System.Windows.Forms.Label();
            this.Label_Name = new System.Windows.Forms.Label();
            this.TextBox_Name = new System.Windows.Forms.TextBox();
            this.Button_OK = new System.Windows.Forms.Button();
            this.Button_Apply = new System.Windows.Forms.Button();
            this.Button_Cancel = new System.Windows.Forms.Button();
            this.Label_ServerName = new System.Windows.Forms.Label();
            this.TextBox_ServerName = new System.Windows.Forms.TextBox();
            this.Label_ServerName2 = new System.Windows.Forms.Label();
            this.Button_ClientColor = new System.Windows.Forms.Button();
            this.ColorDialog_ClientColor = new System.Windows.Forms.ColorDialog();
            this.SuspendLayout();
            // 
            // ListBox_SelectClient
            // 
            this.ListBox_SelectClient.FormattingEnabled = true;
            this.ListBox_SelectClient.ItemHeight = 12;
            this.ListBox_SelectClient.Location = new System.Drawing.Point(14, 70);
            this.ListBox_SelectClient.Name = "ListBox_SelectClient";
            this.ListBox_SelectClient.ScrollAlwaysVisible = true;
            this.ListBox_SelectClient.Size = new System.Drawing.Size(223, 112);
            this.ListBox_SelectClient.TabIndex = 4;
            this.ListBox_SelectClient.SelectedIndexChanged += new System.EventHandler(this.ListBox_SelectClient_SelectedIndexChanged);
            // 
            // Label_SelectClient
            // 
            this.Label_SelectClient.AutoSize = true;
            this.Label_SelectClient.Location = new System.Drawing.Point(12, 55);
            this.Label_SelectClient.Name = "Label_SelectClient";
            this.Label_SelectClient.Size = new System.Drawing.Size(223, 12);
            this.Label_SelectClient.TabIndex = 3;
            this.Label_SelectClient.Text = "クライアントを選択して名前を設定してください。";
            // 
            // Label_Name
            // 
            this.Label_Name.Location = new System.Drawing.Point(14, 192);
            this.Label_Name.Name = "Label_Name";
            this.Label_Name.Size = new System.Drawing.Size(65, 16);
            this.Label_Name.TabIndex = 5;
            this.Label_Name.Text = "名前";
            this.Label_Name.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // TextBox_Name
            // 
            this.TextBox_Name.Location = new System.Drawing.Point(85, 191);
            this.TextBox_Name.Name = "TextBox_Name";
            this.TextBox_Name.Size = new System.Drawing.Size(117, 19);
            this.TextBox_Name.TabIndex = 6;
            // 
            // Button_OK
            // 
            this.Button_OK.Location = new System.Drawing.Point(14, 228);
            this.Button_OK.Name = "Button_OK";
            this.Button_OK.Size = new System.Drawing.Size(70, 31);
            this.Button_OK.TabIndex = 8;
            this.Button_OK.Text = "&OK";
            this.Button_OK.UseVisualStyleBackColor = true;
            this.Button_OK.Click += new System.EventHandler(this.Button_OK_Click);
            // 
            // Button_Apply
            // 
            this.Button_Apply.Location = new System.Drawing.Point(90, 228);
            this.Button_Apply.Name = "Button_Apply";
            this.Button_Apply.Size = new System.Drawing.Size(70, 31);
            this.Button_Apply.TabIndex = 9;
            this.Button_Apply.Text = "適用 (&A)";
            this.Button_Apply.UseVisualStyleBackColor = true;
            this.Button_Apply.Click += new System.EventHandler(this.Button_Apply_Click);
            // 
            // Button_Cancel
            // 
            this.Button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Abort;
            this.Button_Cancel.Location = new System.Drawing.Point(166, 228);
            this.Button_Cancel.Name = "Button_Cancel";
            this.Button_Cancel.Size = new System.Drawing.Size(70, 31);
            this.Button_Cancel.TabIndex = 10;
            this.Button_Cancel.Text = "キャンセル";
            this.Button_Cancel.UseVisualStyleBackColor = true;
            // 
            // Label_ServerName
            // 
            this.Label_ServerName.AutoSize = true;
            this.Label_ServerName.Location = new System.Drawing.Point(14, 9);
            this.Label_ServerName.Name = "Label_ServerName";
            this.Label_ServerName.Size = new System.Drawing.Size(149, 12);
            this.Label_ServerName.TabIndex = 0;
            this.Label_ServerName.Text = "サーバー名を設定してください。";
            // 
            // TextBox_ServerName
            // 
            this.TextBox_ServerName.Location = new System.Drawing.Point(85, 26);
            this.TextBox_ServerName.Name = "TextBox_ServerName";
            this.TextBox_ServerName.Size = new System.Drawing.Size(150, 19);
            this.TextBox_ServerName.TabIndex = 2;
            // 
            // Label_ServerName2
            // 
            this.Label_ServerName2.Location = new System.Drawing.Point(14, 27);
            this.Label_ServerName2.Name = "Label_ServerName2";
            this.Label_ServerName2.Size = new System.Drawing.Size(65, 16);
            this.Label_ServerName2.TabIndex = 1;
            this.Label_ServerName2.Text = "名前";
            this.Label_ServerName2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // Button_ClientColor
            // 
            this.Button_ClientColor.Location = new System.Drawing.Point(208, 191);
            this.Button_ClientColor.Name = "Button_ClientColor";
            this.Button_ClientColor.Size = new System.Drawing.Size(29, 20);
            this.Button_ClientColor.TabIndex = 7;
            this.Button_ClientColor.UseVisualStyleBackColor = false;
            this.Button_ClientColor.Click += new System.EventHandler(this.Button_ClientColor_Click);
            // 
            // ColorDialog_ClientColor
            // 
            this.ColorDialog_ClientColor.FullOpen = true;
            // 
            // ChangeClientName
            // 
            this.AcceptButton = this.Button_Apply;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.Button_Cancel;
            this.ClientSize = new System.Drawing.Size(253, 273);
            this.Controls.Add(this.Button_ClientColor);
            this.Controls.Add(this.TextBox_ServerName);
            this.Controls.Add(this.Label_ServerName2);
            this.Controls.Add(this.Label_ServerName);
            this.Controls.Add(this.Button_Cancel);
            this.Controls.Add(this.Button_Apply);
            this.Controls.Add(this.Button_OK);
            this.Controls.Add(this.TextBox_Name);
            this.Controls.Add(this.Label_Name);
            this.Controls.Add(this.Label_SelectClient);
            this.Controls.Add(this.ListBox_SelectClient);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChangeClientName";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ChangeClientName";
            this.Load += new System.EventHandler(this.ChangeClientName_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

    }
}
//
// EOF
///
