/*
 * Runs the program under test and talks to it over loopback TCP for the test classes. Log gathers
 * lines from the program's print callback, Room starts the program on three newly chosen ports,
 * and Device is a client whose background thread buffers all it receives. Log and Device share one
 * pattern: the writer appends under a lock on its collection and pulses it, and the test waits
 * through WaitUntil under the same lock. Each keeps a taken cursor, so every Await or Take
 * searches only after the previous match, and calls must follow the order the program produces.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

namespace LanveTo.Tests
{
    public class Log
    {
        readonly List<string> lines = new List<string>();
        /// <summary>
        /// Index of the first line not yet returned by Await; lines before it are never searched
        /// again.
        /// </summary>
        int taken;

        public void Add(string line)
        {
            lock (lines)
            {
                lines.Add(line);
                Monitor.PulseAll(lines);
            }
        }

        /// <summary>
        /// Returns every line from taken through the first match and moves taken past it, so
        /// skipped lines are consumed as well; with lines a, b, c and taken 0, Await("b") returns a
        /// and b and leaves taken at 2.
        /// </summary>
        public List<string> Await(string line, int timeout = Room.Timeout)
        {
            lock (lines)
            {
                Room.WaitUntil(lines, () => lines.IndexOf(line, taken) >= 0, timeout, () => "not logged: " + line + "\n" + string.Join("\n", lines.Skip(taken)));
                int at = lines.IndexOf(line, taken);
                List<string> found = lines.GetRange(taken, at + 1 - taken);
                taken = at + 1;
                return found;
            }
        }

        /// <summary>
        /// Filters the consumed range by prefix, so a test can compare the exact sequence of one
        /// kind of line.
        /// </summary>
        public List<string> Await(string line, string prefix)
        {
            return Await(line).Where(found => found.StartsWith(prefix)).ToList();
        }
    }

    public class Room
    {
        public const int Timeout = 5000;
        public readonly Log Printed = new Log();
        public readonly int IpadPort = FreePort();
        public readonly int WidgetPort = FreePort();
        public readonly int WatchPort = FreePort();
        public readonly Program Program;

        public Room(int ipadClients = 4)
        {
            Program = Program.Start(IpadPort, ipadClients, WidgetPort, WatchPort, Printed.Add);
        }

        /// <summary>
        /// Port 0 makes the system pick an unused port; the listener is stopped so the program can
        /// bind that port.
        /// </summary>
        public static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// The caller must hold the lock on sync, because Monitor.Wait needs it. The condition is
        /// checked again after every wake, and the remaining time comes from one fixed deadline, so
        /// the whole wait stays within timeout; a false from Wait means the time ran out.
        /// </summary>
        public static void WaitUntil(object sync, Func<bool> done, int timeout, Func<string> failure)
        {
            DateTime end = DateTime.Now.AddMilliseconds(timeout);
            while (!done())
            {
                TimeSpan left = end - DateTime.Now;
                if (left <= TimeSpan.Zero || !Monitor.Wait(sync, left))
                    Assert.Fail(failure());
            }
        }

        /// <summary>
        /// Retries the connection every 50 ms while it throws SocketException; once Timeout has
        /// passed, the filter is false and the exception escapes.
        /// </summary>
        public static T Reconnect<T>(Func<T> connect)
        {
            DateTime end = DateTime.Now.AddMilliseconds(Timeout);
            while (true)
            {
                try
                {
                    return connect();
                }
                catch (SocketException) when (DateTime.Now < end)
                {
                    Thread.Sleep(50);
                }
            }
        }

        public void Set(string line)
        {
            // Fails the test unless the program returns null for the line.
            Assert.Null(Program.Set(line));
        }

        public Device Ipad()
        {
            Device device = new Device(IpadPort);
            // Consumes all text up to the date request, so later Takes start after it.
            device.Take("@systemDate?#");
            return device;
        }
    }

    public sealed class Device : IDisposable
    {
        readonly TcpClient client = new TcpClient();
        readonly StringBuilder received = new StringBuilder();
        /// <summary>
        /// taken indexes into received; closed is set once the reader thread ends.
        /// </summary>
        int taken;
        bool closed;

        public Device(int port)
        {
            client.Connect(IPAddress.Loopback, port);
            new Thread(Read) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Runs on the background thread. A zero-byte read or any exception ends the loop, and
        /// closed is then set and pulsed so that waiting Takes wake.
        /// </summary>
        void Read()
        {
            byte[] buffer = new byte[4096];
            int size;
            try
            {
                while ((size = client.GetStream().Read(buffer, 0, buffer.Length)) > 0)
                    lock (received)
                    {
                        received.Append(Encoding.ASCII.GetString(buffer, 0, size));
                        Monitor.PulseAll(received);
                    }
            }
            catch (Exception)
            {
            }
            lock (received)
            {
                closed = true;
                Monitor.PulseAll(received);
            }
        }

        public void Send(string commands)
        {
            byte[] bytes = Encoding.ASCII.GetBytes(commands);
            client.GetStream().Write(bytes, 0, bytes.Length);
        }

        int Find(string text)
        {
            // Ordinal search from taken; callers hold the lock, so received cannot change between
            // calls.
            return received.ToString().IndexOf(text, taken, StringComparison.Ordinal);
        }

        /// <summary>
        /// Waits for the marker or for the connection to end; if the connection ended first, the
        /// assertion fails. Returns the text from taken through the marker, so with "ab#cd#" and
        /// taken 0, Take("#") gives "ab#" and taken becomes 3.
        /// </summary>
        public string Take(string until, int timeout = Room.Timeout)
        {
            lock (received)
            {
                Room.WaitUntil(received, () => Find(until) >= 0 || closed, timeout, () => "not received: " + until + "\n" + received.ToString(taken, received.Length - taken));
                Assert.True(Find(until) >= 0, "closed before: " + until);
                string text = received.ToString(taken, Find(until) + until.Length - taken);
                taken += text.Length;
                return text;
            }
        }

        public void AwaitClosed(int timeout = Room.Timeout)
        {
            lock (received)
                Room.WaitUntil(received, () => closed, timeout, () => "still open");
        }

        public void Dispose()
        {
            // Closing ends the blocked read, so the reader thread exits and marks the device
            // closed.
            client.Close();
        }
    }
}
