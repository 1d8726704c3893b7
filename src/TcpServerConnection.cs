/*
 * Runs a TCP server with a fixed array of client slots. Connect starts a listener and one pending
 * accept; AcceptCallback places each new client in the lowest free slot, starts an asynchronous
 * read and re-arms the accept. ReceiveCallback copies each chunk, re-arms the read and raises
 * DataReceivedHandlers, closing the slot on end of stream or error. Send writes one buffer to
 * every enabled client, optionally behind a chat header. SetParameters or Connect(param) must
 * supply TcpServerParameters before Connect.
 */
using System ;
using System.Text ;
using System.Net ;
using System.Net.Sockets ;

namespace TunaTerm {
	public class TcpServerConnection : ServerConnection {
		/// <summary>
		/// Slot i in m_TcpClients, m_NetStreams and the base m_Client array all describe the same
		/// client; a null entry marks a free slot.
		/// </summary>
		private TcpClient[]		m_TcpClients   = new TcpClient[ServerConnection.MaxClientNum];
		private NetworkStream[]	m_NetStreams   = new NetworkStream[ServerConnection.MaxClientNum];
		private TcpListener		m_TcpListener  = null;

		private TcpServerParameters	m_TcpServerParam ;
		/// <summary>
		/// The index must name an occupied slot; an empty slot makes client null here.
		/// </summary>
		public IPEndPoint GetRemoteEndPoint(int index) {
			TcpClient client = this.m_TcpClients[index] ;
			return client.Client.RemoteEndPoint as IPEndPoint ;
		}
		public TcpServerParameters TcpServerParam { get {return m_TcpServerParam ;} }

#region Constructor
		public TcpServerConnection(ServerConnectionType type, int identifier) : base(type, identifier) {
			m_TcpServerParam = null ;
		}
		#endregion

#region Overridden methods
#region Interface methods
		public override void SetParameters(object param) {
			// Only a server connection of TCP kind accepts parameters; any other object than
			// TcpServerParameters fails the cast below.
			if(m_Type != ConnectionType.Server || m_ServerType != ServerConnectionType.Tcp) {throw new InvalidOperationException("Call this function with an appropriate parameter.");}
			m_TcpServerParam = (TcpServerParameters)param ;
		}
		protected override void GetTitleBarStringInternal() {
			base.GetTitleBarStringInternal();

			// Example: IPv6 on port 8080 with 2 clients appends "TCP Server [IPv6] 8080 Clients 2"
			// in English mode.
			m_TitleString.AppendFormat("{0}{1} {2}",
				Global.SelectText("TCPサーバー", "TCP Server"),
				m_TcpServerParam.UseIPv6 ? " [IPv6]" : "",
				m_TcpServerParam.LocalPort);
			if (m_ClientConnectedNum > 0) {
				m_TitleString.Append(Global.SelectText(" 接続数 ", " Clients ") + m_ClientConnectedNum.ToString()) ;
			} else {
				m_TitleString.Append(Global.SelectText(" 接続待機中...", " Waiting clients...")) ;
			}
		}
		public override string GetTitleBarString() {
			GetTitleBarStringInternal() ;
			return m_TitleString.ToString() ;
		}
		public override void Connect() {
			if(m_TcpServerParam == null) {
				throw new InvalidOperationException("Parameter is not set.") ;
			}
			// Parameters built with the parameterless constructor have no endpoint yet, so it is
			// derived here from UseIPv6 and LocalPort.
			if (m_TcpServerParam.LocalEndPoint == null) {
				m_TcpServerParam.SetLocalEndPoint() ;
			}

			m_TcpListener	= new TcpListener(m_TcpServerParam.LocalEndPoint);
			m_TcpListener.Start() ;
			// Only one accept is armed here; AcceptCallback arms each following one.
			m_TcpListener.BeginAcceptTcpClient(AcceptCallback, null) ;

			m_ClientConnectedNum = 0 ;
			if(ReadyHandlers != null) {ReadyHandlers(m_ConnectionIdentifier) ;}
			m_ConnectionReady = m_DataReady = true ;
		}
		public override void Connect(object param) {
			SetParameters(param) ;
			Connect() ;
		}
		public override void Close() {
			this.CloseClients(-1, DisconnectedReason.User);
			if(m_TcpListener  != null)  { m_TcpListener.Stop() ; m_TcpListener = null ;	}
			base.Close() ;
		}
		public void CloseClients(int index, DisconnectedReason reason) {
			// A negative index closes every slot, resets the count to zero and raises
			// DisconnectedHandlers once with index -1.
			if (index < 0) {
				for (int i = 0; i < ServerConnection.MaxClientNum; i++) {
					// The slot is cleared before its socket closes, so the pending read that the
					// close completes on another thread sees null and stops, instead of reporting
					// an unknown error for that client.
					TcpClient tcpClient = m_TcpClients[i];
					NetworkStream netStream = m_NetStreams[i];
					m_TcpClients[i] = null;
					m_NetStreams[i] = null;
					if (tcpClient != null) {
						if (tcpClient.Connected) {
							tcpClient.Client.Shutdown(SocketShutdown.Both);
						}
						tcpClient.Close();
					}
					if (netStream != null) {
						netStream.Close();
					}
					m_Client[i].ClientSendEnabled = false;
					m_Client[i].ClientIndex        = -1;
					m_Client[i].InternalBuffer     = null;
				}
				m_ClientConnectedNum = 0 ;
			} else {
				// A single close decrements m_ClientConnectedNum by one and reports that index.
				if (m_TcpClients[index] != null) {
					if (m_TcpClients[index].Connected) {
						m_TcpClients[index].Client.Shutdown(SocketShutdown.Both);
					}
					m_TcpClients[index].Close();
					m_TcpClients[index] = null;
				}
				if (m_NetStreams[index] != null) {
					m_NetStreams[index].Close();
					m_NetStreams[index] = null;
				}
				m_Client[index].ClientSendEnabled = false;
				m_Client[index].ClientIndex        = -1;
				m_Client[index].InternalBuffer     = null;
				m_ClientConnectedNum--;
			}
			// Handlers are raised even when the slot was already empty.
			if (DisconnectedHandlers != null) { DisconnectedHandlers(m_ConnectionIdentifier, index, reason); }
		}
		public override void StopListening() {
			this.Close();
		}
		public void SetClientEnabled(int i, bool enabled) {
			m_Client[i].ClientSendEnabled = enabled ;
		}
		public override void Send(byte[] data, int offset, int count) {
			this.Send(data, offset, count, -1) ;
		}
		public override void Send(byte[] data, int offset, int count, int transferFrom) {
			byte[] newBuf = null ;
			// A header is added only for locally originated data (transferFrom -1) in chat mode
			// when the previous send came from another source. Layout: 0xfd, 'C', ')', three zero
			// bytes, the name length, the name bytes, then the data. Example: a 3-byte name with 5
			// data bytes gives a 15-byte buffer with the data from offset 10.
			if(Global.IsChatMode[m_ConnectionIdentifier] && m_LastTranferFrom != transferFrom && transferFrom == -1) {
				int nameLength = Global.CurrentEncoding.GetByteCount(Global.ServerName[m_ConnectionIdentifier]) ;
				newBuf = new byte[nameLength + 7 + count] ;
				newBuf[0] = 0xfd ;
				newBuf[1] = (byte)'C' ;
				newBuf[2] = (byte)')' ;
				newBuf[3] = newBuf[4] = newBuf[5] = 0 ;
				newBuf[6] = (byte)nameLength ;
				Global.CurrentEncoding.GetBytes(Global.ServerName[m_ConnectionIdentifier], 0, Global.ServerName[m_ConnectionIdentifier].Length, newBuf, 7) ;
				Array.Copy(data, offset, newBuf, nameLength+7, count);
			} else {
				newBuf = new byte[count] ;
				Array.Copy(data, offset, newBuf, 0, count) ;
			}
			// Recording the source means consecutive local sends carry the header only on the
			// first one.
			m_LastTranferFrom = transferFrom ;

			// Only the first write sets Original, so AddSentCount counts the data once however
			// many clients receive it.
			bool first = true ;
			for(int i=0; i<MaxClientNum ;i++) {
				if(m_TcpClients[i] != null && m_TcpClients[i].Connected && m_Client[i].ClientSendEnabled) {
					TransmitState state ;
					state.ClientIndex   = i ;
					state.TransmitData  = newBuf ;
					state.Original      = first ;
					// Relayed data (transferFrom 0 or more) sets NoEvent, which suppresses
					// DataTransmittedHandlers in SendCallback.
					state.NoEvent       = transferFrom >= 0 ;
					m_NetStreams[i].BeginWrite(newBuf, 0, newBuf.Length, SendCallback, state) ;
					first = false ;
				}
			}
		}
		/// <summary>
		/// Passed boxed as the write's AsyncState so SendCallback knows the slot, the data and how
		/// to report it.
		/// </summary>
		struct TransmitState {
			public int ClientIndex ;
			public bool Original ;
			public bool NoEvent ;
			public byte[] TransmitData ;
		}
		#endregion

