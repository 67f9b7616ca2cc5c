// Stand-in for the Crestron processor runtime: the SIMPL+ one-client TCP server.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace Crestron.Logos.SplusObjects
{
    public class SplusTcpServer
    {
        readonly object sync = new object();
        TcpListener listener;
        TcpClient client;
        public readonly CrestronString SocketRxBuf;
        public short SocketStatus;
        public readonly List<SocketHandlerWrapper> OnSocketConnect = new List<SocketHandlerWrapper>();
        public readonly List<SocketHandlerWrapper> OnSocketDisconnect = new List<SocketHandlerWrapper>();
        public readonly List<SocketHandlerWrapper> OnSocketReceive = new List<SocketHandlerWrapper>();
        public readonly List<SocketHandlerWrapper> OnSocketStatus = new List<SocketHandlerWrapper>();

        public SplusTcpServer(int bufferSize, SplusObject owner)
        {
            SocketRxBuf = new CrestronString(CrestronStringEncoding.eEncodingASCII, bufferSize, owner);
        }

        internal int StartListen(string address, int port)
        {
            TcpListener from = new TcpListener(IPAddress.Parse(address), port);
            try
            {
                from.Start();
            }
            catch (SocketException)
            {
                return -1;
            }
            listener = from;
            _ = Serve(from);
            return 0;
        }

        internal int StopListen()
        {
            if (listener != null)
                listener.Stop();
            listener = null;
            Drop(client);
            return 0;
        }

        internal int Send(string data)
        {
            TcpClient to = client;
            if (to == null)
                return -1;
            byte[] bytes = Encoding.ASCII.GetBytes(data);
            try
            {
                lock (to)
                    to.GetStream().Write(bytes, 0, bytes.Length);
            }
            catch (Exception)
            {
                return -1;
            }
            return bytes.Length;
        }

        async Task Serve(TcpListener from)
        {
            byte[] buffer = new byte[4096];
            while (true)
            {
                TcpClient accepted;
                try
                {
                    accepted = await from.AcceptTcpClientAsync().ConfigureAwait(false);
                }
                catch (Exception)
                {
                    return;
                }
                lock (sync)
                    client = accepted;
                SetStatus(2);
                Raise(OnSocketConnect);
                int size;
                while ((size = await Read(accepted, buffer).ConfigureAwait(false)) > 0)
                {
                    SocketRxBuf.Receive(Encoding.ASCII.GetString(buffer, 0, size), true);
                    Raise(OnSocketReceive);
                }
                Drop(accepted);
            }
        }

        static async Task<int> Read(TcpClient from, byte[] buffer)
        {
            try
            {
                return await from.GetStream().ReadAsync(buffer, 0, buffer.Length).ConfigureAwait(false);
            }
            catch (Exception)
            {
                return 0;
            }
        }

        void Drop(TcpClient dropped)
        {
            lock (sync)
            {
                if (dropped == null || dropped != client)
                    return;
                client = null;
            }
            dropped.Close();
            SetStatus(0);
            Raise(OnSocketDisconnect);
        }

        void SetStatus(short status)
        {
            SocketStatus = status;
            Raise(OnSocketStatus);
        }

        static void Raise(List<SocketHandlerWrapper> handlers)
        {
            foreach (SocketHandlerWrapper wrapper in handlers)
                wrapper.Run(new SocketEventInfo());
        }
    }
}
