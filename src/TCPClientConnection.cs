using System;
using System.Threading;
using System.Net.Sockets;
using System.Net;

namespace TunaTerm
{
    public class TcpClientConnection : ClientConnection
    {
        TcpClient m_TcpClient;
        NetworkStream m_NetStream;
        TcpClientParameters m_TcpClientParam;
        Thread m_ConnectThread;
        Timer ConnectCancelTimer;
        bool m_ConnectCancelled;

        public TcpClientParameters TcpClientParam
        {
            get
            {
                if (m_ClientType != ClientConnectionType.Tcp)
                {
                    throw new InvalidOperationException("Type is not TcpClient.");
                }
                return m_TcpClientParam;
            }
        }

        public TcpClientConnection(ClientConnectionType type, int identifier)
            : base(type, identifier)
        {
            m_TcpClientParam = null;
        }

        protected override void GetTitleBarStringInternal()
        {
            base.GetTitleBarStringInternal();
            m_TitleString.AppendFormat("{0}{1} {2}:{3}",
                Global.SelectText("TCPクライアント", "TCP Client"),
                m_TcpClientParam.UseIPv6 ? " [IPv6]" : "",
                m_TcpClientParam.RemoteHostName, m_TcpClientParam.RemotePort);
        }

        public override string GetTitleBarString()
        {
            GetTitleBarStringInternal();
            return m_TitleString.ToString();
        }

        public override void SetParameters(object param)
        {
            if (m_Type != ConnectionType.Client || m_ClientType != ClientConnectionType.Tcp)
            {
                throw new InvalidOperationException("Call this function with appropriate parameters.");
            }
            m_TcpClientParam = (TcpClientParameters)param;
        }

        /// <summary>
        /// This returns right away. The connected or disconnected handlers report the result later,
        /// from another thread.
        /// </summary>
        public override void Connect()
        {
            if (m_TcpClientParam == null)
            {
                throw new InvalidOperationException("Parameters are not set.");
            }

            // The connection will be completed in another thread.
            m_ConnectThread = new Thread(ConnectThread);
            m_ConnectThread.Start();
        }

        void ConnectThread()
        {
            // This runs on its own thread, so a failed bind (the local port in use) or DNS lookup
            // below is caught here and reported through the disconnected handlers.
            try
            {
                IPEndPoint localEp = new IPEndPoint(m_TcpClientParam.UseIPv6 ? IPAddress.IPv6Any : IPAddress.Any, m_TcpClientParam.LocalPort);
                m_TcpClient = new TcpClient(localEp);
                if (m_TcpClientParam.RemoteEndPoint == null)
                {
                    m_TcpClientParam.SetRemoteEndPoint();
                }
            }
            catch (SocketException)
            {
                Close(DisconnectedReason.SocketError);
                return;
            }
            catch
            {
                Close(DisconnectedReason.Unreachable);
                return;
            }
            m_ConnectCancelled = false;

            // Starts a timer for socket timeout.
            // If the host receives TCP/[SYN,ACK] and sends TCP/[ACK], the TCP-level connection is established
            // even if the library user does not call TcpListener.AcceptTcpClient().
            // So we need to start another timeout check.
            ConnectCancelTimer = new Timer(ConnectCancel, null, 5000, Timeout.Infinite);

            // Starts an async connection.
            m_TcpClient.BeginConnect(m_TcpClientParam.RemoteEndPoint.Address, m_TcpClientParam.RemoteEndPoint.Port,
                TcpClientConnectCallback, null);

            // This is set as soon as the connect has started, not when it completes. m_DataReady
            // is set only after a successful connect.
            m_ConnectionReady = true;
        }

        // Cancels the TCP/IP connection and sets unreachable to the reason.
        void ConnectCancel(object state)
        {
            m_ConnectCancelled = true;
            DisposeSocket();
            ClientDisconnectedDelegate cdd = DisconnectedHandlers;
            if (cdd != null) cdd(m_ConnectionIdentifier, DisconnectedReason.Unreachable);
        }

        public override void Connect(object param)
        {
            SetParameters(param);
            Connect();
        }

