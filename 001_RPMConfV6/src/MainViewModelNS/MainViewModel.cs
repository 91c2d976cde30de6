/*
 * Holds the current device configuration and moves it between files, the user interface and a
 * Modbus device through the injected communicator. Connection-status events and a self-restarting
 * timer decide whether live polling runs: the timer ticks only while the view model is online and
 * LiveUpdate is on, and each tick reads two fixed register ranges while a cancellation source
 * created on connect is still live. Reads and writes sort parameters by holding-register address
 * and join contiguous ones into requests that stop growing once 100 registers would be exceeded,
 * converting values to and from registers by data type. Coil and register commands report their
 * outcome in message boxes, and EEPROM backup and restore map byte offsets onto registers for the
 * hex file service.
 */
using JalmeZa.Core;
using RPMConfV6.DeviceCommandsNS;
using RPMConfV6.HexFileServiceNS;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using Timer = System.Timers.Timer;
using System.Windows.Forms;

namespace RPMConfV6.MainViewModelNS
{
    public class MainViewModel : INotifyPropertyChanged, IDisposable
    {
 
        private readonly IConfigPersistenceService _persistenceService;
        private readonly IHexFileService _hexFileService;
        private readonly IModbusCommunicator _communicator;
        private readonly IKUIService _uiService;
        /// <summary>
        /// Captured from the constructing thread; every property notification and connection-status
        /// update is posted here, so constructing on the UI thread keeps PropertyChanged handlers
        /// on that thread.
        /// </summary>
        private readonly SynchronizationContext _uiContext;

        // _configModel is not readonly because LoadConfigurationAsync assigns it a new object
        private ConfigurationModel _configModel;
        /// <summary>
        /// Auto-resetting timer whose Elapsed handler stops it for the length of each read and
        /// restarts it afterwards, so reads run one after another rather than overlapping.
        /// </summary>
        private readonly Timer _statusPollingTimer;
        /// <summary>
        /// Set while a tick is reading; a tick arriving before the previous one finishes returns at
        /// once.
        /// </summary>
        private bool _isPolling = false;
        /// <summary>
        /// Created on connect, or in the constructor when already online; polling proceeds only
        /// while it exists and is not cancelled, and DisconnectAsync and Dispose cancel it.
        /// </summary>
        private CancellationTokenSource _pollingCts;
        /// <summary>
        /// Gives callers the polling token, or CancellationToken.None before any source exists, so
        /// a token can always be passed on.
        /// </summary>
        public CancellationToken PollingToken => _pollingCts?.Token ?? CancellationToken.None;


        private bool _isOnline;
        private bool _liveUpdate;
        /// <summary>
        /// Starts at 0 and is raised to 500 in the constructor; SetRefreshrate keeps it at 100 or
        /// more.
        /// </summary>
        private int _refreshInterval; // in milliseconds

        #region Properties

        public ConfigurationModel CurrentConfig
        {
            get => _configModel;
            set
            {
                _configModel = value;
                OnPropertyChanged(nameof(CurrentConfig));
            }
        }

        public bool IsOnline
        {
            get => _isOnline;
            // Changed only in the constructor and in OnConnectionStatusChanged, not directly by
            // ConnectAsync or DisconnectAsync.
            private set
            {
                _isOnline = value;
                OnPropertyChanged(nameof(IsOnline));
            }
        }

        public bool LiveUpdate
        {
            get => _liveUpdate;
            // Changed only through SetLiveUpdateStatus, which also starts or stops the timer.
            private set
            {
                _liveUpdate = value;
                OnPropertyChanged(nameof(LiveUpdate));
            }
        }

        public int RefreshInterval
        {
            get => _refreshInterval;
            private set
            {
                _refreshInterval = value;
                OnPropertyChanged(nameof(RefreshInterval));
            }
        }
        #endregion


        #region constructor

