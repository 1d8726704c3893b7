namespace TunaTerm
{
	using System;
	using System.IO.Ports;
	using System.Threading;

	public class SerialConnection : ClientConnection
	{
		#region Constants
		/// <summary>
		/// Send paces output in blocks of this many bytes.
		/// </summary>
		private const	int					ChunkSize	= 64;
		#endregion

		#region Members
		//--- Connection instance
		private			SerialPort			m_SerialHandler;
		private			SerialParameters	m_SerialParam;
		private			Thread				m_SendThread;
		#endregion

		#region Properties
		public SerialParameters SerialParam
		{
			get
			{
				if (m_ClientType != ClientConnectionType.Serial)
				{
					throw new InvalidOperationException("Type is not Serial.");
				}
				else
				{
					return m_SerialParam;
				}
			}
		}
		#endregion

		#region Interchange string functions
		protected override void GetTitleBarStringInternal()
		{
			base.GetTitleBarStringInternal();

			// Reads the open port, so it fails once Close has set m_SerialHandler to null.
			m_TitleString.Append("Serial " + m_SerialHandler.PortName + " " + m_SerialHandler.BaudRate.ToString() + "bps");
		}

		public override string GetTitleBarString()
		{
			GetTitleBarStringInternal();

			return m_TitleString.ToString();
		}
		#endregion

		#region Construction and destruction
		public SerialConnection(ClientConnectionType type, int identifier) : base(type, identifier)
		{
			m_SerialParam = null;
		}
		#endregion

		#region Overrided functions
		public override void SetParameters(object param)
		{
			if ((m_Type != ConnectionType.Client) || (m_ClientType != ClientConnectionType.Serial))
			{
				throw new InvalidOperationException("Call this function with appropriate parameters.");
			}

			// The cast throws InvalidCastException for anything but SerialParameters.
			m_SerialParam = (SerialParameters)param;
		}

		public override void Connect()
		{
			if (m_SerialParam == null)
			{
				throw new InvalidOperationException("Parameters are not set.");
			}

			m_SerialHandler = new SerialPort(m_SerialParam.Port, m_SerialParam.BaudRate, m_SerialParam.Parity, m_SerialParam.DataBits, m_SerialParam.StopBits);
			m_SerialHandler.Handshake = m_SerialParam.Handshake;
			m_SerialHandler.ReadBufferSize = BufferLength;
			m_SerialHandler.WriteBufferSize = BufferLength;
			// Handler is attached before Open so no early data event is missed.
			m_SerialHandler.DataReceived += new SerialDataReceivedEventHandler(SerialHandler_DataReceived);
			m_SerialHandler.Open();

			// Ready is raised before connect handlers run so they see the link as open.
			m_ConnectionReady = true;
			if (ConnectedHandlers != null)
			{
				ConnectedHandlers(m_ConnectionIdentifier);
			}
			m_DataReady = true;
		}

		private void SerialHandler_DataReceived(object sender, SerialDataReceivedEventArgs e)
		{
			// Close sets the fields to null on another thread, so the port is the sender and the
			// block a local; a port closed meanwhile throws InvalidOperationException.
			SerialPort port = (SerialPort)sender;
			try
			{
				// The event can fire with nothing left to read; an empty read is skipped.
				if (port.BytesToRead > 0)
				{
					// A new array per event, so the array handed to receive handlers is not
					// overwritten by the next read.
					byte[] buffer = m_Buffer = new byte[port.BytesToRead];
					port.Read(buffer, 0, buffer.Length);
					AddReceivedCount(buffer.Length);
					if (DataReceivedHandlers != null)
					{
						DataReceivedHandlers(m_ConnectionIdentifier, buffer);
					}
				}
			}
			catch (InvalidOperationException)
			{
			}
		}

		public override void Connect(object param)
		{
			SetParameters(param);
			Connect();
		}

		private void Close(DisconnectedReason reason)
		{
			if (m_SerialHandler != null)
			{
				m_SerialHandler.Close();
				m_SerialHandler = null;
			}

			m_InternalBuffer = null;
			m_Buffer = null;

			if (DisconnectedHandlers != null)
			{
				// Handlers run before CloseInternal, so they still see the old type and counters.
				DisconnectedHandlers(m_ConnectionIdentifier, reason);
			}
			CloseInternal();
		}

		public override void Close()
		{
			Close(DisconnectedReason.User);
		}

		public void ClearRxBuffer()
		{
			if (m_SerialHandler != null)
			{
				m_SerialHandler.DiscardInBuffer();
			}
		}

		public void ClearTxBuffer()
		{
			if (m_SerialHandler != null)
			{
				m_SerialHandler.DiscardOutBuffer();
			}
		}

		public override void Send(byte[] data, int offset, int count)
		{
			// Copies the range so the caller may reuse its buffer while the thread sends.
			byte[] copy = new byte[count];
			Array.Copy(data, offset, copy, 0, count);
			// Each call starts its own thread, which first waits for the thread of the call before
			// it, so a typed line and its delimiter go out in the order they were sent.
			Thread previous = m_SendThread;
			m_SendThread = new Thread(delegate (object state)
			{
				if (previous != null) previous.Join();
				try { SendThread(state); }
				// Close ended the port while chunks were still going out: the rest is dropped.
				catch (InvalidOperationException) { }
			});
			m_SendThread.Start(copy);
		}

		private void SendThread(object state)
		{
			byte[]		data = (byte[])state;
			byte[]		piece;
			int			length = data.Length;
			int			loop = length / ChunkSize;
			// Pause after each chunk in milliseconds, e.g. 9600 bps gives 512000/9600 + 50 = 53 +
			// 50 = 103 ms.
			int			wait = 512000 / m_SerialParam.BaudRate + 50;
			// The port is read once, since Close sets the field to null while this thread may
			// still be sending; a port closed meanwhile throws InvalidOperationException.
			SerialPort	port = m_SerialHandler;
			if (port == null)
			{
				return;
			}

			//--- Make loop transmission
			for (int i= 0; i < loop; i++)
			{
				piece = new byte[ChunkSize];
				Array.Copy(data, ChunkSize * i, piece, 0, ChunkSize);
				// Waits until the write buffer of 4096 bytes has room for a full chunk.
				while (port.BytesToWrite > BufferLength - ChunkSize)
				{
					Thread.Sleep(50);
				}
				port.Write(piece, 0, ChunkSize);
				AddSentCount(piece.Length);
				if (DataTransmittedHandlers != null)
				{
					DataTransmittedHandlers(m_ConnectionIdentifier, piece);
				}
				Thread.Sleep(wait);
			}

			//--- Remaining bytes
			if ((length % ChunkSize) > 0)
			{
				// From here length holds only the tail length, e.g. 150 bytes give two chunks and a
				// 22-byte tail.
				length %= ChunkSize;
				piece = new byte[length];
				Array.Copy(data, ChunkSize * loop, piece, 0, length);
				while (port.BytesToWrite > BufferLength - length)
				{
					Thread.Sleep(50);
				}
				port.Write(piece, 0, length);
				AddSentCount(piece.Length);
				if (DataTransmittedHandlers != null)
				{
					DataTransmittedHandlers(m_ConnectionIdentifier, piece);
				}
			}
		}
		#endregion
	}
}
