using System;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace TunaTerm.Tests
{
	/// <summary>A TCP peer on 127.0.0.1: a listener the program connects to, or a client of its server.</summary>
	public class TcpPeer : IDisposable
	{
		TcpListener m_Listener;
		TcpClient m_Client;
		public int Port;

		public static TcpPeer Listen()
		{
			TcpPeer peer = new TcpPeer();
			peer.m_Listener = new TcpListener(IPAddress.Loopback, 0);
			peer.m_Listener.Start();
			peer.Port = ((IPEndPoint)peer.m_Listener.LocalEndpoint).Port;
			return peer;
		}

		public static TcpPeer Connect(int port)
		{
			TcpPeer peer = new TcpPeer();
			peer.m_Client = new TcpClient();
			peer.m_Client.Connect(IPAddress.Loopback, port);
			peer.m_Client.ReceiveTimeout = 5000;
			return peer;
		}

		public void Accept()
		{
			m_Client = m_Listener.AcceptTcpClient();
			m_Client.ReceiveTimeout = 5000;
		}

		public void Send(string text)
		{
			Send(Encoding.UTF8.GetBytes(text));
		}

		public void Send(byte[] data)
		{
			m_Client.GetStream().Write(data, 0, data.Length);
		}

		public byte[] ReadBytes(int count)
		{
			byte[] buffer = new byte[count];
			for (int got = 0; got < count; )
			{
				int n = m_Client.GetStream().Read(buffer, got, count - got);
				if (n == 0) throw new InvalidOperationException("closed after " + got + " bytes");
				got += n;
			}
			return buffer;
		}

		public string Read(int count)
		{
			return Encoding.UTF8.GetString(ReadBytes(count));
		}

		public void Dispose()
		{
			if (m_Client != null) m_Client.Close();
			if (m_Listener != null) m_Listener.Stop();
		}
	}

	/// <summary>What the user does in the program: open links through Connection Settings, type, read windows.</summary>
	public static class Net
	{
		/// <summary>Settings > Connection Settings, on the tab given, filled in by fill, then Connect.</summary>
		public static void Connect(MainForm form, int tab, Action<ConnectionConfig> fill)
		{
			Ui.Answer<ConnectionConfig>(f =>
			{
				Ui.Get<TabControl>(f, "TabControl_Connection").SelectedIndex = tab;
				fill(f);
				Ui.Click(f, "Button_Connect");
			});
			Ui.Run(() => Ui.Click(form, "ToolStripMenuItem_NewConnection"));
		}

		public static void ConnectTcpClient(MainForm form, int port)
		{
			Connect(form, 1, f =>
			{
				Ui.Get<ComboBox>(f, "ComboBox_TcpClient_Address").Text = "127.0.0.1";
				Ui.Get<NumericUpDown>(f, "NumericUpDown_TcpClient_RemotePort").Value = port;
			});
		}

		/// <summary>The program started and linked as a TCP client to the peer, its windows shown and the link ready.</summary>
		public static MainForm StartWithTcpClient(TcpPeer peer)
		{
			MainForm form = App.Start();
			ConnectTcpClient(form, peer.Port);
			peer.Accept();
			// The windows open before the link can send (TcpClientConnection drops data until then).
			Ui.WaitFor(() => Shown(0, ChildWindow.TxIndex) && Global.Connection[0].DataReady, "the Tx window and the link");
			return form;
		}

		public static void StartTcpServer(MainForm form, int port, int maxClients = 10)
		{
			Connect(form, 2, f =>
			{
				Ui.Get<NumericUpDown>(f, "NumericUpDown_TcpServer_LocalPort").Value = port;
				Ui.Get<NumericUpDown>(f, "NumericUpDown_TcpServer_LimitClientNum").Value = maxClients;
			});
		}

		public static int FreePort()
		{
			TcpListener l = new TcpListener(IPAddress.Loopback, 0);
			l.Start();
			int port = ((IPEndPoint)l.LocalEndpoint).Port;
			l.Stop();
			return port;
		}

		public static ChildWindow Window(MainForm form, int index, int window)
		{
			return Ui.Get<ChildWindow[,]>(form, "m_ChildWindow")[index, window];
		}

		/// <summary>The text a window of the connection shows.</summary>
		public static string Text(MainForm form, int index, int window)
		{
			return Ui.Run(() => Ui.Get<RichTextBox>(Window(form, index, window), "RichTextBox_DataField").Text);
		}

		public static bool Shown(int index, int window)
		{
			return Global.IsWindowShown[index, window] == WindowStatus.NowDisplayed;
		}

		/// <summary>Types into the Tx window of the connection; '\r' is the Enter key.</summary>
		public static void Type(MainForm form, int index, string text)
		{
			Ui.Run(() =>
			{
				ChildWindow tx = Window(form, index, ChildWindow.TxIndex);
				RichTextBox box = Ui.Get<RichTextBox>(tx, "RichTextBox_DataField");
				foreach (char c in text)
				{
					if (c == '\r')
					{
						Ui.Call(tx, "RichTextBox_DataField_KeyDown", box, new KeyEventArgs(Keys.Enter));
					}
					else
					{
						box.SelectionStart = box.TextLength;
						box.SelectedText = c.ToString();
					}
				}
			});
		}

		/// <summary>Advanced > Input Source > File opened, and the file chosen in its dialog.</summary>
		public static FileTransfer OpenFileTransfer(MainForm form, string file)
		{
			Ui.Post(() => Ui.Click(form, "ToolStripMenuItem_InputMode_File"));
			Ui.WaitFor(() => Ui.Find<FileTransfer>() != null && Ui.Find<FileTransfer>().Visible, "the file transfer dialog");
			FileTransfer dialog = Ui.Run(() => Ui.Find<FileTransfer>());
			Ui.Answer((OpenFileDialog)typeof(FileTransfer).GetField("OpenFileDialog_FileTransfer", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null), file);
			Ui.Run(() => Ui.Click(dialog, "Button_SelectFile"));
			return dialog;
		}

		public static string StatusBar(MainForm form)
		{
			return Ui.Run(() => Ui.Get<ToolStripStatusLabel>(form, "ToolStrip_StatusBar").Text);
		}
	}
}
