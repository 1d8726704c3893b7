/*
 * Serves as the client-side base of Connection, holding the client kind, the last received block
 * and four handler delegates that subclasses call directly. SerialConnection raises
 * ConnectedHandlers after opening its port, DataReceivedHandlers for each block read,
 * DataTransmittedHandlers for each chunk written, and DisconnectedHandlers on close. The public
 * events only add or remove handlers on these fields. The title bar text is built by the
 * Connection base and extended by subclass overrides, and CloseLog closes only the log files.
 */
namespace TunaTerm
{
	//
	// ClientConnection is the super class of connections by which TunaTerm connects to a server.
	//
	public abstract class ClientConnection : Connection
	{
		#region Members
		//--- Specific fields to ClientConnection
		protected	ClientConnectionType			m_ClientType;
		protected	byte[]							m_InternalBuffer;
		/// <summary>
		/// Holds the block most recently read; SerialConnection replaces it on each receive and
		/// sets it to null on close, so Buffer is null before the first receive and after Close.
		/// </summary>
		protected	byte[]							m_Buffer;

		//--- Event handlers
		protected	ClientConnectedDelegate			ConnectedHandlers;
		protected	ClientDataReceivedDelegate		DataReceivedHandlers;
		protected	ClientDataTransmittedDelegate	DataTransmittedHandlers;
		protected	ClientDisconnectedDelegate		DisconnectedHandlers;
		#endregion

		#region Properties
		public ClientConnectionType ClientType
		{
			get { return m_ClientType; }
		}

		public byte[] Buffer
		{
			get { return m_Buffer; }
		}
		#endregion

		#region Events related
		public event ClientConnectedDelegate ConnectedEvent
		{
			add
			{
				// A null field cannot be locked, so the first handler is stored directly and later
				// ones are combined under a lock on the current delegate.
				if (ConnectedHandlers == null)
				{
					ConnectedHandlers = value;
				}
				else
				{
					lock (ConnectedHandlers)
					{
						ConnectedHandlers += value;
					}
				}
			}
			// Removing when no handler is attached does nothing, since a null delegate cannot be
			// locked.
			remove
			{
				if (ConnectedHandlers == null)
				{
					return;
				}
				lock (ConnectedHandlers)
				{
					ConnectedHandlers -= value;
				}
			}
		}

		public event ClientDataReceivedDelegate DataReceivedEvent
		{
			add
			{
				if (DataReceivedHandlers == null)
				{
					DataReceivedHandlers = value;
				}
				else
				{
					lock (DataReceivedHandlers)
					{
						DataReceivedHandlers += value;
					}
				}
			}
			remove
			{
				if (DataReceivedHandlers == null)
				{
					return;
				}
				lock (DataReceivedHandlers)
				{
					DataReceivedHandlers -= value;
				}
			}
		}

		public event ClientDataTransmittedDelegate DataTransmittedEvent
		{
			add
			{
				if (DataTransmittedHandlers == null)
				{
					DataTransmittedHandlers = value;
				}
				else
				{
					lock (DataTransmittedHandlers)
					{
						DataTransmittedHandlers += value;
					}
				}
			}
			remove
			{
				if (DataTransmittedHandlers == null)
				{
					return;
				}
				lock (DataTransmittedHandlers)
				{
					DataTransmittedHandlers -= value;
				}
			}
		}

		public event ClientDisconnectedDelegate DisconnectedEvent
		{
			add
			{
				if (DisconnectedHandlers == null)
				{
					DisconnectedHandlers = value;
				}
				else
				{
					lock (DisconnectedHandlers)
					{
						DisconnectedHandlers += value;
					}
				}
			}
			remove
			{
				if (DisconnectedHandlers == null)
				{
					return;
				}
				lock (DisconnectedHandlers)
				{
					DisconnectedHandlers -= value;
				}
			}
		}
		#endregion

		#region Interchange string functions
		/// <summary>
		/// Only defers to Connection; subclasses such as SerialConnection call it first and then
		/// append their own port details.
		/// </summary>
		protected override void GetTitleBarStringInternal()
		{
			base.GetTitleBarStringInternal();
		}

		public override string GetTitleBarString()
		{
			GetTitleBarStringInternal();

			return m_TitleString.ToString();
		}
		#endregion

		#region Construction and destruction
		/// <summary>
		/// Passes ConnectionType.Client, which SerialConnection.SetParameters requires until
		/// CloseInternal resets the type to Void.
		/// </summary>
		public ClientConnection(ClientConnectionType type, int identifier) : base(ConnectionType.Client, identifier)
		{
			m_ClientType = type;
		}
		#endregion

		#region Overrided functions
		/// <summary>
		/// Ends logging only; the connection itself stays open.
		/// </summary>
		public override void CloseLog()
		{
			CloseLogInternal();
		}
		#endregion
	}
}