        /// <summary>
        /// This is safe to call more than once, because each field is checked and then set to null.
        /// The shutdown is skipped once Connected is false.
        /// </summary>
        void DisposeSocket()
        {
            // Both fields are cleared before the socket closes, so the pending read that the close
            // completes on another thread sees null and stops, instead of closing a second time.
            TcpClient tcpClient = m_TcpClient;
            NetworkStream netStream = m_NetStream;
            m_TcpClient = null; // for dispose
            m_NetStream = null;
            if (tcpClient != null)
            {
                // socket.Shutdown() does not close the socket, but prevents transmitting and receiving data.
                // So it cannot be called just after socket.Connected becomes false.
                if (tcpClient.Connected)
                {
                    tcpClient.Client.Shutdown(SocketShutdown.Both);
                }
                tcpClient.Close();
            }
            if (netStream != null)
            {
                netStream.Close();
            }
        }

        void TcpClientConnectCallback(IAsyncResult ar)
        {
            // Ignore this callback when connection timed out and was cancelled.
            if (m_ConnectCancelled)
            {
                return;
            }
            // Stop the timeout first, so ConnectCancel cannot dispose the socket while the stream
            // is being set up below.
            ConnectCancelTimer.Change(Timeout.Infinite, Timeout.Infinite);

            try
            {
                m_TcpClient.EndConnect(ar);
                // The stream is set before the connected handlers run, so what they send goes out.
                m_InternalBuffer = new byte[BufferLength];
                m_NetStream = m_TcpClient.GetStream();
                ClientConnectedDelegate ccd = ConnectedHandlers;
                if (ccd != null) ccd(m_ConnectionIdentifier);
                m_NetStream.BeginRead(m_InternalBuffer, 0, BufferLength, TcpClientReceiveCallback, null);
            }
            catch (Exception ex)
            {
                // A socket error may arrive directly or wrapped as an inner exception. Both are
                // unwrapped so the error code can be mapped to a reason; anything else is reported
                // as Unknown.
                SocketException se = null;
                if (ex is SocketException)
                {
                    se = (SocketException)ex;
                }
                else if (ex.InnerException is SocketException)
                {
                    se = (SocketException)ex.InnerException;
                }
                if (se != null)
                {
                    switch (se.ErrorCode)
                    {
                        case 10060: // timeout
                            Close(DisconnectedReason.ServerNotReady);
                            break;
                        case 10061: // refused
                            Close(DisconnectedReason.Refused);
                            break;
                        case 10050:
                        case 10051:
                            Close(DisconnectedReason.Unreachable);
                            break;
                        default:
                            Close(DisconnectedReason.SocketError);
                            break;
                    }
                }
                else
                {
                    Close(DisconnectedReason.Unknown);
                }
                return;
            }
            // This is reached only when EndConnect succeeded and the first read was started,
            // because every failure returns from the catch block.
            m_DataReady = true;
        }

        public override void Send(byte[] data, int offset, int count)
        {
            // Before the connect completes, or after Close, data is dropped silently.
            if (m_NetStream == null || m_TcpClient == null)
            {
                return;
            }
            // The copy is passed as the async state and handed to the transmitted handlers once
            // the write completes.
            byte[] buf = new byte[count];
            Array.Copy(data, offset, buf, 0, count);
            m_NetStream.BeginWrite(data, offset, count, TcpClientSendCallback, buf);
        }

        void TcpClientReceiveCallback(IAsyncResult ar)
        {
            int bytes = 0;
            try
            {
                // Close sets both fields to null, so a read completing after Close stops here
                // without starting another read.
                if (m_NetStream == null || m_TcpClient == null)
                {
                    return;
                }
                bytes = m_NetStream.EndRead(ar);
                // A read of zero bytes means the remote side closed the stream.
                if (bytes > 0)
                {
                    byte[] buffer = m_Buffer = new byte[bytes];
                    Array.Copy(m_InternalBuffer, buffer, bytes);
                    // The copy must happen before the next BeginRead, because that read refills
                    // m_InternalBuffer; it is kept in a local, since that read may complete and
                    // replace m_Buffer before the handlers below run.
                    m_NetStream.BeginRead(m_InternalBuffer, 0, BufferLength, TcpClientReceiveCallback, null);
                    AddReceivedCount(bytes);
                    ClientDataReceivedDelegate cdrd = DataReceivedHandlers;
                    if (cdrd != null) cdrd(m_ConnectionIdentifier, buffer);
                }
                else
                {
                    Close(DisconnectedReason.Remote);
                }
            }
            catch (ObjectDisposedException)
            {
                Close(DisconnectedReason.Remote);
            }
            catch (SocketException)
            {
                Close(DisconnectedReason.SocketError);
            }
            catch
            {
                Close(DisconnectedReason.Unknown);
            }
        }

