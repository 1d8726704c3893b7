/*
 * Holds the state common to every connection: its identifier, readiness flags, byte counters that
 * stop at UInt64.MaxValue instead of wrapping, and an optional Log. Logging methods do nothing
 * until SetLogProperties has created the Log, and time tags take their preamble and postamble from
 * Global.ConnectionTerminalProfile at the connection identifier. Title and status strings show the
 * identifier plus one, in the language chosen by Global.SelectText. Subclasses implement connect,
 * send and close, and call CloseInternal on close to reset type, flags and counters and to close
 * the log files.
 */
namespace TunaTerm
{
	using System;
	using System.Text;

	public abstract class Connection
	{
		#region Constants
		/// <summary>
		/// Used by SerialConnection as the port read and write buffer size, and to decide when to
		/// wait before writing a chunk.
		/// </summary>
		protected const		int			BufferLength				= 4096;
		#endregion

		#region Members
		//--- Handle of me
		protected			int			m_ConnectionIdentifier;

		//--- Status of connection
		protected			bool		m_ConnectionReady;
		/// <summary>
		/// SerialConnection sets m_ConnectionReady before calling the connected handlers and
		/// m_DataReady after them.
		/// </summary>
		protected			bool		m_DataReady;

		//--- Statistics
		protected			ulong		m_SentCount;
		protected			ulong		m_ReceivedCount;

		//--- Type of connection
		protected			ConnectionType	m_Type;

		//--- Specialized infomation of Connection
		protected			string		m_LastReceivedClientName	= "";

		//--- Log folder and base name
		protected			string		m_LogFolder;
		protected			string		m_LogFileBaseName;

		//--- Logs
		protected			DateTime	m_LastTxTagAdded			= DateTime.MinValue;
		/// <summary>
		/// DateTime.MinValue means no tag has been recorded; only UpdateTxTagAdded and
		/// UpdateRxTagAdded change these, so callers decide when a tag counts as added.
		/// </summary>
		protected			DateTime	m_LastRxTagAdded			= DateTime.MinValue;
		/// <summary>
		/// Null until SetLogProperties runs; the Write methods check for this, while LogEnabled and
		/// LogStarted do not.
		/// </summary>
		protected			Log			m_MainLogHandler;

		//--- Title bar
		protected			StringBuilder m_TitleString				= new StringBuilder();
		#endregion

		#region Abstract methods
		public abstract void Close();
		public abstract void CloseLog();
		public abstract void SetParameters(object param);
		public abstract void Connect();
		public abstract void Connect(object param);
		public abstract void Send(byte[] data, int offset, int count);
		#endregion

		#region Properties
		public int ConnectionIdentifier
		{
			get { return m_ConnectionIdentifier; }
			set { m_ConnectionIdentifier = value; }
		}

		public bool ConnectionReady
		{
			get { return m_ConnectionReady; }
		}

		public bool DataReady
		{
			get { return m_DataReady; }
		}

		public ulong SentCount
		{
			get { return m_SentCount; }
		}

		public void ResetSentCount()
		{
			m_SentCount = 0;
		}

		public ulong ReceivedCount
		{
			get { return m_ReceivedCount; }
		}

		public void ResetReceivedCount()
		{
			m_ReceivedCount = 0;
		}

		public string LastReceivedClientName
		{
			get { return m_LastReceivedClientName; }
			set { m_LastReceivedClientName = value; }
		}

		public ConnectionType Type
		{
			get { return m_Type; }
		}

		public string LogFolder
		{
			get { return m_LogFolder; }
		}

		public string LogFileBaseName
		{
			get { return m_LogFileBaseName; }
		}

		public bool[] LogEnabled
		{
			get { return m_MainLogHandler.LogEnabled; }
		}
		#endregion

		#region Log related funtions
		public void WriteTxLog(byte[] data)
		{
			if (m_MainLogHandler != null)
			{
				m_MainLogHandler.WriteTxData(data, 0, data.Length);
			}
		}

		public void WriteTxLog(byte[] data, int offset, int count)
		{
			if (m_MainLogHandler != null)
			{
				m_MainLogHandler.WriteTxData(data, offset, count);
			}
		}

		public void WriteRxLog(byte[] data)
		{
			if (m_MainLogHandler != null)
			{
				// Received data passes true as the last argument, while the time tag and client
				// header text pass false.
				m_MainLogHandler.WriteRxData(data, 0, data.Length, true);
			}
		}

		public void WriteRxLog(byte[] data, int offset, int count)
		{
			if (m_MainLogHandler != null)
			{
				m_MainLogHandler.WriteRxData(data, offset, count, true);
			}
		}

		public void WriteTxLogTimeTag()
		{
			if (m_MainLogHandler != null)
			{
				byte[] data = Global.CurrentEncoding.GetBytes(GetTxTimeTag());
				m_MainLogHandler.WriteTxData(data, 0, data.Length);
			}
		}

