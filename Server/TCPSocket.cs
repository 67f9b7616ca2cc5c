/*
 * Wraps a Crestron TCPServer as a multi-client listener that reports connects, disconnects and
 * received text to delegates set by the caller. Open creates the server, hooks its status changes
 * and starts listening on all addresses. Each accepted client gets a receive loop that re-arms
 * itself after every non-empty read. Listening is re-armed after a client disconnects, after a
 * NO_CONNECT status, and after a connect unless the client limit has been reached. A message
 * containing "Ping!" gets a "Pong#" reply before it is passed on. Send writes ASCII text to one
 * client, or to every connected slot when the index is 0.
 */
#pragma warning disable 108
using System;
using System.Text;
using Crestron.SimplSharp;                              // For Basic SIMPL# Classes
using Crestron.SimplSharp.CrestronSockets;              // For TCP Server
#pragma warning restore 108


namespace Server
{
    public class TCPSocket
    {
        public delegate void ConnectedHandler(uint clientIndex);
        public delegate void DisconnectedHandler(uint clientIndex);
        public delegate void RxHandler(uint clientIndex, SimplSharpString data);
        public TCPServer server;
        ConnectedHandler _handlerConnected;
        DisconnectedHandler _handlerDisconnected;
        RxHandler _handlerRx;
        bool bDebug = false;
        /// <summary>
        /// Holds the client count accepted by Open. A broadcast in Send loops over slots 1 through
        /// this value, so it sends nothing while the value is still 0.
        /// </summary>
        int maximumNumberOfClients = 0;

        public ConnectedHandler OnConnect
        {
            get { return _handlerConnected; }
            set { _handlerConnected = value; }
        }

        public DisconnectedHandler OnDisconnect
        {
            get { return _handlerDisconnected; }
            set { _handlerDisconnected = value; }
        }

        public RxHandler OnRx
        {
            get { return _handlerRx; }
            set { _handlerRx = value; }
        }

        /// <summary>
        /// Only 1 turns console debug output on; any other value turns it off. The return value is
        /// always 1.
        /// </summary>
        public int SetDebug(int debug)
        {
            if (debug == 1)
                bDebug = true;
            else
                bDebug = false;

            return 1;
        }

        public int Open(int port, int numberOfClients)
        {
            // Counts above 10 return -1 before any server is created or any state is stored.
            if (numberOfClients > 10)
            {
                if (bDebug)
                    CrestronConsole.PrintLine("Server> Error, maximum number of clients is 10!");
                return -1;
            }
            maximumNumberOfClients = numberOfClients;
            server = new TCPServer(port, numberOfClients);
            server.SocketStatusChange += new TCPServerSocketStatusChangeEventHandler(ServerSocketStatusChanged);
            SocketErrorCodes e = server.WaitForConnectionAsync("0.0.0.0", myConnectCallback);
            if (bDebug)
                CrestronConsole.PrintLine("Server> WaitingForConnection result = " + e);
            // Only a pending result means the asynchronous listen was accepted. Any other code
            // returns -1, but the server object and its status handler stay in place.
            if (e != SocketErrorCodes.SOCKET_OPERATION_PENDING)
                return -1;

            if (bDebug)
                CrestronConsole.PrintLine("Server> Port opened = {0}, number of clients allowed = {1}", port, maximumNumberOfClients);
            return 1;
        }

        public void ServerSocketStatusChanged(TCPServer server, uint clientIndex, SocketStatus status)
        {
            if (bDebug)
                CrestronConsole.PrintLine("Server> ServerSocketStatusChange for client " + clientIndex + ": " + status + ".");

            // A NO_CONNECT status for a slot re-arms listening, so the freed slot can be taken
            // again.
            if (status == SocketStatus.SOCKET_STATUS_NO_CONNECT)
            {
                SocketErrorCodes socketError = server.WaitForConnectionAsync("0.0.0.0", myConnectCallback);
                if (bDebug)
                    CrestronConsole.PrintLine("Server> WaitingForConnection result = " + socketError);
            }
        }