        /// <summary>
        /// Wiring happens in a fixed order: dependencies first, then the initial online state, then
        /// the timer, and only then the default configuration and the first UpdatePollingStatus
        /// call, which needs the timer to exist.
        /// </summary>
        public MainViewModel(IConfigPersistenceService persistenceService, IModbusCommunicator communicator, IKUIService uiService)
        {
            _uiContext = SynchronizationContext.Current;
            UiThreadHelper.SetContext(_uiContext);
            // Initialize all fields at the very beginning
            _persistenceService = persistenceService;
            _hexFileService = new HexFileService(); // Instantiate HexFileService
            _uiService = uiService;
            _communicator = communicator;

            // Set IsOnline initially based on the communicator's reported status
            if (_communicator != null)
            {
                // Dispose removes this handler; until then the communicator's event holds a
                // reference to this view model.
                _communicator.ConnectionStatusChanged += OnConnectionStatusChanged;

                // Initial IsOnline status
                IsOnline = _communicator.GetConnectionStatus();

                if (IsOnline)
                {
                    // A source is created here only when already connected, because the timer tick
                    // requires one; when offline it waits for ConnectAsync.
                    _pollingCts = new CancellationTokenSource();
                }
            }
            else
            {
                // If _communicator is null, it's inherently offline
                IsOnline = false;
            }

            // Validate _refreshInterval *after* it's assigned
            if (_refreshInterval < 100)
            {
                // The field is still 0 at this point, so this branch always runs and the timer
                // starts at 500 ms; the field is written directly, so no RefreshInterval
                // notification is posted.
                _refreshInterval = 500;
            }

            // A new timer is not enabled, so despite AutoReset it stays stopped until
            // UpdatePollingStatus finds both IsOnline and LiveUpdate true.
            _statusPollingTimer = new Timer(RefreshInterval);
            _statusPollingTimer.Elapsed += OnStatusTimerElapsed;
            _statusPollingTimer.AutoReset = true;

            // Loads the persistence service's defaults so CurrentConfig is set before any read or
            // write.
            ResetConfigurationToDefaults();
            // LiveUpdate is still false here, so this call stops the timer rather than starting
            // it.
            UpdatePollingStatus();
        }
        #endregion

        // public void to open settings
        public void OpenSettings()
        {
            _uiService?.ShowSettingsDialog();
        }
        /// <summary>
        /// Raised by the communicator, possibly off the UI thread; the state change and the timer
        /// decision are posted together so they run in order on the captured context.
        /// </summary>
        private void OnConnectionStatusChanged(object sender, bool isConnected)
        {
            // Post the setting of IsOnline to the UI thread
            _uiContext.Post(_ =>
            {
                IsOnline = isConnected;
                UpdatePollingStatus();
            }, null);
        }

        #region save Load Reset config

        /// <summary>
        /// Replaces CurrentConfig with whatever the persistence service returns, including null,
        /// which the read methods then treat as nothing to read.
        /// </summary>
        public async Task LoadConfigurationAsync(string filePath)
        {
            CurrentConfig = await _persistenceService.LoadAsync(filePath);
        }

        /// <summary>
        /// A null configuration is skipped silently rather than saved.
        /// </summary>
        public async Task SaveConfigurationAsync(string filePath)
        {
            if (CurrentConfig != null)
            {
                await _persistenceService.SaveAsync(CurrentConfig, filePath);
            }
        }

        public void ResetConfigurationToDefaults()
        {
            CurrentConfig = _persistenceService.GetDefaultConfiguration();
        }

        /// <summary>
        /// A fresh cancellation source is made before connecting so a source cancelled by an
        /// earlier disconnect does not block polling; IsOnline changes only when the communicator
        /// reports it.
        /// </summary>
        public async Task ConnectAsync()
        {
            _pollingCts = new CancellationTokenSource();
            await _communicator.ConnectAsync();
        }

        /// <summary>
        /// Cancelling first makes a running tick stop and keeps its finally block from restarting
        /// the timer; the 100 ms pause gives that tick time to leave before the link closes.
        /// </summary>
        public async Task DisconnectAsync()
        {
            // Cancele a tarefa de polling
            _pollingCts?.Cancel();
            UpdatePollingStatus(); // Para imediatamente o temporizador

            // Dê um tempo para a tarefa de polling em andamento terminar graciosamente
            await Task.Delay(100);

            await _communicator.DisconnectAsync();
        }
        #endregion

        #region update/refreshpolling

        // Método para controlar o estado do LiveUpdate
        public void SetLiveUpdateStatus(bool isLive)
        {
            LiveUpdate = isLive;
            UpdatePollingStatus();
        }

        /// <summary>
        /// Apart from the tick's finally block, this is the only place that starts the timer; each
        /// LiveUpdate change and each connection event passes through here.
        /// </summary>
        private void UpdatePollingStatus()
        {
            if (IsOnline && LiveUpdate)
            {
                _statusPollingTimer.Start();
            }
            else
            {
                _statusPollingTimer.Stop();
            }
        }

