// Stand-in for the Crestron processor runtime: the SIMPL# multi-client TCP server.
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace Crestron.SimplSharp.CrestronSockets
{
    public enum SocketStatus
    {
        SOCKET_STATUS_NO_CONNECT,
        SOCKET_STATUS_CONNECTED
    }

    public enum SocketErrorCodes
    {
        SOCKET_OK,
        SOCKET_OPERATION_PENDING,
        SOCKET_CONNECTION_IN_PROGRESS,
        SOCKET_MAX_CONNECTIONS_REACHED,
        SOCKET_NOT_CONNECTED,
        SOCKET_ADDRESS_IN_USE
    }

    public delegate void TCPServerSocketStatusChangeEventHandler(TCPServer server, uint clientIndex, SocketStatus status);
    public delegate void TCPServerWaitingForConnectionCallback(TCPServer server, uint clientIndex);
    public delegate void TCPServerTransferCallback(TCPServer server, uint clientIndex, int size);

    public class TCPServer
    {
        readonly int port;
        readonly TcpClient[] clients;
        readonly byte[][] buffers;
        TcpListener listener;
        bool accepting;

        public event TCPServerSocketStatusChangeEventHandler SocketStatusChange;

        public TCPServer(int port, int numberOfClients)
        {
            this.port = port;
            clients = new TcpClient[numberOfClients];
            buffers = new byte[numberOfClients][];
            for (int i = 0; i < numberOfClients; i++)
                buffers[i] = new byte[4096];
        }

        public int MaxNumberOfClientSupported
        {
            get { return clients.Length; }
        }

        public int NumberOfClientsConnected
        {
            get { lock (clients) { return Array.FindAll(clients, c => c != null).Length; } }
        }

        public SocketErrorCodes WaitForConnectionAsync(string address, TCPServerWaitingForConnectionCallback callback)
        {
            TcpListener from;
            lock (clients)
            {
                if (accepting)
                    return SocketErrorCodes.SOCKET_CONNECTION_IN_PROGRESS;
                if (NumberOfClientsConnected == clients.Length)
                    return SocketErrorCodes.SOCKET_MAX_CONNECTIONS_REACHED;
                if (listener == null)
                {
                    try
                    {
                        listener = new TcpListener(IPAddress.Parse(address), port);
                        listener.Start();
                    }
                    catch (SocketException)
                    {
                        listener = null;
                        return SocketErrorCodes.SOCKET_ADDRESS_IN_USE;
                    }
                }
                accepting = true;
                from = listener;
            }
            _ = Accept(from, callback);
            return SocketErrorCodes.SOCKET_OPERATION_PENDING;
        }

        async Task Accept(TcpListener from, TCPServerWaitingForConnectionCallback callback)
        {
            TcpClient client;
            try
            {
                client = await from.AcceptTcpClientAsync().ConfigureAwait(false);
            }
            catch (Exception)
            {
                lock (clients)
                {
                    if (listener == from)
                        accepting = false;
                }
                return;
            }
            uint clientIndex;
            lock (clients)
            {
                accepting = false;
                clientIndex = (uint)Array.IndexOf(clients, null) + 1;
                clients[clientIndex - 1] = client;
            }
            // Only the callback runs on a new connection here. The SIMPL# TCPServer also raises
            // SocketStatusChange with a connected status, but this stub raises that event only on
            // disconnect.
            callback(this, clientIndex);
        }

        public SocketErrorCodes ReceiveDataAsync(uint clientIndex, TCPServerTransferCallback callback)
        {
            TcpClient client = clients[clientIndex - 1];
            if (client == null)
                return SocketErrorCodes.SOCKET_NOT_CONNECTED;
            _ = Receive(client, clientIndex, callback);
            return SocketErrorCodes.SOCKET_OPERATION_PENDING;
        }

        async Task Receive(TcpClient client, uint clientIndex, TCPServerTransferCallback callback)
        {
            byte[] buffer = buffers[clientIndex - 1];
            int size = 0;
            try
            {
                size = await client.GetStream().ReadAsync(buffer, 0, buffer.Length).ConfigureAwait(false);
            }
            catch (Exception)
            {
            }
            if (size > 0)
            {
                callback(this, clientIndex, size);
                return;
            }
            lock (clients)
            {
                if (clients[clientIndex - 1] == client)
                    clients[clientIndex - 1] = null;
            }
            client.Close();
            callback(this, clientIndex, 0);
            if (SocketStatusChange != null)
                SocketStatusChange(this, clientIndex, SocketStatus.SOCKET_STATUS_NO_CONNECT);
        }

        public byte[] GetIncomingDataBufferForSpecificClient(uint clientIndex)
        {
            return buffers[clientIndex - 1];
        }

        public SocketErrorCodes SendDataAsync(uint clientIndex, byte[] data, int count, TCPServerTransferCallback callback)
        {
            TcpClient client = clients[clientIndex - 1];
            if (client == null)
                return SocketErrorCodes.SOCKET_NOT_CONNECTED;
            // The write is synchronous and the callback runs on the caller's thread before
            // SOCKET_OK returns. The SIMPL# TCPServer sends in the background and reports through
            // the callback afterwards.
            try
            {
                lock (client)
                    client.GetStream().Write(data, 0, count);
            }
            catch (Exception)
            {
                return SocketErrorCodes.SOCKET_NOT_CONNECTED;
            }
            callback(this, clientIndex, count);
            return SocketErrorCodes.SOCKET_OK;
        }

        public SocketStatus GetServerSocketStatusForSpecificClient(uint clientIndex)
        {
            if (clients[clientIndex - 1] == null)
                return SocketStatus.SOCKET_STATUS_NO_CONNECT;
            return SocketStatus.SOCKET_STATUS_CONNECTED;
        }

        public string GetAddressServerAcceptedConnectionFromForSpecificClient(uint clientIndex)
        {
            TcpClient client = clients[clientIndex - 1];
            if (client == null)
                return "";
            return ((IPEndPoint)client.Client.RemoteEndPoint).Address.ToString();
        }

        public SocketErrorCodes Disconnect(uint clientIndex)
        {
            TcpClient client = clients[clientIndex - 1];
            if (client == null)
                return SocketErrorCodes.SOCKET_NOT_CONNECTED;
            client.Close();
            return SocketErrorCodes.SOCKET_OK;
        }

        public SocketErrorCodes Stop()
        {
            lock (clients)
            {
                if (listener != null)
                    listener.Stop();
                listener = null;
                accepting = false;
            }
            return SocketErrorCodes.SOCKET_OK;
        }
    }
}