        public void myConnectCallback(TCPServer tcpServer, uint clientIndex)
        {
            // Index 0 is ignored, so no receive loop, OnConnect call or new listen is started for
            // it.
            if (clientIndex != 0)
            {
                if (bDebug)
                    CrestronConsole.PrintLine("Server> Connect Callback " + server.GetAddressServerAcceptedConnectionFromForSpecificClient(clientIndex));
                // Starts the receive loop for this client before OnConnect fires.
                server.ReceiveDataAsync(clientIndex, myReceiveCallback);

                if (server.GetServerSocketStatusForSpecificClient(clientIndex) == SocketStatus.SOCKET_STATUS_CONNECTED)
                {
                    if (OnConnect != null)
                        OnConnect(clientIndex);
                }

                // Once the connected count equals the server's maximum, the server is stopped and
                // listening is not re-armed. For example, after Open(port, 3) the third connection
                // stops it.
                if (server.MaxNumberOfClientSupported == server.NumberOfClientsConnected)
                {
                    if (bDebug)
                        CrestronConsole.PrintLine("Server> Client limit reached.");
                    server.Stop();
                    return;
                }


                SocketErrorCodes y = server.WaitForConnectionAsync("0.0.0.0", myConnectCallback);
                if (bDebug)
                    CrestronConsole.PrintLine("Server> WaitingForConnection result = " + y);
            }
        }

        private void myReceiveCallback(TCPServer tcpServer, uint clientIndex, int rxSize)
        {
            // Decodes with the platform default encoding, while Send encodes with ASCII.
            string myString = rxSize > 0 ? System.Text.Encoding.Default.GetString(tcpServer.GetIncomingDataBufferForSpecificClient(clientIndex), 0, rxSize) : "";

            // A size of zero or less is treated as the client going away. OnDisconnect fires,
            // listening is re-armed, and no further receive is requested for this index.
            if (rxSize <= 0)
            {
                if (bDebug)
                    CrestronConsole.PrintLine("Server> Size triggers Disconnect for client " + clientIndex);

                if (OnDisconnect != null)
                    OnDisconnect(clientIndex);

                SocketErrorCodes y = server.WaitForConnectionAsync("0.0.0.0", myConnectCallback);
                if (bDebug)
                    CrestronConsole.PrintLine("Server> WaitingForConnection result = " + y);
            }
            else
            {
                if (myString.Length > 0)
                {
                    // This is a substring match, so "xPing!y" also gets the reply, and the data
                    // still reaches OnRx afterwards.
                    if (myString.Contains("Ping!"))
                    {
                        if (bDebug)
                            CrestronConsole.PrintLine("Server> Ping request from client = " + clientIndex);
                        Send("Pong#", clientIndex);
                    }

                    if (OnRx != null)
                        OnRx(clientIndex, new SimplSharpString(myString));

                    server.ReceiveDataAsync(clientIndex, myReceiveCallback);
                }
            }
        }

        /// <summary>
        /// Returns 1 in both branches. The send results are not examined, because mySendCallback
        /// does nothing.
        /// </summary>
        public int Send(SimplSharpString data, uint clientIndex)
        {
            byte[] d = Encoding.ASCII.GetBytes(data.ToString());

            if (clientIndex != 0)
            {
                server.SendDataAsync(clientIndex, d, d.Length, mySendCallback);
                return 1;
            }
            else
            {
                // Slots are numbered from 1. For example, with 3 clients, slots 1, 2 and 3 are
                // checked, and only those with CONNECTED status get the bytes.
                for (uint i = 1; i <= maximumNumberOfClients; i++)
                {
                    if (server.GetServerSocketStatusForSpecificClient(i) == SocketStatus.SOCKET_STATUS_CONNECTED)
                        server.SendDataAsync(i, d, d.Length, mySendCallback);
                }
                return 1;
            }            
        }

        private void mySendCallback(TCPServer tcpServer, uint clientIndex, int rxSize)
        {
        }

        public void Disconnect(uint clientIndex)
        {
            if (bDebug)
                CrestronConsole.PrintLine("Server> Disconnect");
            server.Disconnect(clientIndex);
        }
    }
}
