/*
 * Base class for the terminal's TCP and UDP servers. It keeps a fixed table of 50 client slots,
 * one optional log per slot, the last time-tag moments per slot, and five server events. Derived
 * classes implement Send and StopListening and raise events through the protected delegate fields.
 * Per-client log writes do nothing until NeedClientLog is set to true, because they skip null
 * handlers. Close renames each client's temporary log files to the client's name before the
 * derived close runs.
 */
using System;
using System.Text;

namespace TunaTerm
{
	public enum ServerReadyType {TCP_RDY, TCP_ERR, UDP_RDY, UDP_ERR, NONE};
	// Ignore: no sender yet; it differs from -1 (a local send) and from every client index.
	public enum TransferFrom {Ignore = -2};


	public abstract class ServerConnection : Connection
	{
		/// <summary>
		/// Fixes the length of every per-client array here, so valid client indexes are 0 to 49;
		/// other indexes throw IndexOutOfRangeException.
		/// </summary>
		public static readonly int MaxClientNum = 50;							//支援最多連線數
		protected ServerConnectionType m_ServerType;							//Type of Server...TCP or UDP
		protected bool m_NeedClientLog;											//Flag for the necessity of LOGGing activities in client routes
		/// <summary>
		/// Only stored and returned in the code shown; the array sizes stay at MaxClientNum
		/// whatever this holds.
		/// </summary>
		protected int m_UserMaxClientNum = 10;									//暫存使用者設定的MaxClientNum
		protected int m_ClientConnectedNum;										//紀錄目前連線中Client數量
		protected ClientVariables[] m_Client = new ClientVariables[MaxClientNum];//Client相關資料
		protected Log[] m_ClientLogHandlers = new Log[MaxClientNum];			//Client相關Log資料
		/// <summary>
		/// Holds a sender index for logging; ResetLastTransferFrom puts it back to Ignore.
		/// </summary>
		protected int m_LastTranferFrom = (int)TransferFrom.Ignore;             //LOG時判斷目前為哪個Client發出的資料
		/// <summary>
		/// DateTime.MinValue means no time tag has yet been written for that client.
		/// </summary>
		private DateTime[] m_ClientLastTxTagAdded = new DateTime[MaxClientNum];	//Client TX 最後Time Tag時間序列
		protected DateTime[] m_ClientLastRxTagAdded = new DateTime[MaxClientNum];	//Client RX 最後Time Tag時間序列

		//Event delegate related
		protected ServerReadyDelegate ReadyHandlers = null;
		protected ServerConnectedDelegate ConnectedHandlers = null;
		protected ServerDataTransmittedDelegate DataTransmittedHandlers = null;
		protected ServerDataReceivedDelegate DataReceivedHandlers = null;
		protected ServerDisconnectedDelegate DisconnectedHandlers = null;

		public ServerConnection(ServerConnectionType type, int identifier) : base(ConnectionType.Server, identifier)
		{
			m_ServerType = type;
			for(int i=0; i<MaxClientNum; i++) 
			{
				// Each slot is set in place without being created first; all slots start disabled,
				// with index -1 and a one-based default name, e.g. slot 0 is "Client1".
				m_Client[i].ClientSendEnabled = false;
				m_Client[i].ClientIndex = -1;
				m_Client[i].ClientName = "Client" + (i+1).ToString();
				m_Client[i].ClientColor = System.Drawing.Color.Black;
				m_ClientLastTxTagAdded[i] = DateTime.MinValue;
				m_ClientLastRxTagAdded[i] = DateTime.MinValue;
			}
		}

		public int UserMaxClientNum
		{
			get{ return m_UserMaxClientNum; }
			set{ 
				m_UserMaxClientNum = value;
			}
		}

		public ServerConnectionType ServerType
		{
			get{ return m_ServerType; }
		}

		public ClientVariables[] Client
		{
			get{ return m_Client; }
		}

