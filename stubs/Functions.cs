// Stand-in for the Crestron processor runtime: the SIMPL+ library functions.
using System;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace Crestron.Logos.SplusObjects
{
    public static class Functions
    {
        public static bool TestForTrue(int value)
        {
            return value != 0;
        }

        public static bool TestForTrue(bool value)
        {
            return value;
        }

        public static int BoolToInt(bool value)
        {
            return value ? 1 : 0;
        }

        public static int Not(int value)
        {
            return value == 0 ? 1 : 0;
        }

        public static int Length(CrestronString source)
        {
            return source.ToString().Length;
        }

        public static string Left(CrestronString source, int count)
        {
            string text = source.ToString();
            return text.Substring(0, Math.Max(0, Math.Min(count, text.Length)));
        }

        public static int Find(string match, CrestronString source)
        {
            return source.ToString().IndexOf(match, StringComparison.Ordinal) + 1;
        }

        public static string Remove(string delimiter, CrestronString source)
        {
            string text = source.ToString();
            int end = text.IndexOf(delimiter, StringComparison.Ordinal);
            if (end < 0)
                return "";
            end += delimiter.Length;
            source.UpdateValue(text.Substring(end));
            return text.Substring(0, end);
        }

        public static string Gather(string delimiter, CrestronString buffer)
        {
            return buffer.Gather(delimiter);
        }

        public static int Atoi(CrestronString source)
        {
            Match digits = Regex.Match(source.ToString(), "[0-9]+");
            return digits.Success ? int.Parse(digits.Value) : 0;
        }

        public static void Pulse(int time, DigitalOutput output)
        {
            output.Value = 1;
            Task.Delay(time * 10).ContinueWith(t => output.Value = 0);
        }

        public static int GetLastModifiedArrayIndex(object eventInfo)
        {
            return ((SignalEventArgs)eventInfo).ArrayIndex;
        }

        public static int SocketServerStartListen(SplusTcpServer server, string address, int port)
        {
            return server.StartListen(address, port);
        }

        public static int SocketServerStopListen(SplusTcpServer server)
        {
            return server.StopListen();
        }

        public static int SocketSend(SplusTcpServer server, CrestronString data)
        {
            return server.Send(data.ToString());
        }
    }
}
