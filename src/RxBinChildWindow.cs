/*
 * Displays received data as a hex dump, with two uppercase hex digits and a space per byte and a
 * line break after every 16 bytes. m_LfCounter carries across calls, so lines continue seamlessly
 * across received chunks. Load, title and disconnect handlers re-invoke themselves on the UI
 * thread when called from another thread.
 */
using System ;
using System.ComponentModel ;
using System.Drawing ;
using System.Text ;
using System.Windows.Forms ;

namespace TunaTerm {
	public class RxBinChildWindow : ChildWindow {
		private System.ComponentModel.IContainer components;

		protected override void Dispose(bool disposing) {
			if(disposing && (components != null))  {
				components.Dispose() ;
			}
			base.Dispose(disposing) ;
		}

		#region コンポーネント デザイナ生成コード
		/// <summary> 
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
		}
		#endregion

#region Constructor
		/// <summary>
		/// The base constructor runs first; m_Window is then marked RxBinary for this window kind.
		/// </summary>
		public RxBinChildWindow(int index) : base(index) {
			m_Window = WindowKind.RxBinary ;
		}
		#endregion

#region Event Handlers
		delegate void ChildWindowLoadDelegateRxBin(object sender, EventArgs e) ;
		protected override void ChildWindow_Load(object sender, EventArgs e) {
			// Called off the UI thread, the handler re-runs itself through Invoke on the owning
			// thread and returns, so the control setup below only ever runs on that thread.
			if(RichTextBox_DataField.InvokeRequired) {
				ChildWindowLoadDelegateRxBin handler = delegate(object _sender, EventArgs _e) {
					this.ChildWindow_Load(_sender, _e) ;
				} ;
				this.Invoke(handler, new object[] { sender, e }) ;
				return ;
			}

			RichTextBox_DataField.ReadOnly         = true ;
		    RichTextBox_DataField.BackColor        = SystemColors.ControlLight ;
			// Only the AutoFont and DualFont flags are cleared; every other language option stays
			// as it was.
			RichTextBox_DataField.LanguageOption &= ~(RichTextBoxLanguageOptions.AutoFont | RichTextBoxLanguageOptions.DualFont) ;
			
			// The title is set before the base load runs.
			UpdateTitleBar() ;
			base.ChildWindow_Load(sender, e) ;
		}
		delegate void UpdateTitleBarDelegateRxBin() ;
		public override void UpdateTitleBar() {
			if(this.InvokeRequired) {
				UpdateTitleBarDelegateRxBin handler = delegate() {
					this.UpdateTitleBar() ;
				} ;
				this.Invoke(handler) ;
				return ;
			}

			// The "RXB " prefix is set first and base.UpdateTitleBar is then called.
			this.Text = "RXB " ;
			base.UpdateTitleBar() ;
		}
		delegate void DisconnectedDelegateRxBin() ;
		public override void Disconnected() {
			if(this.InvokeRequired) {
				DisconnectedDelegateRxBin handler = delegate() {
					this.Disconnected() ;
				} ;
				this.Invoke(handler) ;
				return ;
			}
			this.Text = "RXB ";
			base.Disconnected();
		}
		#endregion

#region Virtual Methods/Public Method
		public override void AppendString(string data) {
			// Text is turned back into bytes with Global.CurrentEncoding before dumping; for
			// example "AB" gives "41 42 ".
			byte[] binData = Global.CurrentEncoding.GetBytes(data) ;
			StringBuilder dataStr = new StringBuilder() ;
			for(int di=0; di<binData.Length; di++) {
				dataStr.Append(binData[di].ToString("X2") + " ") ;
				// Example: if 10 bytes were dumped earlier, this call inserts a break after its
				// 6th byte, because the counter reaches 16 at that point.
				if(++m_LfCounter >= 16) {
					m_LfCounter = 0 ;
					dataStr.Append("\r\n") ;
				}
			}
			InternalAppendString(dataStr.ToString()) ;
		}
		public override void AppendBinary(byte[] data, int offset, int count) {
			StringBuilder dataStr = new StringBuilder() ;
			// Bytes from data[offset] through data[offset+count-1] are dumped; with count zero
			// nothing is appended except an empty string.
			int lim = offset + count ;
			for(int di=offset; di<lim; di++) {
				dataStr.Append(data[di].ToString("X2") + " ") ;
				if(++m_LfCounter >= 16) {
					m_LfCounter = 0 ;
					dataStr.Append("\r\n") ;
				}
			}
			InternalAppendString(dataStr.ToString()) ;
		}
		#endregion
	}
}