		public void WriteRxLogTimeTag()
		{
			if (m_MainLogHandler != null)
			{
				byte[] data = Global.CurrentEncoding.GetBytes(GetRxTimeTag());
				m_MainLogHandler.WriteRxData(data, 0, data.Length, false);
			}
		}

		public void WriteRxClientHeader(string name)
		{
			if (m_MainLogHandler != null)
			{
				byte[] data = Global.CurrentEncoding.GetBytes(name + "> ");
				m_MainLogHandler.WriteRxData(data, 0, data.Length, false);
			}
		}

		protected string GetTxTimeTag()
		{
			// Starts a new line, e.g. with a TxPreamble of "[" and a TxPostamble of "]" the result
			// is CRLF, "[", the formatted time, "]" and a space.
			return	"\r\n"
					+ Global.ConnectionTerminalProfile[m_ConnectionIdentifier].TxPreamble
					+ DateTime.Now.ToString(Global.DateTimeStringFormat)
					+ Global.ConnectionTerminalProfile[m_ConnectionIdentifier].TxPostamble + " ";
		}

		protected string GetRxTimeTag()
		{
			return	"\r\n"
					+ Global.ConnectionTerminalProfile[m_ConnectionIdentifier].RxPreamble
					+ DateTime.Now.ToString(Global.DateTimeStringFormat)
					+ Global.ConnectionTerminalProfile[m_ConnectionIdentifier].RxPostamble + " ";
		}

		public bool LogStarted
		{
			get	{ return m_MainLogHandler.LogStarted; }
		}

		public void SetLogProperties(string folder, string filebase, bool tx, bool rxasc, bool rxbin)
		{
			m_LogFolder = folder;
			// Only the %TIME% token is replaced, by the current time as two-digit year, month and
			// day, an underscore, hour and minute; a name without the token is used unchanged.
			// Each call creates a new Log.
			m_LogFileBaseName = filebase.Replace("%TIME%", DateTime.Now.ToString("yyMMdd_HHmm"));
			m_MainLogHandler = new Log(m_LogFolder, m_LogFileBaseName);
			m_MainLogHandler.ChangeState(tx, rxasc, rxbin);
		}

		public DateTime LastTxTagAdded
		{
			get { return m_LastTxTagAdded; }
		}

		public DateTime LastRxTagAdded
		{
			get { return m_LastRxTagAdded; }
		}

		public void UpdateTxTagAdded()
		{
			m_LastTxTagAdded = DateTime.Now;
		}

		public void UpdateRxTagAdded()
		{
			m_LastRxTagAdded = DateTime.Now;
		}
		#endregion

		#region Interchange string functions
		protected virtual void GetTitleBarStringInternal()
		{
			// Clearing the shared builder lets subclasses append after this prefix; identifier 0
			// gives "Conn[1]/" in English.
			m_TitleString.Length = 0;
			m_TitleString.AppendFormat(Global.SelectText("接続[{0}]/", "Conn[{0}]/"), m_ConnectionIdentifier + 1);
		}

		public virtual string GetTitleBarString()
		{
			GetTitleBarStringInternal();

			return m_TitleString.ToString();
		}

		public string GetStatusBarString()
		{
			return string.Format(Global.SelectText("接続 [{0}]／送信 {1} bytes　受信 {2} bytes", "Connection [{0}]: Transmitted {1} bytes  Received {2} bytes"), m_ConnectionIdentifier + 1, m_SentCount, m_ReceivedCount);
		}
		#endregion

		#region Construction and destruction
		public Connection(ConnectionType type, int identifier)
		{
			m_Type = type;
			m_SentCount = m_ReceivedCount = 0;
			m_ConnectionIdentifier = identifier;
			m_ConnectionReady = m_DataReady = false;
		}
		#endregion

		#region Private and protected functions
		protected void CloseInternal()
		{
			// Setting the type to Void makes SerialConnection.SetParameters throw on this object
			// afterwards.
			m_Type = ConnectionType.Void;
			m_SentCount = m_ReceivedCount = 0;
			m_ConnectionReady = m_DataReady = false;

			if (m_MainLogHandler != null)
			{
				m_MainLogHandler.CloseAll();
			}
		}

		protected void CloseLogInternal()
		{
			if (m_MainLogHandler != null)
			{
				m_MainLogHandler.CloseAll();
			}
		}

		protected void AddSentCount(int count)
		{
			// Checks the headroom before adding so the sum cannot wrap, e.g. with m_SentCount at
			// MaxValue - 10 and count 20, MaxValue - 20 is below it, so the counter stays at
			// MaxValue.
			if (UInt64.MaxValue - (ulong)count < m_SentCount)
			{
				m_SentCount = UInt64.MaxValue;
			}
			else
			{
				m_SentCount += (ulong)count;
			}
		}

		protected void AddReceivedCount(int count)
		{
			if (UInt64.MaxValue - (ulong)count < m_ReceivedCount)
			{
				m_ReceivedCount = UInt64.MaxValue;
			}
			else
			{
				m_ReceivedCount += (ulong)count;
			}
		}
		#endregion
	}
}
