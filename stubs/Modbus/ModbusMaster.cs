// Stand-in for the Modbus master package (namespace Modbus.Device), which no registry here
// serves: only the members the program calls, speaking real Modbus TCP and RTU.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace Modbus.Device
{
    public interface IModbusMaster : IDisposable
    {
        ModbusTransport Transport { get; }
        ushort[] ReadHoldingRegisters(byte slaveAddress, ushort startAddress, ushort numberOfPoints);
        Task<ushort[]> ReadHoldingRegistersAsync(byte slaveAddress, ushort startAddress, ushort numberOfPoints);
        Task<ushort[]> ReadInputRegistersAsync(byte slaveAddress, ushort startAddress, ushort numberOfPoints);
        Task<bool[]> ReadCoilsAsync(byte slaveAddress, ushort startAddress, ushort numberOfPoints);
        Task<bool[]> ReadInputsAsync(byte slaveAddress, ushort startAddress, ushort numberOfPoints);
        Task WriteSingleCoilAsync(byte slaveAddress, ushort coilAddress, bool value);
        Task WriteSingleRegisterAsync(byte slaveAddress, ushort registerAddress, ushort value);
        Task WriteMultipleRegistersAsync(byte slaveAddress, ushort startAddress, ushort[] data);
    }

    /// <summary>
    /// Timeouts in milliseconds for one request and its reply.
    /// </summary>
    public class ModbusTransport
    {
        /// <summary>
        /// This stub's ModbusTransport has no Retries or WaitToRetryMilliseconds, so one timeout or
        /// bad reply fails the call at once, unlike the library, whose transport retries a failed
        /// request, three times by default.
        /// </summary>
        public int ReadTimeout { get; set; } = 1000;
        public int WriteTimeout { get; set; } = 1000;
    }

    /// <summary>
    /// Builds each request's PDU and decodes the reply; the subclasses frame it for TCP or RTU.
    /// Requests are sent one at a time.
    /// </summary>
    public abstract class ModbusMaster : IModbusMaster
    {
        private readonly object _lock = new object();

        public ModbusTransport Transport { get; } = new ModbusTransport();

        /// <summary>
        /// Sends one PDU to the slave and returns the reply's PDU.
        /// </summary>
        protected abstract byte[] Exchange(byte slaveAddress, byte[] pdu);

        public abstract void Dispose();

        private byte[] Request(byte slaveAddress, byte[] pdu)
        {
            byte[] reply;
            lock (_lock)
            {
                reply = Exchange(slaveAddress, pdu);
            }
            // An exception reply surfaces here as IOException in this stub, unlike the library,
            // which throws its SlaveException with the slave's exception code, so a catch written
            // for SlaveException never sees these.
            if (reply[0] == (pdu[0] | 0x80))
            {
                throw new IOException($"Modbus exception reply to function {pdu[0]}: code {reply[1]}.");
            }
            if (reply[0] != pdu[0])
            {
                throw new IOException($"Reply to function {pdu[0]} came back as function {reply[0]}.");
            }
            return reply;
        }

        private static byte[] Pdu(byte function, ushort address, ushort value, byte[] extra = null)
        {
            byte[] pdu = new byte[5 + (extra?.Length ?? 0)];
            pdu[0] = function;
            pdu[1] = (byte)(address >> 8);
            pdu[2] = (byte)address;
            pdu[3] = (byte)(value >> 8);
            pdu[4] = (byte)value;
            extra?.CopyTo(pdu, 5);
            return pdu;
        }

        /// <summary>
        /// The count is not range-checked in this stub, unlike the library, which throws
        /// ArgumentException before sending when it is below 1 or above 125 for registers or 2000
        /// for bits; here the request goes out and the slave's exception reply comes back as
        /// IOException.
        /// </summary>
        private ushort[] ReadRegisters(byte function, byte slaveAddress, ushort startAddress, ushort count)
        {
            byte[] reply = Request(slaveAddress, Pdu(function, startAddress, count));
            if (reply.Length < 2 + count * 2 || reply[1] != count * 2)
            {
                throw new IOException("Register reply has the wrong length.");
            }
            ushort[] registers = new ushort[count];
            for (int i = 0; i < count; i++)
            {
                registers[i] = (ushort)((reply[2 + i * 2] << 8) | reply[3 + i * 2]);
            }
            return registers;
        }

        private bool[] ReadBits(byte function, byte slaveAddress, ushort startAddress, ushort count)
        {
            byte[] reply = Request(slaveAddress, Pdu(function, startAddress, count));
            if (reply.Length < 2 + (count + 7) / 8 || reply[1] != (count + 7) / 8)
            {
                throw new IOException("Bit reply has the wrong length.");
            }
            bool[] bits = new bool[count];
            for (int i = 0; i < count; i++)
            {
                bits[i] = (reply[2 + i / 8] & (1 << (i % 8))) != 0;
            }
            return bits;
        }

        public ushort[] ReadHoldingRegisters(byte slaveAddress, ushort startAddress, ushort numberOfPoints)
            => ReadRegisters(3, slaveAddress, startAddress, numberOfPoints);

        public Task<ushort[]> ReadHoldingRegistersAsync(byte slaveAddress, ushort startAddress, ushort numberOfPoints)
            => Task.Run(() => ReadRegisters(3, slaveAddress, startAddress, numberOfPoints));

        public Task<ushort[]> ReadInputRegistersAsync(byte slaveAddress, ushort startAddress, ushort numberOfPoints)
            => Task.Run(() => ReadRegisters(4, slaveAddress, startAddress, numberOfPoints));

        public Task<bool[]> ReadCoilsAsync(byte slaveAddress, ushort startAddress, ushort numberOfPoints)
            => Task.Run(() => ReadBits(1, slaveAddress, startAddress, numberOfPoints));

        public Task<bool[]> ReadInputsAsync(byte slaveAddress, ushort startAddress, ushort numberOfPoints)
            => Task.Run(() => ReadBits(2, slaveAddress, startAddress, numberOfPoints));

        public Task WriteSingleCoilAsync(byte slaveAddress, ushort coilAddress, bool value)
            => Task.Run(() => Request(slaveAddress, Pdu(5, coilAddress, value ? (ushort)0xFF00 : (ushort)0)));

        public Task WriteSingleRegisterAsync(byte slaveAddress, ushort registerAddress, ushort value)
            => Task.Run(() => Request(slaveAddress, Pdu(6, registerAddress, value)));

        /// <summary>
        /// data is not checked in this stub: null throws NullReferenceException here before the
        /// task starts, and an empty or over-long array is sent as is, unlike the library, which
        /// throws ArgumentNullException or ArgumentException for fewer than 1 or more than 123
        /// registers.
        /// </summary>
        public Task WriteMultipleRegistersAsync(byte slaveAddress, ushort startAddress, ushort[] data)
        {
            byte[] extra = new byte[1 + data.Length * 2];
            extra[0] = (byte)(data.Length * 2);
            for (int i = 0; i < data.Length; i++)
            {
                extra[1 + i * 2] = (byte)(data[i] >> 8);
                extra[2 + i * 2] = (byte)data[i];
            }
            return Task.Run(() => Request(slaveAddress, Pdu(16, startAddress, (ushort)data.Length, extra)));
        }

        /// <summary>
        /// Reads exactly count bytes, or throws when the stream ends or times out first.
        /// </summary>
        protected static byte[] ReadExactly(Stream stream, int count)
        {
            byte[] buffer = new byte[count];
            for (int read = 0; read < count;)
            {
                int n = stream.Read(buffer, read, count - read);
                if (n == 0)
                {
                    throw new IOException("The connection closed before the reply was complete.");
                }
                read += n;
            }
            return buffer;
        }
    }

    /// <summary>
    /// Modbus TCP: each PDU goes behind a seven-byte MBAP header (transaction, protocol 0, length,
    /// unit id).
    /// </summary>
    public class ModbusIpMaster : ModbusMaster
    {
        private readonly TcpClient _client;
        private ushort _transactionId;

        private ModbusIpMaster(TcpClient client)
        {
            _client = client;
        }

        public static ModbusIpMaster CreateIp(TcpClient tcpClient) => new ModbusIpMaster(tcpClient);

        protected override byte[] Exchange(byte slaveAddress, byte[] pdu)
        {
            NetworkStream stream = _client.GetStream();
            stream.ReadTimeout = Transport.ReadTimeout;
            stream.WriteTimeout = Transport.WriteTimeout;
            ushort id = ++_transactionId;
            byte[] frame = new byte[7 + pdu.Length];
            frame[0] = (byte)(id >> 8);
            frame[1] = (byte)id;
            frame[4] = (byte)((pdu.Length + 1) >> 8);
            frame[5] = (byte)(pdu.Length + 1);
            frame[6] = slaveAddress;
            pdu.CopyTo(frame, 7);
            stream.Write(frame, 0, frame.Length);

            while (true)
            {
                byte[] header = ReadExactly(stream, 7);
                int length = (header[4] << 8) | header[5];
                if (length < 2)
                {
                    throw new IOException("MBAP header gives an empty reply.");
                }
                byte[] reply = ReadExactly(stream, length - 1);
                // A late reply to an earlier, timed-out request is skipped.
                if (((header[0] << 8) | header[1]) == id)
                {
                    return reply;
                }
            }
        }

        public override void Dispose() => _client.Dispose();
    }

    /// <summary>
    /// Modbus RTU: slave address, PDU and CRC-16 (polynomial 0xA001, low byte first) over the serial
    /// port.
    /// </summary>
    public class ModbusSerialMaster : ModbusMaster
    {
        private readonly SerialPort _port;

        private ModbusSerialMaster(SerialPort port)
        {
            _port = port;
        }

        public static ModbusSerialMaster CreateRtu(SerialPort serialPort) => new ModbusSerialMaster(serialPort);

        private static ushort Crc16(byte[] data, int count)
        {
            ushort crc = 0xFFFF;
            for (int i = 0; i < count; i++)
            {
                crc ^= data[i];
                for (int bit = 0; bit < 8; bit++)
                {
                    crc = (crc & 1) != 0 ? (ushort)((crc >> 1) ^ 0xA001) : (ushort)(crc >> 1);
                }
            }
            return crc;
        }

        protected override byte[] Exchange(byte slaveAddress, byte[] pdu)
        {
            _port.ReadTimeout = Transport.ReadTimeout;
            _port.WriteTimeout = Transport.WriteTimeout;
            byte[] frame = new byte[pdu.Length + 3];
            frame[0] = slaveAddress;
            pdu.CopyTo(frame, 1);
            ushort crc = Crc16(frame, frame.Length - 2);
            frame[frame.Length - 2] = (byte)crc;
            frame[frame.Length - 1] = (byte)(crc >> 8);
            _port.DiscardInBuffer();
            _port.Write(frame, 0, frame.Length);

            // Address and function come first; they tell how long the rest of the reply is.
            var reply = new List<byte>(ReadExactly(_port.BaseStream, 2));
            int more = (reply[1] & 0x80) != 0 ? 1 : reply[1] <= 4 ? -1 : 4;
            if (more < 0)
            {
                more = ReadExactly(_port.BaseStream, 1)[0];
                reply.Add((byte)more);
            }
            reply.AddRange(ReadExactly(_port.BaseStream, more + 2));
            ushort expected = Crc16(reply.ToArray(), reply.Count - 2);
            if (reply[reply.Count - 2] != (byte)expected || reply[reply.Count - 1] != (byte)(expected >> 8))
            {
                throw new IOException("RTU reply failed its CRC check.");
            }
            if (reply[0] != slaveAddress)
            {
                throw new IOException($"Reply came from slave {reply[0]}, not {slaveAddress}.");
            }
            return reply.GetRange(1, reply.Count - 3).ToArray();
        }

        public override void Dispose() => _port.Dispose();
    }
}