		public bool NeedClientLog
		{
			set{ 
				// Setting true replaces every handler with a new Log, even if logs already exist;
				// setting false closes the existing handlers but leaves them in the array.
				m_NeedClientLog = value;
                if (m_NeedClientLog)
                {
                    for (int i = 0; i < MaxClientNum; i++)
                    {
                        // The "_TMPC" plus index suffix is the pattern CloseLog later finds and
                        // replaces with the client name.
                        m_ClientLogHandlers[i] = new Log(m_LogFolder, m_LogFileBaseName + "_TMPC" + i.ToString());
                        //Sync MainLogHandler Client Log Initial Enabled Status
                        m_ClientLogHandlers[i].ChangeState(m_MainLogHandler.LogEnabled[(int)WindowKind.Tx],
                                                           m_MainLogHandler.LogEnabled[(int)WindowKind.RxAscii],
                                                           m_MainLogHandler.LogEnabled[(int)WindowKind.RxBinary]);

                    }
                }
                else
                {
                    for (int i = 0; i < MaxClientNum; i++)
                    {
                        if (m_ClientLogHandlers[i] != null)
                        {
                            m_ClientLogHandlers[i].CloseAll();
                        }
                    }
                }
			}

			get{ return m_NeedClientLog; }
		}

		/// <summary>
		/// Both write methods silently skip a slot whose handler is still null, which is every slot
		/// until NeedClientLog is first set to true.
		/// </summary>
		public void WriteClientTxLog(int index, byte[] data)
		{
		    if (m_ClientLogHandlers[index] != null)
		    {
                m_ClientLogHandlers[index].WriteTxData(data, 0, data.Length);
			}
		}

        public void WriteClientRxLog(int index, byte[] data)
		{
            if (m_ClientLogHandlers[index] != null)
            {
                m_ClientLogHandlers[index].WriteRxData(data, 0, data.Length, true);
			}
		}

        public void WriteClientTxLogTimeTag(int index)
		{
		    if (m_ClientLogHandlers[index] != null)
		    {
                // Encodes the time-tag text with Global.CurrentEncoding so it is stored with the
                // same encoding as the data around it.
                byte[] timeTag = Global.CurrentEncoding.GetBytes(GetTxTimeTag());
                m_ClientLogHandlers[index].WriteTxData(timeTag, 0, timeTag.Length);
			}
		}

        public void WriteClientRxLogTimeTag(int index)
		{
		    if (m_ClientLogHandlers[index] != null)
            {
                byte[] timeTag = Global.CurrentEncoding.GetBytes(GetRxTimeTag());
                m_ClientLogHandlers[index].WriteRxData(timeTag, 0, timeTag.Length, false);
			}
		}

		//Send() functionality
		public abstract void Send(byte[] data, int offset, int count, int transferFrom);

		public abstract void StopListening();

		//LOG need function
		public void ResetLastTransferFrom()
		{
			m_LastTranferFrom = (int)TransferFrom.Ignore;
		}

		public DateTime[] ClientLastTxTagAdded
		{
			get{ return m_ClientLastTxTagAdded; }
		}

		/// <summary>
		/// Stamps the slot with DateTime.Now, so the Tx and Rx arrays returned by the properties
		/// above reflect the moment of the last tag for each client.
		/// </summary>
		public void UpdateClientTxTagAdded(int client)
		{
			m_ClientLastTxTagAdded[client] = DateTime.Now;
		}

		public DateTime[] ClientLastRxTagAdded
		{
			get{ return m_ClientLastRxTagAdded; }
		}

		public void UpdateClientRxTagAdded(int client)
		{
			m_ClientLastRxTagAdded[client] = DateTime.Now;
		}

		public int ClientConnectedNum
		{
			get { return m_ClientConnectedNum; }
		}

		//GetTitleString related
		protected override void GetTitleBarStringInternal()
		{
			base.GetTitleBarStringInternal();			
		}