        /// <summary>
        /// Clamps to at least 100 ms, so 50 becomes 100 while 250 is kept, and applies the value to
        /// the running timer.
        /// </summary>
        public void SetRefreshrate(int refreshRate)
        {
            RefreshInterval = Math.Max(100, refreshRate);
            _statusPollingTimer.Interval = RefreshInterval;
        }

        // Este método dispara o polling final 
        private async void OnStatusTimerElapsed(object sender, ElapsedEventArgs e)
        {
            // System.Timers.Timer raises Elapsed on a thread-pool thread by default, so this flag,
            // together with stopping the timer below, keeps one read at a time.
            if (_isPolling) return; // Evita leituras sobrepostas

            try
            {
                _isPolling = true;
                // Stopping here means the next interval counts from the end of a read, not its
                // start.
                _statusPollingTimer.Stop(); // Para o timer para fazer o polling sequencialmente

                // Without a live source the tick reads nothing, and the finally block then leaves
                // the timer stopped.
                if (_pollingCts != null && !_pollingCts.IsCancellationRequested)
                {
                    await ReadLiveParametersAsync(_pollingCts.Token);
                }
            }
            catch (OperationCanceledException)
            {
                // Cancelamento esperado, apenas saia do bloco
                return;
            }
            catch (Exception)
            {
            }
            finally
            {
                // Any other exception is dropped so a failed read does not end polling;
                // cancellation also reaches this block, and because the source is then cancelled
                // the timer stays stopped.
                _isPolling = false;
                // Apenas reinicie o timer se as condições de polling ainda existirem
                if (IsOnline && LiveUpdate && _pollingCts != null && !_pollingCts.IsCancellationRequested)
                {
                    _statusPollingTimer.Start();
                }
            }
        }
        #endregion

        #region reading and writing
        /// <summary>
        /// Reads only writable parameters, sorted by address because block grouping joins a
        /// parameter only to the one just before it in the list; offline or without a configuration
        /// it returns without reading.
        /// </summary>
        public async Task ReadAllFromDeviceAsync(CancellationToken token)
        {
            token.ThrowIfCancellationRequested();
            if (!IsOnline || CurrentConfig == null) return;

            // Ler apenas parâmetros graváveis. Parâmetros somente-leitura são lidos separadamente.
            // Agrupar parâmetros em blocos de 100 registradores
            var allParamsToRead = CurrentConfig.Parameters.Where(p => !p.IsReadOnly).OrderBy(p => p.ModbusHoldingRegisterAddress).ToList();
            await ReadParameterBlocksAsync(allParamsToRead, token);
        }

        /// <summary>
        /// Does nothing unless LiveUpdate and IsOnline are both true, so calling it directly while
        /// live update is off has no effect; two inclusive address ranges are read in turn, each
        /// split into contiguous blocks.
        /// </summary>
        public async Task ReadLiveParametersAsync(CancellationToken token)
        {
            token.ThrowIfCancellationRequested();

            // Lógica para ler os dados de monitoramento em tempo real
            if (!LiveUpdate || !IsOnline || CurrentConfig == null) return;

            // Ler o bloco de memória #1
            ushort liveDataStartAddr = 80;
            ushort liveDataEndAddr = 90; // 80 (start) + 11 (stop) - 1 = 90
            var paramsBloco1 = CurrentConfig.Parameters
                .Where(p => p.ModbusHoldingRegisterAddress >= liveDataStartAddr && p.ModbusHoldingRegisterAddress <= liveDataEndAddr)
                .OrderBy(p => p.ModbusHoldingRegisterAddress)
                .ToList();
            // A range with no configured parameters issues no request.
            if (paramsBloco1.Any()) await ReadParameterBlocksAsync(paramsBloco1, token);

            // Ler o bloco de memória #2
            liveDataStartAddr = 10;
            liveDataEndAddr = 18; // 10 (start) + 9 (stop) - 1 = 18
            var paramsBloco2 = CurrentConfig.Parameters
                .Where(p => p.ModbusHoldingRegisterAddress >= liveDataStartAddr && p.ModbusHoldingRegisterAddress <= liveDataEndAddr)
                .OrderBy(p => p.ModbusHoldingRegisterAddress)
                .ToList();
            if (!paramsBloco2.Any()) return;
            await ReadParameterBlocksAsync(paramsBloco2, token);


        }

