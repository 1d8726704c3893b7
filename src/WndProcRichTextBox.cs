using System.Windows.Forms;


namespace TunaTerm
{
	/// <summary>
	/// WndProcで独自に仮想キーの漏出のチェックを行うRichTextBox
	/// </summary>
	public class WndProcRichTextBox : RichTextBox
	{
		//---- メッセージ定数
		private const int WM_KEYDOWN = 0x0100;
		private const int WM_KEYUP = 0x101;
		private const int WM_KILLFOCUS = 0x0008;

		//---- その他
		private bool m_IsCtrlActivated;


		/// <summary>
		/// コンストラクタ
		/// </summary>
		public WndProcRichTextBox()
		{
			this.m_IsCtrlActivated = false;
		}


		/// <summary>
		/// ウィンドウにメッセージが送られた時のプロシジャ
		/// </summary>
		protected override void WndProc(ref Message m)
		{
			switch(m.Msg) {
			case WM_KEYDOWN:
                {
					/// 仮想キーの取得
					VirtualKey vk = VirtualKey.None;
					// Back, Menu and Delete are always reported; X and V are reported only while
					// Ctrl is held, which covers cut and paste.
					switch( (int)m.WParam ) {
					case ((int)VirtualKey.VK_BACK) :
					case ((int)VirtualKey.VK_ALT) :
					case ((int)VirtualKey.VK_DELETE) :
						vk = (VirtualKey)m.WParam;
						break;
					case ((int)VirtualKey.VK_CONTROL) :
						this.m_IsCtrlActivated = true;
						break;
					case ((int)VirtualKey.VK_X):
					case ((int)VirtualKey.VK_V):
						if( this.m_IsCtrlActivated ) {
							vk = (VirtualKey)m.WParam;
						}
						break;
					}
					if( vk != VirtualKey.None ) {
						// If the handlers return false, the key is swallowed because base.WndProc
						// is never reached. With several handlers, only the last one's result
						// counts.
						if( CheckKeyDetectedHandlers!=null 
							&&  CheckKeyDetectedHandlers.Invoke(vk) == false ) {
							return;
						}
					}
                }
				break;
			case WM_KEYUP:
				// The Ctrl flag is cleared by Ctrl's own key-up message, or below when the focus
				// leaves, since Ctrl may then be released where this box does not see it.
				if( (int)m.WParam == (int)VirtualKey.VK_CONTROL ) {
					this.m_IsCtrlActivated = false;
				}
				break;
			case WM_KILLFOCUS:
				this.m_IsCtrlActivated = false;
				break;
			default:
				break;
			}
			base.WndProc (ref m);
		}


		//---- 独自のイベント

		/// <summary>
		/// CheckKeyDetectedEventのイベントハンドラ
		/// </summary>
		protected CheckKeyDetectedDelegate CheckKeyDetectedHandlers = null;

		public event CheckKeyDetectedDelegate CheckKeyDetectedEvent
		{
			add {
				// The first add skips the lock, since locking on null throws.
				if( CheckKeyDetectedHandlers == null ) {
					CheckKeyDetectedHandlers += value;
					return;
				}
				lock( CheckKeyDetectedHandlers ) {
					CheckKeyDetectedHandlers += value;
				}
			}
			remove {
				// Removing a handler when none is attached does nothing.
				if( CheckKeyDetectedHandlers == null ) {
					return;
				}
				lock( CheckKeyDetectedHandlers ) {
					CheckKeyDetectedHandlers -= value;
				}
			}
		}
	}
}
