// Stand-in for the Crestron processor runtime: the SIMPL# console, strings and thread objects.
using System;
using System.Threading;

namespace Crestron.SimplSharp
{
    public static class CrestronConsole
    {
        public static void PrintLine(string message)
        {
            Console.WriteLine(message);
        }

        public static void PrintLine(string format, params object[] args)
        {
            Console.WriteLine(format, args);
        }
    }

    public class SimplSharpString
    {
        readonly string value;

        public SimplSharpString(string value)
        {
            this.value = value;
        }

        public static implicit operator SimplSharpString(string value)
        {
            return new SimplSharpString(value);
        }

        public override string ToString()
        {
            return value;
        }
    }

    /// <summary>
    /// Unlike the SIMPL# class, which offers Enter, Leave and TryEnter, this stub has no members
    /// and gives no locking.
    /// </summary>
    public class CCriticalSection
    {
    }

    public class CEvent
    {
        readonly AutoResetEvent handle = new AutoResetEvent(false);

        public void Close()
        {
            handle.Close();
        }

        public bool Reset()
        {
            return handle.Reset();
        }

        public bool Set()
        {
            return handle.Set();
        }

        public bool Wait(int timeOutInMs)
        {
            return handle.WaitOne(timeOutInMs);
        }
    }

    public class CMutex
    {
        readonly Mutex mutex = new Mutex();

        public void Close()
        {
            mutex.Close();
        }

        public void ReleaseMutex()
        {
            mutex.ReleaseMutex();
        }

        public bool WaitForMutex()
        {
            return mutex.WaitOne();
        }
    }
}

namespace Crestron.SimplSharpPro.CrestronThread
{
}

namespace Crestron.SimplSharpPro.Diagnostics
{
}

namespace Crestron.Logos.SplusLibrary
{
}
