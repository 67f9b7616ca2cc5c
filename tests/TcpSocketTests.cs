/*
 * Tests the server's TCPSocket directly on a free port, with Devices as clients and each callback
 * written into a Log as connect, rx or disconnect followed by the client index. Client indexes
 * start at 1, and sending to index 0 reaches every connected client. One test goes through Room
 * instead, to check the client limit given to the program.
 */
using System.Net.Sockets;
using Server;
using Xunit;

namespace LanveTo.Tests
{
    public class TcpSocketTests
    {
        readonly Log events = new Log();
        readonly TCPSocket socket = new TCPSocket();
        readonly int port = Room.FreePort();

        TCPSocket Open(int clients)
        {
            socket.OnConnect = clientIndex => events.Add("connect " + clientIndex);
            socket.OnRx = (clientIndex, data) => events.Add("rx " + clientIndex + " " + data);
            socket.OnDisconnect = clientIndex => events.Add("disconnect " + clientIndex);
            Assert.Equal(1, socket.Open(port, clients));
            return socket;
        }

        /// <summary>
        /// Waiting for the connect event before returning fixes the index order: a later Device is
        /// only created once the earlier one has its index.
        /// </summary>
        Device Connect(int clientIndex)
        {
            Device device = new Device(port);
            events.Await("connect " + clientIndex);
            return device;
        }

        [Fact]
        public void OpenRefusesMoreThanTenClientsAndThenNothingListens()
        {
            // Eleven clients is refused: Opened is -1 and connecting to the iPad port throws,
            // while ten opens normally.
            Room room = new Room(11);
            Assert.Equal(-1, room.Program.Opened);
            Assert.ThrowsAny<SocketException>(() => new Device(room.IpadPort));
            Assert.Equal(1, new Room(10).Program.Opened);
        }

        [Fact]
        public void EventsCarryTheClientIndexAndPingIsAnswered()
        {
            Open(3);
            using (Device first = Connect(1))
            using (Device second = Connect(2))
            {
                second.Send("hello");
                events.Await("rx 2 hello");
                // The Pong# reply goes back to the sender, and the Ping! is still reported as
                // received.
                first.Send("Ping!");
                Assert.Equal("Pong#", first.Take("Pong#"));
                events.Await("rx 1 Ping!");
                second.Dispose();
                events.Await("disconnect 2");
            }
        }

        [Fact]
        public void SendGoesToAllClientsOrToOne()
        {
            Open(3);
            using (Device first = Connect(1))
            using (Device second = Connect(2))
            {
                socket.Send("all#", 0);
                Assert.Equal("all#", first.Take("all#"));
                Assert.Equal("all#", second.Take("all#"));
                // Exact equality means nothing else arrived ahead of each message, so two# did not
                // reach the first client before one#.
                socket.Send("two#", 2);
                socket.Send("one#", 1);
                Assert.Equal("one#", first.Take("one#"));
                Assert.Equal("two#", second.Take("two#"));
            }
        }

        [Fact]
        public void AFullServerAcceptsNoMoreClientsUntilOneLeaves()
        {
            Open(2);
            Device first = Connect(1);
            using (Device second = Connect(2))
            {
                try
                {
                    // With both slots taken, the third client is either refused at connect or
                    // accepted and then closed; both outcomes pass.
                    using (Device refused = new Device(port))
                        refused.AwaitClosed();
                }
                catch (SocketException)
                {
                }
                first.Dispose();
                events.Await("disconnect 1");
                // The freed index 1 is handed out again; Reconnect retries for up to Timeout if
                // connecting fails.
                using (Room.Reconnect(() => Connect(1)))
                {
                }
            }
        }

        [Fact]
        public void DisconnectClosesThatClient()
        {
            Open(3);
            using (Device first = Connect(1))
            using (Device second = Connect(2))
            {
                // A server-side disconnect closes that client and raises the same event, and a
                // later broadcast still reaches the remaining client.
                socket.Disconnect(1);
                first.AwaitClosed();
                events.Await("disconnect 1");
                socket.Send("left#", 0);
                Assert.Equal("left#", second.Take("left#"));
            }
        }
    }
}
