/*
 * Hosts three S+ modules in a console process and lets each typed line drive one of their inputs.
 * Start initializes each module, stores it by instance name and prints its output changes, then
 * sets the port parameter of two modules and wires the first module to a TCP socket. That socket
 * feeds received data into the first module's string input 1 and pulses its digital input 0 on
 * each connect, while the module's string output 0 is sent back through the socket. Main reads
 * lines until end of input and prints the message Set returns for any line it cannot apply.
 */
using System;
using System.Collections.Generic;
using Crestron.Logos.SplusObjects;
using Server;
using UserModule_LANVETO_SERVER;
using UserModule_LANVETO_TE_SERVER;
using UserModule_VALSAZO;

namespace LanveTo
{
    public class Program
    {
        const uint PortParameter = 10;
        public readonly Dictionary<string, SplusObject> Modules = new Dictionary<string, SplusObject>();
        public readonly TCPSocket Server = new TCPSocket();
        public int Opened;

        public static void Main(string[] args)
        {
            // The arguments in order are the socket's port, its client count, and the port
            // parameters for the TE and Watch modules; missing ones fall back to 50001, 4, 50002
            // and 50003.
            Program program = Start(Setting(args, 0, 50001), Setting(args, 1, 4), Setting(args, 2, 50002), Setting(args, 3, 50003), Console.WriteLine);
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                string error = program.Set(line);
                if (error != null)
                    Console.WriteLine(error);
            }
        }

        static int Setting(string[] args, int position, int standard)
        {
            // A present but non-numeric argument makes int.Parse throw, which ends the program
            // before any module is created.
            return args.Length > position ? int.Parse(args[position]) : standard;
        }

        public static Program Start(int ipadPort, int ipadClients, int widgetPort, int watchPort, Action<string> print)
        {
            Program program = new Program();
            UserModuleClass_LANVETO_SERVER ipad = new UserModuleClass_LANVETO_SERVER("LanveTo", "1", CrestronStringEncoding.eEncodingASCII);
            program.Add(ipad, print);
            program.Add(new UserModuleClass_LANVETO_TE_SERVER("TE", "2", CrestronStringEncoding.eEncodingASCII), print);
            program.Add(new UserModuleClass_VALSAZO("Watch", "3", CrestronStringEncoding.eEncodingASCII), print);
            // Ports are cast to ushort, so in the default unchecked context a value above 65535
            // wraps, for example 65537 becomes 1.
            program.Modules["TE"].m_ParameterList[PortParameter].Value = (ushort)widgetPort;
            program.Modules["Watch"].m_ParameterList[PortParameter].Value = (ushort)watchPort;

            ipad.OnOutputChange += (kind, index, value) =>
            {
                if (kind == 's' && index == 0)
                    program.Server.Send(value, 0);
            };
            program.Server.OnConnect = clientIndex =>
            {
                // Setting 1 then 0 gives input 0 a rising and then a falling edge for each client
                // that connects.
                ipad.m_DigitalInputList[0].SetValue(1);
                ipad.m_DigitalInputList[0].SetValue(0);
            };
            program.Server.OnRx = (clientIndex, data) => ipad.m_StringInputList[1].SetValue(data.ToString());

            // Each module's FunctionMain runs only after all the handlers above are attached and
            // before the socket is opened.
            foreach (SplusObject module in program.Modules.Values)
                module.FunctionMain(null);
            program.Opened = program.Server.Open(ipadPort, ipadClients);
            return program;
        }

        void Add(SplusObject module, Action<string> print)
        {
            module.LogosSplusInitialize();
            module.LogosSimplSharpInitialize();
            // Every output change is printed as, for example, "Watch s 0 = text", whatever the
            // output kind.
            module.OnOutputChange += (kind, index, value) => print(module.InstanceName + " " + kind + " " + index + " = " + value);
            Modules.Add(module.InstanceName, module);
        }

        public string Set(string line)
        {
            // Splitting into at most four parts keeps spaces inside the value, so "TE s 1 hello
            // world" sets string input 1 to "hello world".
            string[] words = line.Split(' ', 4);
            SplusObject module;
            uint index;
            ushort number;
            if (words.Length == 4 && Modules.TryGetValue(words[0], out module) && uint.TryParse(words[2], out index))
            {
                if (words[1] == "s" && module.m_StringInputList.ContainsKey(index))
                {
                    module.m_StringInputList[index].SetValue(words[3]);
                    return null;
                }
                // Digital and analog values must parse as ushort (0 to 65535); a failed parse, an
                // unknown index or any kind letter other than d, a or s falls through to the error
                // message.
                if (words[1] == "d" && module.m_DigitalInputList.ContainsKey(index) && ushort.TryParse(words[3], out number))
                {
                    module.m_DigitalInputList[index].SetValue(number);
                    return null;
                }
                if (words[1] == "a" && module.m_AnalogInputList.ContainsKey(index) && ushort.TryParse(words[3], out number))
                {
                    module.m_AnalogInputList[index].SetValue(number);
                    return null;
                }
            }
            return "cannot read: " + line + " (expected: <instance> <d|a|s> <index> <value>)";
        }
    }
}
