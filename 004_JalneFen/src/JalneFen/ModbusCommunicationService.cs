/*
 * Opens a Modbus master over TCP or serial RTU, chosen by the DefaultCommIP setting. It confirms
 * the link by reading holding registers 0 and 1, kept as the SID and BID, and then sends every
 * public read and write through one retry helper. ConnectAsync creates a cancellation source and
 * passes its token down the connect path. DisconnectCoreAsync cancels that source, disposes all
 * transport objects and resets state; it also runs when connecting fails or a request exhausts its
 * retries. Only the Connected value of _currentStatus lets requests through, and the OK and error
 * counters feed the status text raised through StatusUpdated.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using JalneFen.Properties;
using Modbus.Device;

namespace JalneFen
{
    /// <summary>
    /// Manages the Modbus connection over TCP/IP or serial, retries requests and keeps communication statistics.
    /// </summary>
    public class ModbusCommunicationService : IModbusCommunicator
    {
        /// <summary>
        /// Lifecycle state held in _currentStatus; ConnectAsync ignores calls made while Connected
        /// or Connecting, so two attempts cannot run side by side.
        /// </summary>
        private enum ConnectionStatus
        {
            Disconnected,
            Connected,
            Connecting,
            Failed
        }

        /// <summary>
        /// Carries true once the initial register read succeeds, and false from every
        /// DisconnectCoreAsync run, including the teardown after a failed attempt.
        /// </summary>
        public event EventHandler<bool> ConnectionStatusChanged;
        /// <summary>
        /// Carries the text built by OnStatusUpdated on state changes and after each request
        /// attempt.
        /// </summary>
        public event EventHandler<string> StatusUpdated;

        /// <summary>
        /// Created per connect attempt; its token reaches the TCP retry loop and the serial initial
        /// read, and DisconnectCoreAsync cancels and disposes it.
        /// </summary>
        private CancellationTokenSource _connectionCts;
        private SerialPort _serialPort;
        private TcpClient _client;
        private IModbusMaster _mbMaster;
        /// <summary>
        /// Unit address sent with every request: 0xFC when AutoAddress is set, otherwise the
        /// configured Address; it is reread from settings on each connect.
        /// </summary>
        private byte _slaveAddress;
        /// <summary>
        /// Attempts per request in ExecuteWithRetriesAsync before the link is torn down.
        /// </summary>
        private const uint NUM_RETRIES = 10;
        /// <summary>
        /// Values of holding registers 0 and 1 read while connecting (register 0 to _sid, register
        /// 1 to _bid); they are reset to 0 on disconnect.
        /// </summary>
        private ushort _bid, _sid;
        /// <summary>
        /// Counts of successful and failed request attempts; nothing in this class resets them, so
        /// they accumulate across reconnects.
        /// </summary>
        private uint _mbmOkCntr, _mbmErrorCntr;
        /// <summary>
        /// Connection description and status text read by GetStatusString; OnStatusUpdated builds
        /// its own description from settings instead.
        /// </summary>
        private string _comString1, _comString2, _comStatus;
        private ConnectionStatus _currentStatus = ConnectionStatus.Disconnected;
        public async Task ConnectAsync()
        {
            if (_currentStatus == ConnectionStatus.Connected || _currentStatus == ConnectionStatus.Connecting)
            {
                return;
            }

            // Each attempt gets its own source, and DisconnectCoreAsync reaches it through this
            // field to cancel it.
            _connectionCts = new CancellationTokenSource();

            try
            {
                await ConnectCoreAsync(_connectionCts.Token);
            }
            catch (Exception)
            {
                // Tear down any partly built state before rethrowing, so the service ends
                // Disconnected rather than stuck in Connecting.
                await DisconnectCoreAsync();
                throw;
            }
        }

        public async Task DisconnectAsync()
        {
            await DisconnectCoreAsync();
        }

        private async Task ConnectCoreAsync(CancellationToken token)
        {
            _currentStatus = ConnectionStatus.Connecting;
            OnStatusUpdated();

            _slaveAddress = Properties.Settings.Default.AutoAddress ? (byte)0xFC : Properties.Settings.Default.Address;
            bool isConnected = false;

            try
            {
                if (Properties.Settings.Default.DefaultCommIP)
                {
                    isConnected = await ConnectTcpAsync(token);
                }
                else
                {
                    isConnected = await ConnectSerialAsync(token);
                }
            }
            catch (OperationCanceledException) { /* Connection was cancelled by the user. */ }
            finally
            {
                // Runs for success, failure and cancellation alike; anything short of a confirmed
                // link goes through full teardown, which raises ConnectionStatusChanged with
                // false.
                if (isConnected)
                {
                    _currentStatus = ConnectionStatus.Connected;
                    ConnectionStatusChanged?.Invoke(this, true);
                    OnStatusUpdated(); // Final "Connected" status
                }
                else
                {
                    // If connection failed for any reason, ensure everything is cleaned up.
                    await DisconnectCoreAsync();
                }
            }
        }

        /// <summary>
        /// Tries up to five times; each try builds a new TcpClient, allows 1.5 s to connect, and
        /// must read two holding registers from address 0. Failed tries are followed by a 750 ms
        /// pause, except the last, so if every connect hangs the loop takes about 5 × 1.5 + 4 ×
        /// 0.75 = 10.5 s before returning false.
        /// </summary>
        private async Task<bool> ConnectTcpAsync(CancellationToken token)
        {
            _comString1 = "IP: " + Properties.Settings.Default.IPAdd;
            _comString2 = "Port: " + Properties.Settings.Default.IPPort;

            int retry = 0;
            const int totalTimeoutSeconds = 5;
            const int connectionAttemptTimeoutMs = 1500;

            while (retry < totalTimeoutSeconds)
            {
                token.ThrowIfCancellationRequested();

                // Drop the client from the previous try before replacing it.
                _client?.Dispose();
                _client = new TcpClient();
                _comStatus = $"Connecting... (Attempt {retry + 1})";

                try
                {
                    var connectTask = _client.ConnectAsync(Properties.Settings.Default.IPAdd, Properties.Settings.Default.IPPort);
                    // WhenAny never throws; it returns whichever task finishes first. A cancelled
                    // delay also differs from connectTask and is treated as a timeout, after which
                    // the cancelled retry pause or the token check at the top of the loop ends the
                    // loop.
                    if (await Task.WhenAny(connectTask, Task.Delay(connectionAttemptTimeoutMs, token)) != connectTask)
                    {
                        throw new TimeoutException("Connection attempt timed out.");
                    }
                    // Awaiting the finished task surfaces its connection error, if it had one.
                    await connectTask;

                    // Read/write timeouts for the socket.
                    _client.SendTimeout = 1500;
                    _client.ReceiveTimeout = 1500;

                    _mbMaster = ModbusIpMaster.CreateIp(_client);
                    // Bounds each later request on this link to 1.5 s for reading and for writing.
                    _mbMaster.Transport.ReadTimeout = 1500;
                    _mbMaster.Transport.WriteTimeout = 1500;

                    // We do not use Safe function when initially reading the registers.
                    // The first read is used to get the device ID and test the connection.
                    ushort[] tempRegs = await _mbMaster.ReadHoldingRegistersAsync(_slaveAddress, 0, 2);
                    // A missing or short reply counts as a failed try and goes through the retry
                    // path below.
                    if (tempRegs == null || tempRegs.Length < 2)
                    {
                        throw new InvalidDataException("Device did not respond to initial read request.");
                    }

                    _sid = tempRegs[0];
                    _bid = tempRegs[1];
                    _comStatus = "Connected via TCP/IP";
                    ConnectionStatusChanged?.Invoke(this, true);
                    return true;
                }
                catch (Exception ex) when (!(ex is OperationCanceledException))
                {
                    // Reached for any failure except cancellation; nulling both objects makes the
                    // next try start from a fresh connection.
                    _mbMaster?.Dispose();
                    _mbMaster = null;
                    _client?.Dispose();
                    _client = null;
                    // No pause after the final try.
                    if (retry < (totalTimeoutSeconds - 1))
                    {
                        _comStatus = "Connection failed, retrying...";
                        await Task.Delay(750, token);
                    }
                }
                retry++;
            }

            // Returning false rather than throwing lets ConnectCoreAsync run the teardown.
            _comStatus = "Failed to connect after multiple retries.";
            return false;
        }

        /// <summary>
        /// Makes a single attempt at 8 data bits, no parity and one stop bit, using the configured
        /// port and baud rate. The blocking initial read runs on the thread pool so the caller is
        /// not blocked. Any failure other than cancellation closes the master and port and returns
        /// false.
        /// </summary>
        private async Task<bool> ConnectSerialAsync(CancellationToken token)
        {
            _comString1 = "Port: " + Properties.Settings.Default.ComPort;
            _comString2 = "Baud Rate: " + Properties.Settings.Default.Baudrate;
            _comStatus = "Connecting via Serial...";

            try
            {
                token.ThrowIfCancellationRequested();

                _serialPort = new SerialPort
                {
                    PortName = Properties.Settings.Default.ComPort,
                    BaudRate = Properties.Settings.Default.Baudrate,
                    DataBits = 8,
                    Parity = Parity.None,
                    StopBits = StopBits.One
                };

                // Opening throws when the port cannot be opened; the general catch below turns
                // that into a false result.
                _serialPort.Open();
                _mbMaster = ModbusSerialMaster.CreateRtu(_serialPort);
                _mbMaster.Transport.ReadTimeout = 1500;
                _mbMaster.Transport.WriteTimeout = 1500;

                // Perform initial read to confirm connection.
                // We do not use Safe function when initially reading the registers.
                // The first read is used to get the device ID and test the connection.
                ushort[] tempRegs = await Task.Run(() => _mbMaster.ReadHoldingRegisters(_slaveAddress, 0, 2), token);
                // The token passed to Task.Run only prevents a read that has not started yet. Once
                // started, the read completes or times out after 1.5 s, and a null or short reply
                // fails the attempt.
                if (tempRegs == null || tempRegs.Length < 2)
                {
                    throw new InvalidOperationException("Device did not respond to initial read.");
                }

                _sid = tempRegs[0];
                _bid = tempRegs[1];
                _comStatus = "Connected via Serial";
                ConnectionStatusChanged?.Invoke(this, true);
                return true;
            }
            catch (TimeoutException)
            {
                // Timeouts get their own status text. Both catches leave _currentStatus alone, and
                // ConnectCoreAsync resets it through DisconnectCoreAsync.
                _comStatus = "Connection Timed Out.";
                CleanupConnection();
                return false;
            }
            catch (Exception ex) when (!(ex is OperationCanceledException))
            {
                _comStatus = "Serial Connection Failed.";
                CleanupConnection();
                return false;
            }
        }

        /// <summary>
        /// Cancels any running connect, disposes the master, TCP client and serial port, and resets
        /// status and IDs. A repeated call finds the fields already null and only repeats the state
        /// reset and the events.
        /// </summary>
        private async Task DisconnectCoreAsync()
        {
            if (_connectionCts != null)
            {
                // Cancelling before disposing lets an in-flight connect observe the token.
                _connectionCts.Cancel();
                _connectionCts.Dispose();
                _connectionCts = null;
            }

            _mbMaster?.Dispose();
            _client?.Dispose();
            _serialPort?.Dispose();
            _mbMaster = null;
            _client = null;
            _serialPort = null;

            _currentStatus = ConnectionStatus.Disconnected;
            _comStatus = "Disconnected";
            _bid = 0; _sid = 0;
            ConnectionStatusChanged?.Invoke(this, false);
            OnStatusUpdated();
            await Task.CompletedTask;
        }

        /// <summary>
        /// Used only by the serial path. The fields stay set until DisconnectCoreAsync, which
        /// follows a false result, nulls them.
        /// </summary>
        private void CleanupConnection()
        {
            _mbMaster?.Dispose();
            _serialPort?.Dispose();
            _comStatus = "Disconnected";
        }

        /// <summary>
        /// Without a connection it returns default (null for arrays, false for bool) and sends
        /// nothing. Otherwise it waits DelayBetweenPackets ms, then makes up to 10 tries with no
        /// pause between them, counting each success or failure. After 10 failures it disconnects
        /// and throws IOException, so callers see a result, a default value, or that exception.
        /// </summary>
        private async Task<T> ExecuteWithRetriesAsync<T>(Func<Task<T>> asyncOperation, CancellationToken token)
        {
            if (_currentStatus != ConnectionStatus.Connected)
            {
                return default;
            }
            // Pacing wait before each request, not between retries; it ignores the token.
            await Task.Delay(Properties.Settings.Default.DelayBetweenPackets);

            for (uint i = 0; i < NUM_RETRIES; i++)
            {
                // Checked before each try; cancellation also passes through the catch below
                // without being counted.
                token.ThrowIfCancellationRequested();
                try
                {
                    T result = await asyncOperation();
                    _mbmOkCntr++;
                    OnStatusUpdated();
                    return result;
                }
                catch (Exception ex) when (!(ex is OperationCanceledException))
                {
                    _mbmErrorCntr++;
                    OnStatusUpdated();
                }
            }

            // Tear the link down first, so later calls return default instead of retrying a dead
            // connection.
            await DisconnectCoreAsync();
            throw new IOException("Modbus device is not responding after multiple retries.");
        }

        // --- Implementation of IModbusCommunicator ---
        public async Task<ushort[]> SafeMBM_ReadHoldingRegistersAsync(ushort baseAddress, ushort numRegisters, CancellationToken token)
        {
            // The lambda reads _mbMaster and _slaveAddress each time a try runs, not when the
            // request is created.
            return await ExecuteWithRetriesAsync(async () => await _mbMaster.ReadHoldingRegistersAsync(_slaveAddress, baseAddress, numRegisters), token);
        }

        public async Task<ushort[]> SafeMBM_ReadInputRegistersAsync(ushort baseAddress, ushort numRegisters, CancellationToken token)
        {
            return await ExecuteWithRetriesAsync(async () => await _mbMaster.ReadInputRegistersAsync(_slaveAddress, baseAddress, numRegisters), token);
        }

        public async Task<bool[]> SafeMBM_ReadCoilsAsync(ushort coilAddress, ushort numCoils, CancellationToken token)
        {
            return await ExecuteWithRetriesAsync(async () => await _mbMaster.ReadCoilsAsync(_slaveAddress, coilAddress, numCoils), token);
        }

        public async Task<bool[]> SafeMBM_ReadDigitalInputsAsync(ushort inputAddress, ushort numInputs, CancellationToken token)
        {
            return await ExecuteWithRetriesAsync(async () => await _mbMaster.ReadInputsAsync(_slaveAddress, inputAddress, numInputs), token);
        }

        public async Task<bool> SafeMBM_WriteSingleCoilAsync(ushort coilAddress, bool status, CancellationToken token)
        {
            // A failed exchange is reported by the IOException from the retry helper; false means
            // nothing was sent because the link is not connected.
            return await ExecuteWithRetriesAsync(async () => { await _mbMaster.WriteSingleCoilAsync(_slaveAddress, coilAddress, status); return true; }, token);
        }

        public async Task<bool> SafeMBM_WriteSingleRegisterAsync(ushort regAddress, ushort value, CancellationToken token)
        {
            return await ExecuteWithRetriesAsync(async () => { await _mbMaster.WriteSingleRegisterAsync(_slaveAddress, regAddress, value); return true; }, token);
        }

        /// <summary>
        /// The whole array goes out in one request on each try, so a retry resends all of it.
        /// </summary>
        public async Task<bool> SafeMBM_WriteMultipleRegistersAsync(ushort regAddress, ushort[] data, CancellationToken token)
        {
            return await ExecuteWithRetriesAsync(async () => { await _mbMaster.WriteMultipleRegistersAsync(_slaveAddress, regAddress, data); return true; }, token);
        }

        /// <summary>
        /// True only in the Connected state; Connecting counts as not connected.
        /// </summary>
        public bool GetConnectionStatus() => _currentStatus == ConnectionStatus.Connected;
        public ushort GetBID() => _bid;
        public ushort GetSID() => _sid;
        public int GetRefreshInterval() => Properties.Settings.Default.Refresh;

        /// <summary>
        /// Uses the strings set by the connect paths, so before the first connect both connection
        /// parts are null and print as empty.
        /// </summary>
        public string GetStatusString()
        {
            string deviceId = Properties.Settings.Default.AutoAddress ? "Auto" : Properties.Settings.Default.Address.ToString();
            return $"DeviceID: {deviceId} | {_comString1} {_comString2} | {_comStatus} | OK: {_mbmOkCntr} | Error Count: {_mbmErrorCntr}";
        }

        /// <summary>
        /// Rebuilds the connection description from current settings on every call and shows the
        /// enum state name, such as Connecting, instead of the _comStatus text.
        /// </summary>
        private void OnStatusUpdated()
        {
            string cs1, cs2;
            if (Settings.Default.DefaultCommIP)
            {
                cs1 = "IP: " + Settings.Default.IPAdd;
                cs2 = "Port: " + Settings.Default.IPPort;
            }
            else
            {
                cs1 = "Port: " + Settings.Default.ComPort;
                cs2 = "Baud Rate: " + Settings.Default.Baudrate;
            }
            string deviceId = Settings.Default.AutoAddress ? "Auto" : Settings.Default.Address.ToString();
            string compositeStatus = $"DeviceID: {deviceId} | {cs1} {cs2} | {_currentStatus} | OK: {_mbmOkCntr} | Errors: {_mbmErrorCntr}";
            StatusUpdated?.Invoke(this, compositeStatus);
        }

    }
}
