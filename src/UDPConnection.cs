/*
 * Sends and receives UDP datagrams for one client connection. Connect resolves the remote host if
 * needed, binds a UdpClient on the any address of the chosen family, starts receiving and raises
 * the connected handlers. Each receive callback copies the datagram, starts the next receive, then
 * passes the copy to the data-received handlers. Send posts a copy of the bytes to the resolved
 * endpoint. Close drops the client, raises the disconnected handlers with a reason and calls the
 * base cleanup.
 */
using System;
using System.Net.Sockets;
using System.Net;

namespace TunaTerm
{
    public class UdpConnection : ClientConnection
    {
        UdpClient m_UdpClient;
        /// <summary>
        /// Each EndReceive overwrites this with the sender of the latest datagram. The client is
        /// bound, not connected, so datagrams from any sender are accepted, not only those from the
        /// remote endpoint.
        /// </summary>
        IPEndPoint m_ReceivedEndPoint;
        UdpParameters m_UdpParam;

        public UdpParameters UdpParam
        {
            get
            {
                if (m_ClientType != ClientConnectionType.Udp)
                {
                    throw new InvalidOperationException("Type is not Udp.");
                }
                return m_UdpParam;
            }
        }

        public UdpConnection(ClientConnectionType type, int identifier)
            : base(type, identifier)
        {
            m_UdpParam = null;
        }

        protected override void GetTitleBarStringInternal()
        {
            base.GetTitleBarStringInternal();
            m_TitleString.AppendFormat("UDP{0} {1}:{2}",
                m_UdpParam.UseIPv6 ? " [IPv6]" : "",
                m_UdpParam.RemoteHostName, m_UdpParam.RemotePort);
        }

        public override string GetTitleBarString()
        {
            GetTitleBarStringInternal();
            return m_TitleString.ToString();
        }

        public override void SetParameters(object param)
        {
            // The cast below throws InvalidCastException for any other parameter type. A null
            // passes here and is rejected later by Connect.
            if (m_Type != ConnectionType.Client || m_ClientType != ClientConnectionType.Udp)
            {
                throw new InvalidOperationException("Call this function with appropriate parameters.");
            }
            m_UdpParam = (UdpParameters)param;
        }

        public override void Connect()
        {
            if (m_UdpParam == null)
            {
                throw new InvalidOperationException("Parameters are not set.");
            }

            // Parameters made with the default constructor have no endpoint yet, so the host is
            // resolved here, at connect time, before the socket is bound: a host that cannot be
            // resolved leaves no socket holding the local port.
            if (m_UdpParam.RemoteEndPoint == null)
            {
                m_UdpParam.SetRemoteEndPoint();
            }
            // The bound family follows UseIPv6, matching the family SetRemoteEndPoint picks for
            // the remote address. LocalPort 0 lets the system choose a free port. A port already
            // in use makes the constructor throw a SocketException to the caller.
            var localEp = new IPEndPoint(m_UdpParam.UseIPv6 ? IPAddress.IPv6Any : IPAddress.Any, m_UdpParam.LocalPort);
            m_UdpClient = new UdpClient(localEp);
            m_UdpClient.EnableBroadcast = m_UdpParam.AllowBroadcast;
            // Multicast datagrams this host sends are also delivered back to it.
            m_UdpClient.MulticastLoopback = true;
            m_UdpClient.BeginReceive(UdpReceiveCallback, null);
            ClientConnectedDelegate ccd = ConnectedHandlers;
            if (ccd != null) ccd(m_ConnectionIdentifier);
            m_ConnectionReady = m_DataReady = true;
        }

        public override void Connect(object param)
        {
            this.SetParameters(param);
            Connect();
        }

        public override void Send(byte[] data, int offset, int count)
        {
            // The bytes are copied so the caller can reuse its array at once. The copy is also
            // passed as state, so the callback reports exactly what was handed over.
            var buf = new byte[count];
            Array.Copy(data, offset, buf, 0, count);
            m_UdpClient.BeginSend(buf, count, m_UdpParam.RemoteEndPoint, UdpSendCallback, buf);
        }

