// Stand-in for the Crestron processor runtime: the SIMPL+ module base, its waits and its execution.
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Crestron.SimplSharp;

namespace Crestron.Logos.SplusObjects
{
    public enum CrestronStringEncoding
    {
        eEncodingASCII
    }

    public delegate void WaitFunction(object stateInfo);
    public delegate void OutputChangeHandler(char kind, uint index, string value);

    public class SplusExecutionContext
    {
        public int SourceCodeLine;
    }

    public abstract class SplusObject
    {
        internal readonly object Sync = new object();
        readonly Dictionary<string, Wait> waits = new Dictionary<string, Wait>();
        public readonly string InstanceName;
        public readonly Dictionary<uint, DigitalInput> m_DigitalInputList = new Dictionary<uint, DigitalInput>();
        public readonly Dictionary<uint, DigitalOutput> m_DigitalOutputList = new Dictionary<uint, DigitalOutput>();
        public readonly Dictionary<uint, AnalogInput> m_AnalogInputList = new Dictionary<uint, AnalogInput>();
        public readonly Dictionary<uint, AnalogOutput> m_AnalogOutputList = new Dictionary<uint, AnalogOutput>();
        public readonly Dictionary<uint, StringInput> m_StringInputList = new Dictionary<uint, StringInput>();
        public readonly Dictionary<uint, StringOutput> m_StringOutputList = new Dictionary<uint, StringOutput>();
        public readonly Dictionary<uint, UShortParameter> m_ParameterList = new Dictionary<uint, UShortParameter>();
        public SplusStructureBase NVRAM;

        public event OutputChangeHandler OnOutputChange;

        protected SplusObject(string instanceName, string referenceId, CrestronStringEncoding encoding)
        {
            InstanceName = instanceName;
        }

        public abstract object FunctionMain(object obj);
        public abstract void LogosSplusInitialize();
        public abstract void LogosSimplSharpInitialize();

        internal void Report(char kind, uint index, string value)
        {
            if (OnOutputChange != null)
                OnOutputChange(kind, index, value);
        }

        protected SplusExecutionContext SplusFunctionMainStartCode()
        {
            return SplusThreadStartCode(null);
        }

        protected SplusExecutionContext SplusThreadStartCode(object eventInfo)
        {
            Monitor.Enter(Sync);
            return new SplusExecutionContext();
        }

        protected void ObjectFinallyHandler()
        {
            Monitor.Exit(Sync);
        }

        protected void ObjectFinallyHandler(object eventInfo)
        {
            ObjectFinallyHandler();
        }

        protected void ObjectCatchHandler(Exception e)
        {
            CrestronConsole.PrintLine(InstanceName + " " + e.GetType().Name + ": " + e.Message);
        }

        /// <summary>
        /// Returns at once in this stub, unlike the Crestron runtime, where it blocks until the
        /// program's initialization has completed.
        /// </summary>
        protected void WaitForInitializationComplete()
        {
        }

        protected void CreateWait(string name, int time, WaitFunction callback)
        {
            lock (Sync)
            {
                if (waits.ContainsKey(name))
                    return;
                Wait wait = new Wait(name, this);
                waits.Add(name, wait);
                Task.Delay(time * 10).ContinueWith(t => Elapse(wait, callback));
            }
        }

        void Elapse(Wait wait, WaitFunction callback)
        {
            lock (Sync)
            {
                if (waits.ContainsValue(wait))
                    callback(wait);
            }
        }

        internal void RemoveWait(Wait wait)
        {
            lock (Sync)
            {
                if (waits.ContainsValue(wait))
                    waits.Remove(wait.Name);
            }
        }

        protected void CancelWait(string name)
        {
            lock (Sync)
                waits.Remove(name);
        }

        protected void MakeString(CrestronString destination, string format, params object[] args)
        {
            destination.UpdateValue(string.Format(format, args));
        }

        protected void Trace(string format, params object[] args)
        {
            CrestronConsole.PrintLine(string.Format(format, args).TrimEnd('\r', '\n'));
        }
    }

    public class Wait
    {
        internal readonly string Name;
        readonly SplusObject owner;

        internal Wait(string name, SplusObject owner)
        {
            Name = name;
            this.owner = owner;
        }

        public void RemoveFromList()
        {
            owner.RemoveWait(this);
        }
    }

    public class SplusStructureBase
    {
        public SplusStructureBase(SplusObject owner)
        {
        }

        public void PopulateCustomAttributeList(bool populate)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Field)]
    public class SplusStructAttribute : Attribute
    {
        public SplusStructAttribute(int position, bool isStructure, bool isNonVolatile)
        {
        }
    }

    public class SocketInfo
    {
        public SocketInfo(int count, SplusObject owner)
        {
        }

        public string ResolveHostName(string hostName)
        {
            return Dns.GetHostAddresses(hostName)[0].ToString();
        }
    }

    public static class InitialParametersClass
    {
        public static Func<string, string> ResolveHostName;
    }
}
