/*
 * A read-only child window that shows received data as text, with "RXA " set as its title text.
 * Each public entry that may be called from another thread checks InvokeRequired and re-enters
 * itself on the UI thread through Invoke. Binary data is copied with its zero bytes turned into
 * periods. The copy is then decoded with the current global encoding and appended the same way as
 * string data.
 */
namespace TunaTerm
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    public class RxAscChildWindow : TunaTerm.ChildWindow
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// These delegate types exist only to re-run the matching method on the UI thread.
        /// </summary>
        private delegate void ChildWindowLoadDelegateRxAsc(object sender, System.EventArgs e);
        private delegate void DisconnectedDelegateRxAsc();
        private delegate void UpdateTitleBarDelegateRxAsc();

        public RxAscChildWindow(int index) : base(index)
        {
            m_Window = WindowKind.RxAscii;
        }

        protected override void ChildWindow_Load(object sender, System.EventArgs e)
        {
            if (RichTextBox_DataField.InvokeRequired) {
                ChildWindowLoadDelegateRxAsc d = new ChildWindowLoadDelegateRxAsc(
                    delegate(object _sender, System.EventArgs _e) { ChildWindow_Load(_sender, _e); }
                );
                // Invoke waits until the UI thread has run the call, so the caller returns only
                // after loading is done.
                Invoke(d, new object[] {sender, e});
            } else {
                RichTextBox_DataField.ReadOnly = true;
                RichTextBox_DataField.BackColor = SystemColors.ControlLight;
                // Clears only the DualFont and AutoFont flags and keeps every other language
                // option as it was.
                RichTextBox_DataField.LanguageOption &= ~(RichTextBoxLanguageOptions.DualFont | RichTextBoxLanguageOptions.AutoFont);
                UpdateTitleBar();
                base.ChildWindow_Load(sender, e);
            }
        }

        public override void UpdateTitleBar()
        {
            if (InvokeRequired) {
                UpdateTitleBarDelegateRxAsc d = new UpdateTitleBarDelegateRxAsc(
                    delegate() { UpdateTitleBar(); }
                );
                Invoke(d);
            } else {
                // Sets the title text before the base method runs; Disconnected does the same.
                Text = "RXA ";
                base.UpdateTitleBar();
            }
        }

        public override void Disconnected()
        {
            if (InvokeRequired) {
                DisconnectedDelegateRxAsc d = new DisconnectedDelegateRxAsc(
                    delegate() { Disconnected(); }
                );
                Invoke(d);
            } else {
                Text = "RXA ";
                base.Disconnected();
            }
        }

        public override void AppendString(string data)
        {
            InternalAppendString(data);
        }


        public override void AppendBinary(byte[] data, int offset, int count)
        {
            // Works on a new array, so the caller's buffer is left unchanged. It reads
            // data[offset] through data[offset + count - 1]; for example, offset 4 and count 3
            // read bytes 4, 5 and 6.
            byte[] c = new byte[count];
            for (int i = 0; i < count; i ++) {
                if (data[i + offset] == 0x00) {
                    // Convert NULL code to period
                    c[i] = 0x2e;
                } else {
                    c[i] = data[i + offset];
                }
            }
            // The encoding is read on each call, so a change to Global.CurrentEncoding applies
            // from the next block on.
            InternalAppendString(Global.CurrentEncoding.GetString(c));
        }

        protected override void Dispose(bool disposing)
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
//
// EOF
//