        void UdpReceiveCallback(IAsyncResult ar)
        {
            try
            {
                if (m_UdpClient == null)
                {
                    return;
                }
                // Each call returns exactly one whole datagram. The copy below gives the handlers
                // an array of their own.
                byte[] buf = m_UdpClient.EndReceive(ar, ref m_ReceivedEndPoint);
                if (buf != null && buf.Length > 0)
                {
                    byte[] buffer = m_Buffer = new byte[buf.Length];
                    Array.Copy(buf, buffer, buf.Length);
                    // The data is kept in a local, because the next receive is started before the
                    // handlers run and may replace m_Buffer first.
                    m_UdpClient.BeginReceive(UdpReceiveCallback, null);
                    AddReceivedCount(buffer.Length);
                    ClientDataReceivedDelegate cdrd = DataReceivedHandlers;
                    if (cdrd != null) cdrd(m_ConnectionIdentifier, buffer);
                }
                else
                {
                    // A zero-length datagram from any sender ends the connection as if the remote
                    // side had closed it.
                    Close(DisconnectedReason.Remote);
                }
            }
            catch (ObjectDisposedException)
            {
                // This is reached when the client is disposed after the null check above has
                // already passed. It is reported as a remote close.
                Close(DisconnectedReason.Remote);
            }
            catch (SocketException)
            {
                // Any SocketException from EndReceive or from the next BeginReceive ends the
                // connection with SocketError.
                Close(DisconnectedReason.SocketError);
            }
            catch
            {
                Close(DisconnectedReason.Unknown);
            }
        }

        void UdpSendCallback(IAsyncResult ar)
        {
            byte[] data = (byte[])ar.AsyncState;
            int count;
            // A send that Close ended, or that failed, is dropped.
            try
            {
                // EndSend returns the byte count that was sent. That count is added to the
                // statistics, while the handlers get the copied array.
                count = m_UdpClient.EndSend(ar);
            }
            catch
            {
                return;
            }
            AddSentCount(count);
            ClientDataTransmittedDelegate cdtd = DataTransmittedHandlers;
            if (cdtd != null) cdtd(m_ConnectionIdentifier, data);
        }

        public override void Close()
        {
            Close(DisconnectedReason.User);
        }

        /// <summary>
        /// The field is set to null before the client is closed, so the receive callback that
        /// the close completes sees null and stops.
        /// </summary>
        void Close(DisconnectedReason reason)
        {
            UdpClient udpClient = m_UdpClient;
            m_UdpClient = null;
            if (udpClient != null)
            {
                udpClient.Close();
            }
            // A second Close skips closing the client but still raises the disconnected handlers
            // and calls CloseInternal again.
            ClientDisconnectedDelegate cdd = DisconnectedHandlers;
            if (cdd != null) cdd(m_ConnectionIdentifier, reason);
            CloseInternal();
        }
    }

    /// <summary>
    /// Holds the UDP settings. The remote endpoint stays null until SetRemoteEndPoint resolves
    /// RemoteHostName and RemotePort.
    /// </summary>
    [Serializable]
    public class UdpParameters
    {
        public bool UseIPv6;
        public string RemoteHostName;
        public int RemotePort;
        public bool AllowBroadcast;
        public int LocalPort;

        IPEndPoint m_RemoteEndPoint;
        public IPEndPoint RemoteEndPoint
        {
            get
            {
                return m_RemoteEndPoint;
            }
        }

        /// <summary>
        /// Leaves every field at its default, so Connect resolves the host later. Ports set on this
        /// path are not range-checked.
        /// </summary>
        public UdpParameters()
        {
        }

        /// <summary>
        /// Resolves the host at once, so a DNS failure or a missing address of the chosen family
        /// throws from this constructor.
        /// </summary>
        public UdpParameters(bool useIPv6, bool allowBroadcast, string host, int port)
        {
            if (port < 1 || port > 65535)
            {
                throw new InvalidOperationException("Port should be between 1 and 65535.");
            }
            UseIPv6 = useIPv6;
            AllowBroadcast = allowBroadcast;
            RemoteHostName = host;
            RemotePort = port;
            LocalPort = 0;
            SetRemoteEndPoint();
        }

        /// <summary>
        /// Unlike the remote port, 0 is allowed and means the system picks the local port at bind
        /// time.
        /// </summary>
        public void SetLocalPort(int port)
        {
            if (port < 0 || port > 65535)
            {
                throw new InvalidOperationException("Port should be between 0 and 65535.");
            }
            LocalPort = port;
        }

        public void SetRemoteEndPoint()
        {
            var addresses = Dns.GetHostAddresses(RemoteHostName);
            IPAddress tempAddress = null;
            // Takes the first address of the wanted family in the order DNS returned. For example,
            // with UseIPv6 false and results [v6, v4a, v4b], it picks v4a.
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
                // Thrown when the host resolves only to addresses of the other family, or to none.
                throw new NullReferenceException(Global.SelectText("接続先が見つかりません。", "Cannot find the remote host."));
            }
            m_RemoteEndPoint = new IPEndPoint(tempAddress, RemotePort);
        }
    }
}
