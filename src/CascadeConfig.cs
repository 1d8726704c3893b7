/*
 * A dialog that edits cascade routing between open connections. For each connection slot, it
 * records which other slot's received data is forwarded into it, or -1 for none. On load it copies
 * the shared Global.CascadedFrom table into a private working copy, lists each existing
 * connection, and maps list positions to slot numbers. Picking two list entries shows one toggle
 * button per direction, and toggling them edits the working copy and the settings list together.
 * Only the OK handler writes the copy back to Global.CascadedFrom, so closing any other way leaves
 * the shared table untouched.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TunaTerm {
  /// <summary>
  /// CascadeConfig の概要の説明です。
  /// </summary>
  public class CascadeConfig : System.Windows.Forms.Form {
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Label Label_Instruction;
    private System.Windows.Forms.Button Button_Clear;
    private System.Windows.Forms.Button Button_Exit;
    private System.Windows.Forms.CheckBox CheckBox_BtoA;
    private System.Windows.Forms.CheckBox CheckBox_AtoB;
    private System.Windows.Forms.Label Label_Settings;
    private System.Windows.Forms.Label Label_Connections;
    private System.Windows.Forms.ListBox ListBox_Settings;
    private System.Windows.Forms.ListBox ListBox_Connections;
    private System.Windows.Forms.Label Label_Description;
    private System.Windows.Forms.Button Button_Cancel;
    /// <summary>
    /// Set only by the OK handler, so it stays false when the dialog closes any other way.
    /// </summary>
    private bool m_Configured;
    /// <summary>
    /// Working copy of Global.CascadedFrom, indexed by destination slot. Each entry holds the
    /// source slot, or -1 when that slot receives no forwarded data, so a connection has at most
    /// one source.
    /// </summary>
    private int[] m_CascadedFrom = new int [Global.MaxConnection];
    /// <summary>
    /// Raised while the handlers change selection or check states themselves, so the events those
    /// changes fire return early instead of re-entering.
    /// </summary>
    private bool m_SystemChanging;

    /// <summary>
    /// Maps a Connections list position to its connection slot, with -1 for unused positions. For
    /// example, with connections in slots 0, 2 and 5 it becomes {0, 2, 5, -1, ...}.
    /// </summary>
    private int[] m_ConnectionID = new int [Global.MaxConnection];
    /// <summary>
    /// The two chosen list positions: [0] is the earlier pick (A) and [1] the later one (B).
    /// </summary>
    private int[] m_SelectedIndices = new int [2];

    public CascadeConfig() {
      //
      // Windows フォーム デザイナ サポートに必要です。
      //
      InitializeComponent();
    }

    /// <summary>
    /// 使用されているリソースに後処理を実行します。
    /// </summary>
    protected override void Dispose( bool disposing ) {
      if( disposing && components != null ) {
        components.Dispose();
      }
      base.Dispose( disposing );
    }

    #region Windows フォーム デザイナで生成されたコード
    /// <summary>
    /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
    /// コード エディタで変更しないでください。
    /// </summary>
    private void InitializeComponent() {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CascadeConfig));
      this.Label_Instruction = new System.Windows.Forms.Label();
      this.Button_Clear = new System.Windows.Forms.Button();
      this.Button_Exit = new System.Windows.Forms.Button();
      this.CheckBox_BtoA = new System.Windows.Forms.CheckBox();
      this.CheckBox_AtoB = new System.Windows.Forms.CheckBox();
      this.Label_Settings = new System.Windows.Forms.Label();
      this.Label_Connections = new System.Windows.Forms.Label();
      this.ListBox_Settings = new System.Windows.Forms.ListBox();
      this.ListBox_Connections = new System.Windows.Forms.ListBox();
      this.Label_Description = new System.Windows.Forms.Label();
      this.Button_Cancel = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // Label_Instruction
      // 
      this.Label_Instruction.Location = new System.Drawing.Point(14, 236);
      this.Label_Instruction.Name = "Label_Instruction";
      this.Label_Instruction.Size = new System.Drawing.Size(346, 63);
      this.Label_Instruction.TabIndex = 5;
      this.Label_Instruction.Text = "「接続」リストボックスから接続を2つ選んでください。\r\n選択された接続をもう一度クリックすると選択を解除できます。";
      // 
      // Button_Clear
      // 
      this.Button_Clear.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.Button_Clear.Location = new System.Drawing.Point(12, 307);
      this.Button_Clear.Name = "Button_Clear";
      this.Button_Clear.Size = new System.Drawing.Size(110, 32);
      this.Button_Clear.TabIndex = 8;
      this.Button_Clear.Text = "設定全消去(&E)";
      this.Button_Clear.Click += new System.EventHandler(this.Button_Clear_Click);
      // 
      // Button_Exit
      // 
      this.Button_Exit.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.Button_Exit.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.Button_Exit.Location = new System.Drawing.Point(250, 307);
      this.Button_Exit.Name = "Button_Exit";
      this.Button_Exit.Size = new System.Drawing.Size(110, 32);
      this.Button_Exit.TabIndex = 10;
      this.Button_Exit.Text = "&OK";
      this.Button_Exit.Click += new System.EventHandler(this.Button_Exit_Click);
      // 
      // CheckBox_BtoA
      // 
      this.CheckBox_BtoA.Appearance = System.Windows.Forms.Appearance.Button;
      this.CheckBox_BtoA.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.CheckBox_BtoA.Location = new System.Drawing.Point(28, 267);
      this.CheckBox_BtoA.Name = "CheckBox_BtoA";
      this.CheckBox_BtoA.Size = new System.Drawing.Size(312, 32);
      this.CheckBox_BtoA.TabIndex = 7;
      this.CheckBox_BtoA.Text = "Transfer data received on Connection[0] through to Connection[1]";
      this.CheckBox_BtoA.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.CheckBox_BtoA.Visible = false;
      this.CheckBox_BtoA.CheckedChanged += new System.EventHandler(this.CheckBox_SetCascade_CheckedChanged);
      // 
      // CheckBox_AtoB
      // 
      this.CheckBox_AtoB.Appearance = System.Windows.Forms.Appearance.Button;
      this.CheckBox_AtoB.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.CheckBox_AtoB.Location = new System.Drawing.Point(28, 235);
      this.CheckBox_AtoB.Name = "CheckBox_AtoB";
      this.CheckBox_AtoB.Size = new System.Drawing.Size(312, 32);
      this.CheckBox_AtoB.TabIndex = 6;
      this.CheckBox_AtoB.Text = "AtoB";
      this.CheckBox_AtoB.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.CheckBox_AtoB.Visible = false;
      this.CheckBox_AtoB.CheckedChanged += new System.EventHandler(this.CheckBox_SetCascade_CheckedChanged);
      // 
      // Label_Settings
      // 
      this.Label_Settings.AutoSize = true;
      this.Label_Settings.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.Label_Settings.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
      this.Label_Settings.Location = new System.Drawing.Point(276, 50);
      this.Label_Settings.Name = "Label_Settings";
      this.Label_Settings.Size = new System.Drawing.Size(53, 13);
      this.Label_Settings.TabIndex = 3;
      this.Label_Settings.Text = "設定 (&B)";
      // 
      // Label_Connections
      // 
      this.Label_Connections.AutoSize = true;
      this.Label_Connections.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.Label_Connections.Location = new System.Drawing.Point(14, 51);
      this.Label_Connections.Name = "Label_Connections";
      this.Label_Connections.Size = new System.Drawing.Size(49, 12);
      this.Label_Connections.TabIndex = 1;
      this.Label_Connections.Text = "接続 (&A)";
      // 
      // ListBox_Settings
      // 
      this.ListBox_Settings.BackColor = System.Drawing.SystemColors.Info;
      this.ListBox_Settings.ItemHeight = 12;
      this.ListBox_Settings.Location = new System.Drawing.Point(276, 67);
      this.ListBox_Settings.Name = "ListBox_Settings";
      this.ListBox_Settings.SelectionMode = System.Windows.Forms.SelectionMode.None;
      this.ListBox_Settings.Size = new System.Drawing.Size(84, 160);
      this.ListBox_Settings.TabIndex = 4;
      // 
      // ListBox_Connections
      // 
      this.ListBox_Connections.HorizontalScrollbar = true;
      this.ListBox_Connections.ItemHeight = 12;
      this.ListBox_Connections.Location = new System.Drawing.Point(12, 67);
      this.ListBox_Connections.Name = "ListBox_Connections";
      this.ListBox_Connections.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
      this.ListBox_Connections.Size = new System.Drawing.Size(258, 160);
      this.ListBox_Connections.TabIndex = 2;
      this.ListBox_Connections.SelectedIndexChanged += new System.EventHandler(this.ListBox_Connections_SelectedIndexChanged);
      // 
      // Label_Description
      // 
      this.Label_Description.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.Label_Description.Location = new System.Drawing.Point(12, 7);
      this.Label_Description.Name = "Label_Description";
      this.Label_Description.Size = new System.Drawing.Size(348, 44);
      this.Label_Description.TabIndex = 0;
      this.Label_Description.Text = "Select two connections to configure cascade, and designate the direction in which data would flow. All cascades can be configured at once with this form.";
      // 
      // Button_Cancel
      // 
      this.Button_Cancel.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.Button_Cancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.Button_Cancel.Location = new System.Drawing.Point(161, 307);
      this.Button_Cancel.Name = "Button_Cancel";
      this.Button_Cancel.Size = new System.Drawing.Size(89, 32);
      this.Button_Cancel.TabIndex = 9;
      this.Button_Cancel.Text = "キャンセル (&X)";
      // 
      // CascadeConfig
      // 
      this.AcceptButton = this.Button_Exit;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.Button_Cancel;
      this.ClientSize = new System.Drawing.Size(373, 354);
      this.Controls.Add(this.Button_Cancel);
      this.Controls.Add(this.Label_Instruction);
      this.Controls.Add(this.Button_Clear);
      this.Controls.Add(this.Button_Exit);
      this.Controls.Add(this.CheckBox_BtoA);
      this.Controls.Add(this.CheckBox_AtoB);
      this.Controls.Add(this.Label_Settings);
      this.Controls.Add(this.Label_Connections);
      this.Controls.Add(this.ListBox_Settings);
      this.Controls.Add(this.ListBox_Connections);
      this.Controls.Add(this.Label_Description);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "CascadeConfig";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "CascadeConfig";
      this.Load += new System.EventHandler(this.CascadeConfig_Load);
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion

    /// <summary>
    /// True only after OK has copied the edits into Global.CascadedFrom.
    /// </summary>
    public bool Configured {
      get {
        return m_Configured;
      }
    }

    private void CascadeConfig_Load(object sender, System.EventArgs e) {
      // Reset on every load, so a previous OK does not carry over.
      m_Configured = false;
      Array.Copy(Global.CascadedFrom, m_CascadedFrom, Global.MaxConnection);
      int i;
      // Cleared to -1 first, so positions past the last listed connection are marked empty.
      for (i = 0; i < Global.MaxConnection; i++) {
        m_ConnectionID[i] = -1;
      }

      Text = Global.SelectText("カスケード接続設定 - TunaTerm", "Cascade Connection Settings - TunaTerm");
      Label_Description.Text = Global.SelectText("カスケード接続する接続2つと、データを流す方向を指定してください。\nすべてのカスケード接続を一度に設定できます。", "Select two connections to configure cascade, and designate the direction in which data would flow. All cascades can be configured at once with this form.");
      Label_Connections.Text = Global.SelectText("接続 (&A)", "Connections (&A)");
      Label_Settings.Text = Global.SelectText("設定 (&B)", "Settings (&B)");
      Label_Instruction.Text = Global.SelectText("「接続」リストボックスから接続を2つ選んでください。\n選択された接続をもう一度クリックすると選択を解除できます。\n* 転送ループを作らないように注意してください。\n* ある接続の転送元には複数の接続を指定できません。",
                                                                  "Select two connections from the \"Connections\" list box. Click the selected connection again to deselect it.\n* Be careful not to make any transfer loop.\n* Only one connection can be designated as the transfer source of a certain connection.");
      Button_Clear.Text = Global.SelectText("設定全消去 (&C)", "&Clear All");
      Button_Cancel.Text = Global.SelectText("キャンセル (&X)", "Cancel (&X)");

      // j counts only non-null slots, which keeps list positions dense while the labels keep the
      // real slot number i + 1.
      int j = 0;
      for (i = 0; i < Global.MaxConnection; i++) {
        if (Global.Connection[i] != null) {
          String Str = null;
          if (Global.Connection[i] is SerialConnection) {
            SerialParameters SerialParam = ((SerialConnection) (Global.Connection[i])).SerialParam;
            Str = String.Format("[{0}] Serial {1} {2}bps", i + 1, SerialParam.Port, SerialParam.BaudRate);
          } else if (Global.Connection[i] is TcpClientConnection) {
            TcpClientParameters TcpClientParam = ((TcpClientConnection) (Global.Connection[i])).TcpClientParam;
            Str = String.Format("[{0}] TCP/C {1}:{2}", i + 1, TcpClientParam.RemoteHostName, TcpClientParam.RemotePort);
          } else if (Global.Connection[i] is TcpServerConnection) {
            TcpServerParameters TcpServerParam = ((TcpServerConnection) (Global.Connection[i])).TcpServerParam;
            Str = String.Format("[{0}] TCP/S localhost:{1}", i + 1, TcpServerParam.LocalPort);
          } else if (Global.Connection[i] is UdpConnection) {
            UdpParameters UdpParam = ((UdpConnection) (Global.Connection[i])).UdpParam;
            Str = String.Format("[{0}] UDP {1}:{2}", i + 1, UdpParam.RemoteHostName, UdpParam.RemotePort);
          }
          ListBox_Connections.Items.Add(Str);
          m_ConnectionID[j++] = i;
        }
      }
      // Shows each stored route as "[source] -> [destination]" with 1-based numbers; the checkbox
      // handler later removes entries by rebuilding this exact text.
      for (i = 0; i < Global.MaxConnection; i++) {
        if (m_CascadedFrom[i] >= 0) {
          ListBox_Settings.Items.Add(String.Format("[{0}] -> [{1}]", m_CascadedFrom[i] + 1, i + 1));
        }
      }
    }

    /// <summary>
    /// The list uses MultiSimple selection, so each click toggles one item on or off.
    /// </summary>
    private void ListBox_Connections_SelectedIndexChanged(object sender, System.EventArgs e) {
      if (m_SystemChanging) {
        return;
      }
      m_SystemChanging = true;

      // With one item selected, it becomes A and the direction buttons are hidden until a second
      // is picked.
      if (ListBox_Connections.SelectedItems.Count == 1) {
        Label_Instruction.Visible = true;
        CheckBox_AtoB.Visible = CheckBox_BtoA.Visible = false;
        m_SelectedIndices[0] = ListBox_Connections.SelectedIndices[0];
      } else if (ListBox_Connections.SelectedItems.Count >= 2) {
        // A third pick deselects the oldest (A) and promotes the old B to A. For example, picking
        // 1, then 3, then 0 drops 1 and leaves A=3. The SetSelected call raises this event again,
        // which the flag ignores.
        if (ListBox_Connections.SelectedItems.Count >= 3) {
          ListBox_Connections.SetSelected(m_SelectedIndices[0], false);
          m_SelectedIndices[0] = m_SelectedIndices[1];
        }
        Label_Instruction.Visible = false;
        CheckBox_AtoB.Visible = CheckBox_BtoA.Visible = true;
        CheckBox_AtoB.Enabled = CheckBox_BtoA.Enabled = true;
        // Reset under the flag so CheckedChanged does not treat this as a user edit; the stored
        // routes then decide the states below.
        CheckBox_AtoB.Checked = CheckBox_BtoA.Checked = false;
        // SelectedIndices is ascending, so the new B is whichever selected position is not A. For
        // example, A=3 with selection {0,3} gives B=0.
        if (ListBox_Connections.SelectedIndices[0] != m_SelectedIndices[0]) {
          m_SelectedIndices[1] = ListBox_Connections.SelectedIndices[0];
        } else {
          m_SelectedIndices[1] = ListBox_Connections.SelectedIndices[1];
        }

        CheckBox_AtoB.Text = String.Format(Global.SelectText("接続[{0}]で受信したデータを接続[{1}]へ転送する", "Transfer data received on Connection[{0}] through to Connection[{1}]"), m_ConnectionID[m_SelectedIndices[0]] + 1, m_ConnectionID[m_SelectedIndices[1]] + 1);
        CheckBox_BtoA.Text = String.Format(Global.SelectText("接続[{0}]で受信したデータを接続[{1}]へ転送する", "Transfer data received on Connection[{0}] through to Connection[{1}]"), m_ConnectionID[m_SelectedIndices[1]] + 1, m_ConnectionID[m_SelectedIndices[0]] + 1);
        // If B already has a source, the A-to-B button shows as on when that source is A;
        // otherwise it is disabled, since B can take only one source.
        if (m_CascadedFrom[m_ConnectionID[m_SelectedIndices[1]]] >= 0) {
          if (m_CascadedFrom[m_ConnectionID[m_SelectedIndices[1]]] == m_ConnectionID[m_SelectedIndices[0]]) {
            CheckBox_AtoB.Checked = true;
          } else {
            CheckBox_AtoB.Enabled = false;
          }
        }
        // The same rule applied to A as the destination controls the B-to-A button.
        if (m_CascadedFrom[m_ConnectionID[m_SelectedIndices[0]]] >= 0) {
          if (m_CascadedFrom[m_ConnectionID[m_SelectedIndices[0]]] == m_ConnectionID[m_SelectedIndices[1]]) {
            CheckBox_BtoA.Checked = true;
          } else {
            CheckBox_BtoA.Enabled = false;
          }
        }
      }

      m_SystemChanging = false;
    }

    /// <summary>
    /// Clears every route in the working copy only. The unchecking then fires CheckedChanged, which
    /// finds no stored route to remove.
    /// </summary>
    private void Button_Clear_Click(object sender, System.EventArgs e) {
      int i;
      for (i = 0; i < Global.MaxConnection; i++) {
        m_CascadedFrom[i] = -1;
      }
      ListBox_Settings.Items.Clear();
      CheckBox_AtoB.Checked = CheckBox_BtoA.Checked = false;
    }

    /// <summary>
    /// Shared by both toggles, it re-derives both directions from the two check states rather than
    /// from which button raised the event.
    /// </summary>
    private void CheckBox_SetCascade_CheckedChanged(object sender, System.EventArgs e) {
      if (m_SystemChanging) {
        return;
      }

      // If A-to-B is stored and the box is unchecked, the route is removed; if it is not stored
      // and the box is checked, B's source becomes A.
      if (m_CascadedFrom[m_ConnectionID[m_SelectedIndices[1]]] == m_ConnectionID[m_SelectedIndices[0]]) {
        if (!CheckBox_AtoB.Checked) {
          m_CascadedFrom[m_ConnectionID[m_SelectedIndices[1]]] = -1;
          ListBox_Settings.Items.Remove(String.Format("[{0}] -> [{1}]", m_ConnectionID[m_SelectedIndices[0]] + 1, m_ConnectionID[m_SelectedIndices[1]] + 1));
        }
      } else if (CheckBox_AtoB.Checked) {
        m_CascadedFrom[m_ConnectionID[m_SelectedIndices[1]]] = m_ConnectionID[m_SelectedIndices[0]];
        ListBox_Settings.Items.Add(String.Format("[{0}] -> [{1}]", m_ConnectionID[m_SelectedIndices[0]] + 1, m_ConnectionID[m_SelectedIndices[1]] + 1));
      }
      // Mirrors the previous step for B-to-A, with A as the destination slot.
      if (m_CascadedFrom[m_ConnectionID[m_SelectedIndices[0]]] == m_ConnectionID[m_SelectedIndices[1]]) {
        if (!CheckBox_BtoA.Checked) {
          m_CascadedFrom[m_ConnectionID[m_SelectedIndices[0]]] = -1;
          ListBox_Settings.Items.Remove(String.Format("[{0}] -> [{1}]", m_ConnectionID[m_SelectedIndices[1]] + 1, m_ConnectionID[m_SelectedIndices[0]] + 1));
        }
      } else if (CheckBox_BtoA.Checked) {
        m_CascadedFrom[m_ConnectionID[m_SelectedIndices[0]]] = m_ConnectionID[m_SelectedIndices[1]];
        ListBox_Settings.Items.Add(String.Format("[{0}] -> [{1}]", m_ConnectionID[m_SelectedIndices[1]] + 1, m_ConnectionID[m_SelectedIndices[0]] + 1));
      }
    }

    private void Button_Exit_Click(object sender, System.EventArgs e) {
      // Publishes the working copy and sets Configured before closing, so the property is already
      // true when the caller regains control.
      Array.Copy(m_CascadedFrom, Global.CascadedFrom, Global.MaxConnection);
      m_Configured = true;
      this.Close();
    }
  }
}
