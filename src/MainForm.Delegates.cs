namespace TunaTerm
{
	public partial class MainForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Passes straight through to UpdateClientBar.
		/// </summary>
		private void RefreshClientBar() {
			UpdateClientBar();
		}

		/// <summary>
		/// Pairs a profile with an id so both travel as the single state object a thread or
		/// callback accepts.
		/// </summary>
		private class AutoSetupFileTransferArguments
		{
			public AutoSetupProfile Profile;
			public int Id;

			public AutoSetupFileTransferArguments(AutoSetupProfile profile, int id)
			{
				Profile = profile;
				Id = id;
			}
		}

		/// <summary>
		/// Signatures for marshalling calls from network and timer threads onto the UI thread
		/// through Control.Invoke or BeginInvoke, since Windows Forms controls may only be touched
		/// by the thread that created them.
		/// </summary>
		delegate void ArrangeWindowDelegate();
		delegate void ClientDisconnectedDelegateForm(int index, DisconnectedReason reason);
		delegate void InputStateChangeDelegate();
		delegate void ServerDisconnectedDelegateForm(int index, int client, DisconnectedReason reason);
		delegate void ShowChildWindowDelegate(int index, int window);
	}
}