        void TcpClientSendCallback(IAsyncResult ar)
        {
            byte[] data = (byte[])ar.AsyncState;
            // A write that Close or a reset link ended is dropped; the read reports the link's end.
            try
            {
                m_NetStream.EndWrite(ar);
            }
            catch
            {
                return;
            }
            // The sent count is the length of the copied buffer, which is the count requested in
            // Send.
            AddSentCount(data.Length);
            ClientDataTransmittedDelegate cdtd = DataTransmittedHandlers;
            if (cdtd != null) cdtd(m_ConnectionIdentifier, data);
        }

        public override void Close()
        {
            Close(DisconnectedReason.User);
        }

        /// <summary>
        /// Sockets are released before the handlers are notified, so a handler that reconnects
        /// starts from null fields.
        /// </summary>
        void Close(DisconnectedReason reason)
        {
            DisposeSocket();
            ClientDisconnectedDelegate cdd = DisconnectedHandlers;
            if (cdd != null) cdd(m_ConnectionIdentifier, reason);
            CloseInternal();
        }
    }

    /// <summary>
    /// Represents parameters for a TCP/IP client.
    /// </summary>
    [Serializable]
    public class TcpClientParameters
    {
        /// <summary>
        /// Determines whether the client uses IPv6 or not.
        /// </summary>
        public bool UseIPv6;

        /// <summary>
        /// The server's hostname or IP address.
        /// </summary>
        public string RemoteHostName;

        /// <summary>
        /// The server's TCP port number.
        /// </summary>
        public int RemotePort;

        /// <summary>
        /// The client's TCP port number.
        /// </summary>
        public int LocalPort;

        IPEndPoint m_RemoteEndPoint;

        /// <summary>
        /// Gets the IPEndPoint. If the object does not have it, null is returned.
        /// </summary>
        public IPEndPoint RemoteEndPoint
        {
            get
            {
                return m_RemoteEndPoint;
            }
        }

        public TcpClientParameters() { }

        /// <summary>
        /// Initializes an instance of a TCP/IP client parameter using the given values.
        /// </summary>
        /// <param name="useIPv6">The client uses IPv6 if true.</param>
        /// <param name="host">The server's hostname or IP address.</param>
        /// <param name="port">The server's TCP port number.</param>
        public TcpClientParameters(bool useIPv6, string host, int port)
        {
            // The remote port must be in the range 1 to 65535. The local port set below may also
            // be 0.
            if (port < 1 || port > 65535)
            {
                throw new InvalidOperationException("Port should be between 1 and 65535.");
            }
            UseIPv6 = useIPv6;
            RemoteHostName = host;
            RemotePort = port;
            LocalPort = 0;
            // The host is resolved during construction, so an unknown host throws here.
            // ConnectThread resolves again only when this has not been done.
            SetRemoteEndPoint();
        }

        /// <summary>
        /// Sets a local TCP port. If it is not set, a TCP port is assigned automatically. 
        /// </summary>
        /// <param name="port">The client's TCP port.</param>
        public void SetLocalPort(int port)
        {
            // Port 0 lets the OS assign the local port.
            if (port < 0 || port > 65535)
            {
                throw new InvalidOperationException("Port should be between 0 and 65535.");
            }
            LocalPort = port;
        }

        public void SetRemoteEndPoint()
        {
            // Only the first address of the requested family is used. For example, with UseIPv6
            // false, a host that resolves only to IPv6 addresses makes this method throw.
            var addresses = Dns.GetHostAddresses(RemoteHostName);
            IPAddress tempAddress = null;
            foreach (var address in addresses)
            {
                if (!UseIPv6 && address.AddressFamily == AddressFamily.InterNetwork)
                {
                    tempAddress = address;
                    break;
                }
                else if (UseIPv6 && address.AddressFamily == AddressFamily.InterNetworkV6)
                {
                    tempAddress = address;
                    break;
                }
            }
            if (tempAddress == null)
            {
                throw new NullReferenceException(Global.SelectText("接続先が見つかりません。", "Cannot find the remote host."));
            }
            m_RemoteEndPoint = new IPEndPoint(tempAddress, RemotePort);
        }
    }
}