		#region Internal Procedures
		private void ReceiveCallback(IAsyncResult ar) {
			int clientIndex = (int)ar.AsyncState ;
			try {
				if (m_NetStreams[clientIndex] == null || m_TcpClients[clientIndex] == null) {
					return;
				}
				int bytesRead = m_NetStreams[clientIndex].EndRead(ar);
				if (bytesRead > 0) {
					// A fresh copy is needed because InternalBuffer is handed to the next
					// BeginRead before handlers run on the received data.
					m_Client[clientIndex].Buffer = new byte[bytesRead];
					Array.Copy(m_Client[clientIndex].InternalBuffer, m_Client[clientIndex].Buffer, bytesRead);
					m_NetStreams[clientIndex].BeginRead(m_Client[clientIndex].InternalBuffer, 0, ServerConnection.BufferLength, ReceiveCallback, clientIndex);
					this.AddReceivedCount(bytesRead) ;
					if (DataReceivedHandlers != null) { DataReceivedHandlers(m_ConnectionIdentifier, clientIndex, m_Client[clientIndex].Buffer); }
				} else {
					// Zero bytes read means the remote side closed the connection.
					this.CloseClients(clientIndex, DisconnectedReason.Remote);
				}
			} catch (ObjectDisposedException) {
				// A disposed stream is reported as a remote disconnect; socket errors and anything
				// else get their own reasons.
				this.CloseClients(clientIndex, DisconnectedReason.Remote);
			} catch (System.Net.Sockets.SocketException) {
				this.CloseClients(clientIndex, DisconnectedReason.SocketError);
			} catch {
				this.CloseClients(clientIndex, DisconnectedReason.Unknown);
			}
		}
		private void AcceptCallback(IAsyncResult ar) {
			try {
				TcpClient tcpClient = m_TcpListener.EndAcceptTcpClient(ar);
				int i=0 ;
				// The search stops at m_UserMaxClientNum rather than MaxClientNum, so slots above
				// the user limit stay unused.
				for(; i<m_UserMaxClientNum; i++) {
					if(m_TcpClients[i] == null) { break ; }
				}
				// When every slot is full, the client gets an ASCII notice naming the port and is
				// then closed, without taking a slot.
				// A client that drops at once fails the notice or its first read: its socket is
				// closed and its slot freed, and the next accept below is armed all the same.
				if(i == m_UserMaxClientNum) {
					try {
						string sendStr = String.Format("This is a TunaTerm TCP server on port {0}.\r\nSorry, we cannot accept your request because the number of clients is reached the allowed maximum value.\r\n", (m_TcpServerParam.LocalEndPoint as IPEndPoint).Port) ;
						NetworkStream netStream = tcpClient.GetStream() ;
						byte[] sendBuf = ASCIIEncoding.ASCII.GetBytes(sendStr);
						netStream.Write(sendBuf, 0, sendBuf.Length);
						tcpClient.Client.Shutdown(SocketShutdown.Both);
						tcpClient.Close() ;
						netStream.Close() ;
					} catch {
						tcpClient.Close() ;
					}
				} else {
					// The slot is claimed before the read starts; if GetStream or BeginRead
					// throws, the catch frees it again.
					m_TcpClients[i] = tcpClient;
					m_Client[i].ClientSendEnabled  = true ;
					m_Client[i].ClientIndex        = i ;
					m_Client[i].InternalBuffer     = new byte[BufferLength] ;
					try {
						m_NetStreams[i] = m_TcpClients[i].GetStream();
						m_NetStreams[i].BeginRead(m_Client[i].InternalBuffer, 0, BufferLength, ReceiveCallback, i)  ;
						// The count rises only once the read is armed, so a failed setup leaves it
						// unchanged.
						m_ClientConnectedNum++ ;
					} catch {
						m_TcpClients[i] = null;
						m_NetStreams[i] = null;
						m_Client[i].ClientSendEnabled = false;
						m_Client[i].ClientIndex        = -1;
						m_Client[i].InternalBuffer     = null;
						tcpClient.Close() ;
					}
					// ConnectedHandlers fire only for a slot that survived setup.
					if (m_TcpClients[i] != null && ConnectedHandlers != null) {ConnectedHandlers(m_ConnectionIdentifier, i); }
				}
				// Any exception, such as EndAcceptTcpClient failing after Close stops the
				// listener, skips this re-arm, so accepting ends.
				m_TcpListener.BeginAcceptTcpClient(AcceptCallback, null) ;
			} catch {
			}
		}
		private void SendCallback(IAsyncResult ar) {
			TransmitState state = (TransmitState)ar.AsyncState ;
			// A write to a client that has gone or been closed meanwhile is dropped; its read
			// reports the loss.
			try {
				this.m_NetStreams[state.ClientIndex].EndWrite(ar) ;
			} catch {
				return ;
			}
			// Only the Original write adds to the sent count.
			if(state.Original) { this.AddSentCount(state.TransmitData.Length) ; }
			if(state.NoEvent == false) {if(DataTransmittedHandlers != null) {DataTransmittedHandlers(this.m_ConnectionIdentifier, state.ClientIndex, state.TransmitData, state.Original) ;}}
		}
		#endregion
		#endregion
	}
	/// <summary>
	/// Settings for the server socket: UseIPv6 and LocalPort are public fields, and the endpoint is
	/// derived from them.
	/// </summary>
	[Serializable()]
	public class TcpServerParameters {
		public bool UseIPv6 ;
		public int LocalPort ;
		private IPEndPoint m_LocalEndPoint;

		#region Accessors
		public IPEndPoint LocalEndPoint { get { return m_LocalEndPoint ; } }
		#endregion

#region Constructor
		public TcpServerParameters() {
		}
		public TcpServerParameters(bool useIPv6, int port) {
			// Only this constructor checks the port range; the parameterless one with the public
			// fields does not.
			if(port < 1 || port > 65535) {throw new InvalidOperationException("Port should be between 1 and 65535.");}
			UseIPv6   = useIPv6 ;
			LocalPort = port ;
			SetLocalEndPoint() ;
		}
		#endregion
		public void SetLocalEndPoint() {
			if (this.UseIPv6) {
				m_LocalEndPoint = new IPEndPoint(IPAddress.IPv6Any, this.LocalPort);
			} else {
				m_LocalEndPoint = new IPEndPoint(IPAddress.Any, this.LocalPort);
			}
		}
	}
}