        // Método para agrupar e ler blocos de parâmetros
        private async Task ReadParameterBlocksAsync(List<Parameter> paramsToRead, CancellationToken token)
        {
            // Walks the sorted list, adding a parameter to the block while its address equals the
            // block start plus the registers gathered so far and the total stays within 100.
            // Example: parameters at 80 (1 register), 81 (2 registers) and 83 (1 register) form
            // one read of 4 registers from 80; a parameter at 85 starts a new block because 84 was
            // expected.
            int i = 0;
            while (i < paramsToRead.Count)
            {
                token.ThrowIfCancellationRequested();

                var currentBlock = new List<Parameter>();
                var currentParam = paramsToRead[i];

                currentBlock.Add(currentParam);
                ushort blockStartAddress = currentParam.ModbusHoldingRegisterAddress;
                ushort totalRegistersInBlock = currentParam.GetRegisterCount();

                int j = i + 1;
                while (j < paramsToRead.Count)
                {
                    var nextParam = paramsToRead[j];
                    // Computed in ushort arithmetic, so an address plus count past 65535 wraps to
                    // a low value.
                    ushort expectedNextAddress = (ushort)(blockStartAddress + totalRegistersInBlock);

                    // The first parameter of a block is always taken, even if it alone exceeds 100
                    // registers.
                    if (nextParam.ModbusHoldingRegisterAddress != expectedNextAddress ||
                        totalRegistersInBlock + nextParam.GetRegisterCount() > 100)
                    {
                        break;
                    }

                    currentBlock.Add(nextParam);
                    totalRegistersInBlock += nextParam.GetRegisterCount();
                    j++;
                }

                // When the link drops mid-walk, each remaining block is skipped in turn instead of
                // ending the loop, leaving those values unchanged.
                if (!IsOnline) // Verificação de estado de conexão antes de tentar ler.
                {
                    i = j;
                    continue;
                }

                var data = await _communicator.SafeMBM_ReadHoldingRegistersAsync(blockStartAddress, totalRegistersInBlock, token);

                // A null or short response skips the whole block without an exception, so its
                // parameters keep their previous values.
                if (data == null || data.Length < totalRegistersInBlock)
                {
                    i = j;
                    continue;
                }

                // Parsing dos dados lidos de volta para os objetos Parameter
                int dataOffset = 0;
                foreach (var param in currentBlock)
                {
                    ushort count = param.GetRegisterCount();
                    // Each parameter takes its own slice in list order; the block's contiguity
                    // makes the slices line up with their addresses.
                    ushort[] paramData = data.Skip(dataOffset).Take(count).ToArray();
                    ParseParameterValue(param, paramData);
                    dataOffset += count;
                }

                i = j;
            }
        }

        // Helper para parsear o valor lido dos registradores
        private void ParseParameterValue(Parameter param, ushort[] data)
        {
            // Decodes by the type string; an unknown type or too little data leaves Value
            // unchanged.
            if (data == null || data.Length < param.GetRegisterCount()) return;

            switch (param.DataType)
            {
                case "bool": param.Value = data[0] != 0; break;
                // Only the low 8 bits are kept: 0x01FF becomes 255.
                case "byte": param.Value = (byte)(data[0] & 0xFF); break;
                case "ushort": param.Value = data[0]; break;
                case "float":
                    // The second register is the high word: 1.0f arrives as data[0] = 0x0000 and
                    // data[1] = 0x3F80, giving 0x3F800000. GetBytes and ToSingle use the same host
                    // byte order, so the bit pattern survives.
                    uint floatConversion = ((uint)data[1] << 16 | data[0]);
                    param.Value = BitConverter.ToSingle(BitConverter.GetBytes(floatConversion), 0);
                    break;
                case "string":
                    // Each register expands to two bytes in host byte order, low byte first on
                    // little-endian hosts, and trailing NUL padding is trimmed.
                    byte[] bytes = data.SelectMany(BitConverter.GetBytes).ToArray();
                    param.Value = Encoding.ASCII.GetString(bytes).TrimEnd('\0');
                    break;
            }
        }