		public override string GetTitleBarString()
		{
			// Fills m_TitleString first, so the returned text is rebuilt on every call.
			GetTitleBarStringInternal();
			return m_TitleString.ToString();
		}

		//Close() & CloseLog()
		public override void Close()
		{
			// Logs are closed before CloseInternal, so the client log files are closed and renamed
			// before the derived class's close work runs.
			CloseLog();
			CloseInternal();
		}

		public override void CloseLog()
		{
			for(int i=0; i<MaxClientNum; i++) 
			{
				if(m_ClientLogHandlers[i] != null) 
				{
					//NOTE: Because LogFile of client need to append client info. therefore need to close all first
					//      so that we can move the correct log with client info.
					m_ClientLogHandlers[i].CloseAll();
					
					// Tries every extension in Log.Extension and moves only the files that exist.
					for(int j=0; j<Log.Extension.Length; j++)
					{
	                    //Move LogFile with Client info appended
	                    string origfn = m_ClientLogHandlers[i].FullPath + Log.Extension[j];
	                    if(System.IO.File.Exists(origfn))
	                    {
	                        // The temporary tag becomes the one-based index plus the name, e.g.
	                        // slot 2 named "Client3" turns "TMPC2" into "[3]Client3".
	                        string newfn = origfn.Replace(string.Format("TMPC{0}",i),string.Format("[{0}]{1}",i+1, m_Client[i].ClientName));
	                        System.IO.File.Move(origfn, newfn);
	                    }
					}
				}
			}

			// Runs after all client files are handled, so the server's own logs close last.
			CloseLogInternal();
		}

		//Event manipulating functions
		public event ServerReadyDelegate ReadyEvent 
		{
			add 
			{
				// The first handler is stored directly, because a null delegate cannot be locked.
				// Later handlers are combined under a lock on the current delegate. The same
				// pattern is used by all five events below.
				if (ReadyHandlers == null)
					ReadyHandlers = value;
				else
					lock (ReadyHandlers)
						ReadyHandlers += value;
			}

			remove 
			{
				// Removing before any handler was added does nothing, since lock needs a non-null
				// object.
				if (ReadyHandlers != null)
				lock (ReadyHandlers)
					ReadyHandlers -= value;
			}
		}

		public event ServerConnectedDelegate ConnectedEvent
		{
			add 
			{
				if (ConnectedHandlers == null)
					ConnectedHandlers = value;
				else
					lock (ConnectedHandlers)
						ConnectedHandlers += value;
			}

			remove 
			{
				// As with ReadyEvent, removal is skipped while no handler is set.
				if (ConnectedHandlers != null)
				lock (ConnectedHandlers)
					ConnectedHandlers -= value;
			}
		}


		public event ServerDataTransmittedDelegate DataTransmittedEvent
		{
			add 
			{
				if (DataTransmittedHandlers == null)
					DataTransmittedHandlers = value;
				else
					lock (DataTransmittedHandlers)
						DataTransmittedHandlers += value;
			}

			remove 
			{
				if (DataTransmittedHandlers != null)
				lock (DataTransmittedHandlers)
					DataTransmittedHandlers -= value;
			}
		}

		public event ServerDataReceivedDelegate DataReceivedEvent
		{
			add 
			{
				if (DataReceivedHandlers == null)
					DataReceivedHandlers = value;
				else
					lock (DataReceivedHandlers)
						DataReceivedHandlers += value;
			}

			remove 
			{
				if (DataReceivedHandlers != null)
				lock (DataReceivedHandlers)
					DataReceivedHandlers -= value;
			}
		}

		public event ServerDisconnectedDelegate DisconnectedEvent
		{
			add 
			{
				if (DisconnectedHandlers == null)
					DisconnectedHandlers = value;
				else
					lock (DisconnectedHandlers)
						DisconnectedHandlers += value;
			}

			remove 
			{
				if (DisconnectedHandlers != null)
				lock (DisconnectedHandlers)
					DisconnectedHandlers -= value;
			}
		}
	}
}
