using System;
using System.Windows.Forms;

namespace TunaTerm
{
	public partial class ChildWindow : System.Windows.Forms.Form
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.ToolTip ToolTip_ChildWindow;
		protected System.Windows.Forms.ContextMenuStrip ContextMenuStrip_CopyAndPaste;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">
		/// true if managed resources should be disposed; otherwise, false.
		/// </param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChildWindow));
			this.ToolTip_ChildWindow = new System.Windows.Forms.ToolTip(this.components);
			this.ContextMenuStrip_CopyAndPaste = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.SuspendLayout();
			// 
			// ToolTip_ChildWindow
			// 
			this.ToolTip_ChildWindow.AutoPopDelay = 5000;
			this.ToolTip_ChildWindow.InitialDelay = 500;
			this.ToolTip_ChildWindow.IsBalloon = true;
			this.ToolTip_ChildWindow.ReshowDelay = 100;
			this.ToolTip_ChildWindow.Popup += new System.Windows.Forms.PopupEventHandler(this.ToolTip_ChildWindow_Popup);
			// 
			// ContextMenuStrip_CopyAndPaste
			//
			this.ContextMenuStrip_CopyAndPaste.Name = "ContextMenuStrip_CopyAndPaste";
			this.ContextMenuStrip_CopyAndPaste.Size = new System.Drawing.Size(61, 4);
			// 
			// ChildWindow
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(389, 364);
			this.Font = new System.Drawing.Font("ＭＳ ゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Margin = new System.Windows.Forms.Padding(4);
			this.Name = "ChildWindow";
			this.ShowInTaskbar = false;
			this.Activated += new System.EventHandler(this.ChildWindow_Activated);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ChildWindow_FormClosing);
			this.Load += new System.EventHandler(this.ChildWindow_Load);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