        /// <summary>
        /// Writes writable parameters in address order, joining contiguous ones into one
        /// multi-register write; block sizes come from the encoded data rather than
        /// GetRegisterCount.
        /// </summary>
        public async Task WriteAllToDeviceAsync(CancellationToken token)
        {
            // The token is checked here once; afterwards it is only handed to the communicator.
            token.ThrowIfCancellationRequested();
            if (!IsOnline) return;

            // Escrever apenas parâmetros graváveis.
            // Agrupar parâmetros em blocos de 100 registradores e escrever
            var parametersToWrite = CurrentConfig.Parameters.Where(p => !p.IsReadOnly).OrderBy(p => p.ModbusHoldingRegisterAddress).ToList();

            int i = 0;
            while (i < parametersToWrite.Count)
            {
                var currentBlock = new List<ushort>();
                var currentParam = parametersToWrite[i];

                ushort blockStartAddress = currentParam.ModbusHoldingRegisterAddress;
                ushort totalRegistersInBlock = 0;

                int j = i;
                while (j < parametersToWrite.Count)
                {
                    var nextParam = parametersToWrite[j];
                    ushort expectedNextAddress = (ushort)(blockStartAddress + totalRegistersInBlock);
                    // Each candidate is encoded before the checks, so a parameter that ends a
                    // block is encoded again as the first of the next one.
                    ushort[] paramData = GetParameterData(nextParam);
                    ushort paramRegisterCount = (ushort)paramData.Length;

                    // The first param of a block always matches the address check, because
                    // expected equals blockStartAddress while the total is 0, and is taken even
                    // past 100 registers, so the loop always advances.
                    if (nextParam.ModbusHoldingRegisterAddress != expectedNextAddress || (j > i && totalRegistersInBlock + paramRegisterCount > 100))
                    {
                        break;
                    }
                    currentBlock.AddRange(paramData);
                    totalRegistersInBlock += paramRegisterCount;
                    j++;
                }

                // A block is empty only when its parameters encode to no registers, such as an
                // unknown type, and then nothing is sent.
                if (currentBlock.Any())
                {
                    await _communicator.SafeMBM_WriteMultipleRegistersAsync(blockStartAddress, currentBlock.ToArray(), token);
                    // Fixed 50 ms pause after each block, not cancellable by the token.
                    await Task.Delay(50); // Atraso entre as escritas
                }

                i = j;
            }
        }

        /// <summary>
        /// Inverse of ParseParameterValue for the same type strings, returning the registers to
        /// write; an unknown type yields an empty array, which callers treat as nothing to send.
        /// </summary>
        private ushort[] GetParameterData(Parameter param)
        {
            switch (param.DataType)
            {
                case "bool": return new ushort[] { Convert.ToUInt16(param.Value) };
                // Convert.ToByte throws OverflowException for numbers above 255 instead of masking
                // them.
                case "byte": return new ushort[] { Convert.ToByte(param.Value) };
                case "ushort": return new ushort[] { Convert.ToUInt16(param.Value) };
                case "float":
                    uint floatConversion = BitConverter.ToUInt32(BitConverter.GetBytes(Convert.ToSingle(param.Value)), 0);
                    // Low word first, matching how reads rebuild floats: 1.0f becomes { 0x0000,
                    // 0x3F80 }.
                    return new ushort[] { (ushort)(floatConversion & 0xFFFF), (ushort)(floatConversion >> 16) };
                case "string":
                    // A non-string Value is treated as empty; without MaxLength the whole string
                    // is kept.
                    string str = param.Value as string ?? "";
                    int maxLen = param.MaxLength ?? str.Length;
                    if (str.Length > maxLen) str = str.Substring(0, maxLen);

                    byte[] bytes = System.Text.Encoding.ASCII.GetBytes(str);
                    // An odd byte count gets a zero pad byte: "ABC" becomes 41 42 43 00 and then
                    // two registers, 0x4241 and 0x0043 on a little-endian host.
                    if (bytes.Length % 2 != 0) Array.Resize(ref bytes, bytes.Length + 1);

                    ushort[] result = new ushort[bytes.Length / 2];
                    for (int i = 0; i < result.Length; i++)
                        result[i] = BitConverter.ToUInt16(bytes, i * 2);
                    return result;
                default: return Array.Empty<ushort>();
            }

        }

