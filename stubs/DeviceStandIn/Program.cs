// Plain stand-in for the RPM board, which doesn't exist here: a Modbus TCP server on 127.0.0.1
// that answers from one in-memory bank, so the program has a device to talk to.
using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace DeviceStandIn
{
    /// <summary>
    /// Serves function codes 1, 2, 3, 4, 5, 6 and 16 from its bank; what is written is kept. An
    /// unknown function gets exception 1, an address outside the bank exception 2 and a bad
    /// quantity exception 3.
    /// </summary>
    public class ModbusTcpStandIn
    {
        public const int BankSize = 1024;

        public bool[] Coils { get; } = new bool[BankSize];
        public bool[] DiscreteInputs { get; } = new bool[BankSize];
        public ushort[] InputRegisters { get; } = new ushort[BankSize];
        public ushort[] HoldingRegisters { get; } = new ushort[BankSize];

        private readonly object _bankLock = new object();
        private readonly TcpListener _listener;
        private readonly TextWriter _log;

        public ModbusTcpStandIn(int port, TextWriter log)
        {
            _listener = new TcpListener(IPAddress.Loopback, port);
            _log = log;
            // These three holding registers are fixed presets, changed only by Main's arguments or
            // by a client's write; nothing else in the bank is set, so every other register, coil
            // and discrete input reads 0 until a client writes it.
            HoldingRegisters[0] = 0x0610; // SID
            HoldingRegisters[1] = 0x0401; // BID
            HoldingRegisters[4] = 1; // MBS_Address, the address the board answers at
        }

        public int Port => ((IPEndPoint)_listener.LocalEndpoint).Port;

        public void Start()
        {
            _listener.Start();
            new Thread(AcceptLoop) { IsBackground = true }.Start();
        }

        public void Stop() => _listener.Stop();

        private void AcceptLoop()
        {
            try
            {
                while (true)
                {
                    TcpClient client = _listener.AcceptTcpClient();
                    new Thread(() => Serve(client)) { IsBackground = true }.Start();
                }
            }
            catch (SocketException) { } // the listener was stopped
            catch (ObjectDisposedException) { }
            catch (InvalidOperationException) { } // stopped before the loop reached AcceptTcpClient
        }

        private void Serve(TcpClient client)
        {
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                try
                {
                    while (true)
                    {
                        byte[] header = ReadExactly(stream, 7);
                        if (header == null) return;
                        byte[] pdu = ReadExactly(stream, ((header[4] << 8) | header[5]) - 1);
                        if (pdu == null || pdu.Length == 0) return;
                        byte[] reply = Answer(pdu);
                        byte[] frame = new byte[7 + reply.Length];
                        Array.Copy(header, frame, 4);
                        frame[4] = (byte)((reply.Length + 1) >> 8);
                        frame[5] = (byte)(reply.Length + 1);
                        frame[6] = header[6];
                        reply.CopyTo(frame, 7);
                        stream.Write(frame, 0, frame.Length);
                    }
                }
                catch (IOException) { } // the client went away
            }
        }

        private static byte[] ReadExactly(Stream stream, int count)
        {
            byte[] buffer = new byte[Math.Max(count, 0)];
            for (int read = 0; read < buffer.Length;)
            {
                int n = stream.Read(buffer, read, buffer.Length - read);
                if (n == 0) return null;
                read += n;
            }
            return buffer;
        }

        /// <summary>
        /// Returns the reply PDU for a request PDU.
        /// </summary>
        private byte[] Answer(byte[] pdu)
        {
            byte function = pdu[0];
            int address = pdu.Length >= 3 ? (pdu[1] << 8) | pdu[2] : 0;
            int value = pdu.Length >= 5 ? (pdu[3] << 8) | pdu[4] : 0;
            _log?.WriteLine($"function {function}, address {address}, value/count {value}");

            lock (_bankLock)
            {
                switch (function)
                {
                    case 1:
                    case 2:
                    {
                        if (value < 1 || value > 2000) return Exception(function, 3);
                        if (address + value > BankSize) return Exception(function, 2);
                        bool[] bits = function == 1 ? Coils : DiscreteInputs;
                        byte[] reply = new byte[2 + (value + 7) / 8];
                        reply[0] = function;
                        reply[1] = (byte)((value + 7) / 8);
                        for (int i = 0; i < value; i++)
                        {
                            if (bits[address + i]) reply[2 + i / 8] |= (byte)(1 << (i % 8));
                        }
                        return reply;
                    }
                    case 3:
                    case 4:
                    {
                        if (value < 1 || value > 125) return Exception(function, 3);
                        if (address + value > BankSize) return Exception(function, 2);
                        ushort[] registers = function == 3 ? HoldingRegisters : InputRegisters;
                        byte[] reply = new byte[2 + value * 2];
                        reply[0] = function;
                        reply[1] = (byte)(value * 2);
                        for (int i = 0; i < value; i++)
                        {
                            reply[2 + i * 2] = (byte)(registers[address + i] >> 8);
                            reply[3 + i * 2] = (byte)registers[address + i];
                        }
                        return reply;
                    }
                    case 5:
                        if (value != 0 && value != 0xFF00) return Exception(function, 3);
                        if (address >= BankSize) return Exception(function, 2);
                        Coils[address] = value == 0xFF00;
                        return Echo(pdu, 5);
                    case 6:
                        if (address >= BankSize) return Exception(function, 2);
                        HoldingRegisters[address] = (ushort)value;
                        return Echo(pdu, 5);
                    case 16:
                    {
                        if (value < 1 || value > 123 || pdu.Length < 6 + value * 2 || pdu[5] != value * 2) return Exception(function, 3);
                        if (address + value > BankSize) return Exception(function, 2);
                        for (int i = 0; i < value; i++)
                        {
                            HoldingRegisters[address + i] = (ushort)((pdu[6 + i * 2] << 8) | pdu[7 + i * 2]);
                        }
                        return Echo(pdu, 5);
                    }
                    default:
                        return Exception(function, 1);
                }
            }
        }

        private static byte[] Echo(byte[] pdu, int length)
        {
            byte[] reply = new byte[length];
            Array.Copy(pdu, reply, length);
            return reply;
        }

        private static byte[] Exception(byte function, byte code) => new byte[] { (byte)(function | 0x80), code };
    }

    public static class Program
    {
        /// <summary>
        /// Arguments: the port (502 by default), sid=N and bid=N for holding registers 0 and 1,
        /// and REGISTER=VALUE to preset any other holding register. Numbers may be hex (0x...).
        /// </summary>
        public static void Main(string[] args)
        {
            int port = 502;
            var presets = new System.Collections.Generic.List<(int Register, ushort Value)>();
            foreach (string arg in args)
            {
                string[] parts = arg.Split('=');
                if (parts.Length == 1)
                {
                    port = int.Parse(arg);
                    continue;
                }
                string name = parts[0].ToLowerInvariant();
                int register = name == "sid" ? 0 : name == "bid" ? 1 : int.Parse(name);
                presets.Add((register, (ushort)ParseNumber(parts[1])));
            }

            var standIn = new ModbusTcpStandIn(port, Console.Out);
            foreach (var (register, value) in presets)
            {
                standIn.HoldingRegisters[register] = value;
            }
            standIn.Start();
            Console.WriteLine($"Device stand-in on 127.0.0.1:{standIn.Port}, SID 0x{standIn.HoldingRegisters[0]:X4}, BID 0x{standIn.HoldingRegisters[1]:X4}. Ctrl+C ends it.");
            Thread.Sleep(Timeout.Infinite);
        }

        private static int ParseNumber(string text) =>
            text.StartsWith("0x", StringComparison.OrdinalIgnoreCase)
                ? int.Parse(text.Substring(2), NumberStyles.HexNumber)
                : int.Parse(text);
    }
}
