// Stand-in for the Crestron processor runtime: the SIMPL+ signals, strings and event handlers.
using System;
using System.Collections.Generic;
using System.Threading;

namespace Crestron.Logos.SplusObjects
{
    public class SignalEventArgs
    {
        internal readonly int ArrayIndex;

        internal SignalEventArgs(int arrayIndex)
        {
            ArrayIndex = arrayIndex;
        }
    }

    public class SocketEventInfo
    {
    }

    public class InputChangeHandlerWrapper
    {
        readonly Func<object, object> handler;
        readonly bool ownThread;
        bool running;
        bool again;
        object pending;

        public InputChangeHandlerWrapper(Func<object, object> handler, bool ownThread)
        {
            this.handler = handler;
            this.ownThread = ownThread;
        }

        internal static void Raise(IEnumerable<InputChangeHandlerWrapper> handlers, object eventInfo)
        {
            foreach (InputChangeHandlerWrapper wrapper in handlers)
                wrapper.Invoke(eventInfo);
        }

        internal void Run(object eventInfo)
        {
            handler(eventInfo);
        }

        void Invoke(object eventInfo)
        {
            if (!ownThread)
            {
                handler(eventInfo);
                return;
            }
            lock (this)
            {
                pending = eventInfo;
                again = running;
                if (running)
                    return;
                running = true;
            }
            new Thread(Loop) { IsBackground = true }.Start();
        }

        void Loop()
        {
            while (true)
            {
                object eventInfo;
                lock (this)
                {
                    eventInfo = pending;
                    again = false;
                }
                handler(eventInfo);
                lock (this)
                {
                    if (!again)
                    {
                        running = false;
                        return;
                    }
                }
            }
        }
    }

    public class SocketHandlerWrapper : InputChangeHandlerWrapper
    {
        public SocketHandlerWrapper(Func<object, object> handler, bool ownThread) : base(handler, ownThread)
        {
        }
    }

    public class InOutArray<T>
    {
        readonly T[] items;

        public InOutArray(int count, SplusObject owner)
        {
            items = new T[count];
        }

        public T this[uint index]
        {
            get { return items[index - 1]; }
            set { items[index - 1] = value; }
        }
    }

    public class CrestronString
    {
        readonly int maxLength;
        readonly SplusObject owner;
        string value = "";

        public CrestronString(CrestronStringEncoding encoding, int maxLength, SplusObject owner)
        {
            this.maxLength = maxLength;
            this.owner = owner;
        }

        CrestronString(string value)
        {
            maxLength = int.MaxValue;
            this.value = value;
        }

        public static implicit operator CrestronString(string value)
        {
            return new CrestronString(value);
        }

        public void UpdateValue(string newValue)
        {
            value = newValue.Length > maxLength ? newValue.Substring(0, maxLength) : newValue;
        }

        public void UpdateValue(CrestronString newValue)
        {
            UpdateValue(newValue.ToString());
        }

        internal void Receive(string data, bool append)
        {
            lock (owner.Sync)
            {
                UpdateValue(append ? value + data : data);
                Monitor.PulseAll(owner.Sync);
            }
        }

        internal string Gather(string delimiter)
        {
            lock (owner.Sync)
            {
                while (Functions.Find(delimiter, this) == 0)
                    Monitor.Wait(owner.Sync);
                return Functions.Remove(delimiter, this);
            }
        }

        public override string ToString()
        {
            return value;
        }
    }

    public class StringInput : CrestronString
    {
        protected bool appends;
        public readonly List<InputChangeHandlerWrapper> OnSerialChange = new List<InputChangeHandlerWrapper>();

        public StringInput(uint index, int maxLength, SplusObject owner) : base(CrestronStringEncoding.eEncodingASCII, maxLength, owner)
        {
        }

        public void SetValue(string data)
        {
            Receive(data, appends);
            InputChangeHandlerWrapper.Raise(OnSerialChange, new SignalEventArgs(0));
        }
    }

    public class BufferInput : StringInput
    {
        public BufferInput(uint index, int maxLength, SplusObject owner) : base(index, maxLength, owner)
        {
            appends = true;
        }
    }

    public class DigitalInput
    {
        readonly int arrayIndex;
        public readonly List<InputChangeHandlerWrapper> OnDigitalChange = new List<InputChangeHandlerWrapper>();
        public readonly List<InputChangeHandlerWrapper> OnDigitalPush = new List<InputChangeHandlerWrapper>();

        public DigitalInput(uint index, SplusObject owner)
        {
        }

        public DigitalInput(uint index, uint arrayBase, SplusObject owner)
        {
            arrayIndex = (int)(index - arrayBase) + 1;
        }

        public ushort Value { get; private set; }

        public void SetValue(ushort value)
        {
            ushort old = Value;
            Value = (ushort)(value == 0 ? 0 : 1);
            if (old == 0 && Value == 1)
                InputChangeHandlerWrapper.Raise(OnDigitalPush, new SignalEventArgs(arrayIndex));
            if (old != Value)
                InputChangeHandlerWrapper.Raise(OnDigitalChange, new SignalEventArgs(arrayIndex));
        }
    }

    public class AnalogInput
    {
        readonly int arrayIndex;
        public readonly List<InputChangeHandlerWrapper> OnAnalogChange = new List<InputChangeHandlerWrapper>();

        public AnalogInput(uint index, uint arrayBase, SplusObject owner)
        {
            arrayIndex = (int)(index - arrayBase) + 1;
        }

        public ushort UshortValue { get; private set; }

        public void SetValue(ushort value)
        {
            UshortValue = value;
            InputChangeHandlerWrapper.Raise(OnAnalogChange, new SignalEventArgs(arrayIndex));
        }
    }

    public abstract class SignalOutput
    {
        readonly uint index;
        readonly SplusObject owner;
        readonly char kind;
        ushort value;

        protected SignalOutput(uint index, SplusObject owner, char kind)
        {
            this.index = index;
            this.owner = owner;
            this.kind = kind;
        }

        public ushort Value
        {
            get { return value; }
            set
            {
                ushort newValue = kind == 'd' && value != 0 ? (ushort)1 : value;
                if (newValue == this.value)
                    return;
                this.value = newValue;
                owner.Report(kind, index, newValue.ToString());
            }
        }
    }

    public class DigitalOutput : SignalOutput
    {
        public DigitalOutput(uint index, SplusObject owner) : base(index, owner, 'd')
        {
        }
    }

    public class AnalogOutput : SignalOutput
    {
        public AnalogOutput(uint index, SplusObject owner) : base(index, owner, 'a')
        {
        }
    }

    public class StringOutput
    {
        readonly uint index;
        readonly SplusObject owner;

        public StringOutput(uint index, SplusObject owner)
        {
            this.index = index;
            this.owner = owner;
        }

        public void UpdateValue(CrestronString value)
        {
            owner.Report('s', index, value.ToString());
        }
    }

    public class UShortParameter
    {
        public ushort Value;

        /// <summary>
        /// Index and owner are ignored in this stub, so Value stays 0 until assigned; on a
        /// processor it holds the value given to that parameter in the SIMPL program.
        /// </summary>
        public UShortParameter(uint index, SplusObject owner)
        {
        }
    }
}