        /// <summary>
        /// Writes one parameter at its own address; offline state, read-only parameters and
        /// parameters that encode to nothing return silently without a request.
        /// </summary>
        public async Task WriteParameterToDeviceAsync(Parameter param, CancellationToken token)
        {
            token.ThrowIfCancellationRequested();
            if (!IsOnline) return;

            if (param.IsReadOnly)
            {
                return;
            }

            ushort[] values = GetParameterData(param);
            if (values == null || values.Length == 0) return;

            await _communicator.SafeMBM_WriteMultipleRegistersAsync(param.ModbusHoldingRegisterAddress, values, token);
        }
        #endregion

        #region notifications and disposal


        // --- Eventos de Notificação ---
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Notifications are posted, not sent, so handlers run later on the captured context; with
        /// no context, no notification is raised.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            _uiContext?.Post(_ =>
            {
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }, null);
        }

        /// <summary>
        /// Cancels polling before stopping the timer so a tick in progress will not restart it,
        /// then detaches from the communicator.
        /// </summary>
        public void Dispose()
        {
            _pollingCts?.Cancel();
            _pollingCts?.Dispose();
            _statusPollingTimer?.Stop();
            _statusPollingTimer?.Dispose();
            if (_communicator != null)
            {
                _communicator.ConnectionStatusChanged -= OnConnectionStatusChanged;
            }
        }

        #endregion


        #region device commands
        /// <summary>
        /// Pulses a device command coil, or shows a warning when offline. The coil commands and the
        /// reset share this pattern: a false result or an exception shows an error box, while
        /// OperationCanceledException is excluded by the filter and reaches the caller.
        /// </summary>
        public async Task SaveConfigurationToDeviceEepromAsync(CancellationToken token)
        {
            if (!IsOnline)
            {
                MessageBox.Show(Strings.OfflineCommandError, Strings.ConnectionErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            try
            {
                bool success = await _communicator.SafeMBM_WriteSingleCoilAsync(DeviceCommands.SAVE_TO_EEPROM_COIL, true, token);
                if (success)
                {
                    MessageBox.Show(Strings.SaveEepromSuccess, Strings.CommandSentTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show(Strings.CommandFailedMessage, Strings.CommandFailedTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex) when (ex is not OperationCanceledException)
            {
                // The exception message is formatted into the failure text.
                MessageBox.Show(String.Format(Strings.CommandFailedMessage, ex.Message), Strings.CommunicationErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        public async Task ReadConfigurationDefaultsAsync(CancellationToken token)
        {
            if (!IsOnline)
            {
                MessageBox.Show(Strings.OfflineCommandError, Strings.ConnectionErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            try
            {
                bool success = await _communicator.SafeMBM_WriteSingleCoilAsync(DeviceCommands.READ_FIRMWARE_DEFAULTS_COIL, true, token); // Bobina COIL_READ_CONFIGURATION_DEFAULTS
                if (success)
                {
                    MessageBox.Show(Strings.ReadDefaultsSuccess, Strings.CommandSentTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show(Strings.CommandFailedMessage, Strings.CommandFailedTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex) when (!(ex is OperationCanceledException))
            {
                MessageBox.Show(String.Format(Strings.CommandFailedMessage, ex.Message), Strings.CommunicationErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        public async Task ReadConfigurationEEPROMAsync(CancellationToken token)
        {
            if (!IsOnline)
            {
                MessageBox.Show(Strings.OfflineCommandError, Strings.ConnectionErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            try
            {
                bool success = await _communicator.SafeMBM_WriteSingleCoilAsync(DeviceCommands.READ_CONFIG_FROM_EEPROM_COIL, true, token); // Bobina COIL_READ_CONFIGURATION_EEPROM
                if (success)
                {
                    MessageBox.Show(Strings.ReadEepromSuccess, Strings.CommandSentTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show(Strings.CommandFailedMessage, Strings.CommandFailedTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex) when (!(ex is OperationCanceledException))
            {
                MessageBox.Show(String.Format(Strings.CommandFailedMessage, ex.Message), Strings.CommunicationErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        // Reset Device
        public async Task ResetDeviceAsync(CancellationToken token)
        {
            if (!IsOnline)
            {
                MessageBox.Show(Strings.OfflineCommandError, Strings.ConnectionErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            try
            {
                // Unlike the coil commands, reset writes a value to a single holding register.
                bool success = await _communicator.SafeMBM_WriteSingleRegisterAsync(DeviceCommands.RESET_DEVICE_REGISTER, DeviceCommands.RESET_DEVICE_VALUE, token);
                if (success)
                {
                    MessageBox.Show(Strings.ResetDeviceSuccess, Strings.CommandSentTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show(Strings.CommandFailedMessage, Strings.CommandFailedTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex) when (!(ex is OperationCanceledException))
            {
                MessageBox.Show(String.Format(Strings.CommandFailedMessage, ex.Message), Strings.CommunicationErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region backup and restore

        /// <summary>
        /// Offline is reported by throwing, unlike the command methods, so callers must catch it.
        /// The hex service drives the reads, asking for each block by byte offset, and the file is
        /// written only after the full content has been generated.
        /// </summary>
        public async Task BackupEepromToHexAsync(string filePath, IProgress<int> progress, CancellationToken token)
        {
            if (!IsOnline)
            {
                throw new InvalidOperationException("Device is not online.");
            }

            string hexContent = await _hexFileService.GenerateHexContentAsync(
                readDataBlockAsync: async (byteOffset) =>
                {
                    // Lê 16 bytes (8 registradores) do EEPROM por vez
                    // Endereço inicial do EEPROM: 100 (0x64)
                    ushort startRegister = (ushort)(DeviceCommands.EEPROM_MODBUS_BASE_ADDRESS + (byteOffset / 2));
                    ushort registerCount = 8; // 8 registradores = 16 bytes

                    // Each register holds two bytes, so a byte offset of 32 maps to 16 registers
                    // past the EEPROM base address.
                    var data = await _communicator.SafeMBM_ReadHoldingRegistersAsync(startRegister, registerCount, token);
                    // A failed read passes null back to the hex service instead of throwing here.
                    if (data == null) return null;

                    byte[] byteArray = new byte[DeviceCommands.EEPROM_BLOCK_SIZE];
                    // Copies raw register memory, so the byte order within each register follows
                    // the host.
                    Buffer.BlockCopy(data, 0, byteArray, 0, DeviceCommands.EEPROM_BLOCK_SIZE);

                    // Progress is the percentage of bytes read through the end of this block; the
                    // block ending at the total reports 100.
                    progress?.Report((byteOffset + DeviceCommands.EEPROM_BLOCK_SIZE) * 100 / DeviceCommands.EEPROM_TOTAL_BYTES);
                    await Task.Delay(50); // Delay para evitar timeout na comunicação serial
                    return byteArray;
                },
                totalBytes: DeviceCommands.EEPROM_TOTAL_BYTES,
                blockSize: DeviceCommands.EEPROM_BLOCK_SIZE,
                physicalStartAddress: DeviceCommands.EEPROM_START_ADDRESS
            );

            // Writes the whole text at once, replacing any existing file.
            File.WriteAllText(filePath, hexContent);
        }

        /// <summary>
        /// Reads the whole file, then lets the hex service parse it and call back with each data
        /// block and its physical address; the service receives the progress reporter directly.
        /// </summary>
        public async Task RestoreEepromFromHexAsync(string filePath, IProgress<int> progress, CancellationToken token)
        {
            if (!IsOnline)
            {
                throw new InvalidOperationException("Device is not online.");
            }

            string hexContent = File.ReadAllText(filePath);

            await _hexFileService.ParseAndWriteHexContentAsync(
                hexContent: hexContent,
                writeDataBlockAsync: async (physicalAddress, data) =>
                {
                    // Calcula o endereço do registrador a partir do endereço físico HEX
                    // Endereço inicial do EEPROM: 0x1E000 (122880)
                    int byteOffset = physicalAddress - DeviceCommands.EEPROM_START_ADDRESS;
                    // Blocks whose start falls outside the EEPROM range are ignored without error.
                    if (byteOffset >= 0 && byteOffset < DeviceCommands.EEPROM_TOTAL_BYTES)
                    {
                        ushort startRegister = (ushort)(DeviceCommands.EEPROM_MODBUS_BASE_ADDRESS + (byteOffset / 2));

                        // O método SafeMBM_WriteMultipleRegistersAsync espera um array de ushort
                        ushort[] valuesToWrite = new ushort[data.Length / 2];
                        // Each pair of bytes becomes one register in host byte order, mirroring
                        // the copy in the backup.
                        Buffer.BlockCopy(data, 0, valuesToWrite, 0, data.Length);

                        await _communicator.SafeMBM_WriteMultipleRegistersAsync(startRegister, valuesToWrite, token);
                    }
                },
                progress: progress
            );
        }

        #endregion
    }
}
