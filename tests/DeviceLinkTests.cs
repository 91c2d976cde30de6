/*
 * Drives the real Modbus link and the RPM view model against an in-process ModbusTcpStandIn, so
 * reads and writes can be checked directly in its holding registers. xUnit makes a new instance
 * for each test. The constructor starts a new device and points the shared Settings.Default at it,
 * and Dispose disconnects, stops the device and reloads the settings to drop those in-memory
 * changes. A second class loads configuration forms from plug-in folders and checks which form
 * answers a device type and version.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using DeviceStandIn;
using JalneFen;
using JalneFen.Properties;
using RPMConfV6.MainViewModelNS;
using RPMConfV6.Persistence;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Runs the program's link against the device stand-in on a free loopback port.
    /// </summary>
    public class DeviceLinkTests : IDisposable
    {
        /// <summary>
        /// Port 0 lets the system choose a free port, and the chosen port is read from Port after
        /// Start.
        /// </summary>
        private readonly ModbusTcpStandIn _device = new ModbusTcpStandIn(0, null);
        private readonly ModbusCommunicationService _link = new ModbusCommunicationService();

        public DeviceLinkTests()
        {
            _device.Start();
            // The link connects with the address, port and packet delay held in these settings, so
            // they are set before any test connects. A zero delay keeps the tests fast.
            Settings.Default.DefaultCommIP = true;
            Settings.Default.IPAdd = "127.0.0.1";
            Settings.Default.IPPort = _device.Port;
            Settings.Default.DelayBetweenPackets = 0;
        }

        public void Dispose()
        {
            // Wait blocks until the link is disconnected, before the device stops and the next
            // test starts.
            _link.DisconnectAsync().Wait();
            _device.Stop();
            // Reload replaces the in-memory values with the saved ones, undoing the constructor's
            // changes without saving them.
            Settings.Default.Reload();
        }

        [Fact]
        public async Task Connect_ReadsSidAndBid_AndDisconnectClearsThem()
        {
            await _link.ConnectAsync();
            Assert.True(_link.GetConnectionStatus());
            // These are the identifiers the test device reports, and the same pair selects the RPM
            // form in FormFactoryTests.
            Assert.Equal(0x0610, _link.GetSID());
            Assert.Equal(0x0401, _link.GetBID());

            await _link.DisconnectAsync();
            Assert.False(_link.GetConnectionStatus());
            // Disconnecting resets the stored identifier to zero.
            Assert.Equal(0, _link.GetBID());
            // Nothing is sent while disconnected, and the writes say so.
            Assert.False(await _link.SafeMBM_WriteSingleCoilAsync(10, true, CancellationToken.None));
            Assert.False(await _link.SafeMBM_WriteSingleRegisterAsync(6, 0xDEAD, CancellationToken.None));
            Assert.False(await _link.SafeMBM_WriteMultipleRegistersAsync(20, new ushort[] { 1 }, CancellationToken.None));
        }

        [Fact]
        public async Task Connect_RefusedEndsDisconnected()
        {
            // With the device stopped nothing listens on the port, so the connect attempt is
            // refused.
            _device.Stop();

            await _link.ConnectAsync();

            Assert.False(_link.GetConnectionStatus());
            Assert.Equal(0, _link.GetSID());
        }

        [Fact]
        public async Task ExceptionReply_IsRetriedThenDisconnects()
        {
            await _link.ConnectAsync();

            await Assert.ThrowsAsync<IOException>(() =>
                _link.SafeMBM_ReadHoldingRegistersAsync(ModbusTcpStandIn.BankSize, 1, CancellationToken.None));
            Assert.False(_link.GetConnectionStatus());
        }

        private async Task<MainViewModel> ConnectedViewModelAsync()
        {
            await _link.ConnectAsync();
            // Installs a base SynchronizationContext on this thread before the view model is
            // built, so SynchronizationContext.Current is not null. The base class runs posted
            // callbacks on the thread pool.
            SynchronizationContext.SetSynchronizationContext(new SynchronizationContext());
            return new MainViewModel(new JsonFilePersistenceService(), _link, null);
        }

        [Fact]
        public async Task ReadAllFromDevice_PutsTheRegistersIntoTheWritableParameters()
        {
            // Register 20 feeds R0_RPM_sp and register 24 feeds R0_Tipo, as the assertions below
            // show.
            _device.HoldingRegisters[20] = 1500;
            _device.HoldingRegisters[24] = 3;
            var viewModel = await ConnectedViewModelAsync();

            await viewModel.ReadAllFromDeviceAsync(CancellationToken.None);

            Assert.Equal((ushort)1500, viewModel.CurrentConfig.GetParameter("R0_RPM_sp").Value);
            // The byte-typed parameter comes back as a byte, not as the ushort read from the
            // register.
            Assert.Equal((byte)3, viewModel.CurrentConfig.GetParameter("R0_Tipo").Value);
            viewModel.Dispose();
        }

        [Fact]
        public async Task WriteAllToDevice_PutsTheParametersIntoTheRegisters()
        {
            var viewModel = await ConnectedViewModelAsync();
            // R3_Hysteresis maps to register 51.
            viewModel.CurrentConfig.GetParameter("R3_Hysteresis").Value = (ushort)77;

            await viewModel.WriteAllToDeviceAsync(CancellationToken.None);

            Assert.Equal(77, _device.HoldingRegisters[51]);
            // Register 30 was never set in the device, so the 400 found there comes from the
            // written configuration. This shows unedited values go out too.
            Assert.Equal(400, _device.HoldingRegisters[30]);
            Assert.Equal(0, _device.HoldingRegisters[16]); // read-only RPM is not written
            viewModel.Dispose();
        }

        [Fact]
        public async Task WriteAllToDevice_SendsAStringOfMoreThan100RegistersInABlockOfItsOwn()
        {
            var viewModel = await ConnectedViewModelAsync();
            // At two characters per register, 202 characters take 101 registers, 700 through 800.
            // That is over 100, so the string must go out as a block of its own.
            viewModel.CurrentConfig.Parameters.Add(new JalmeZa.Core.Parameter { Name = "Text", DataType = "string", ModbusHoldingRegisterAddress = 700, Value = new string('A', 202) });

            // The write runs on the thread pool and races a 10 second delay, so a hang becomes a
            // failed assertion instead of a stuck test run.
            var write = Task.Run(() => viewModel.WriteAllToDeviceAsync(CancellationToken.None));

            Assert.Same(write, await Task.WhenAny(write, Task.Delay(10000)));
            await write;
            // Register 800 is the last register of the string and holds two 'A' characters, 0x41
            // each.
            Assert.Equal(0x4141, _device.HoldingRegisters[800]);
            Assert.Equal(400, _device.HoldingRegisters[30]);
            viewModel.Dispose();
        }

        [Fact]
        public async Task ReadLiveParameters_FillsTheLiveValues()
        {
            _device.HoldingRegisters[16] = 1500;
            _device.HoldingRegisters[80] = 2;
            var viewModel = await ConnectedViewModelAsync();
            viewModel.SetLiveUpdateStatus(true);

            await viewModel.ReadLiveParametersAsync(CancellationToken.None);

            // RPM comes from register 16, and LiveStatus_r0 comes from register 80 as a byte.
            Assert.Equal((ushort)1500, viewModel.CurrentConfig.GetParameter("RPM").Value);
            Assert.Equal((byte)2, viewModel.CurrentConfig.GetParameter("LiveStatus_r0").Value);
            viewModel.Dispose();
        }

        [Fact]
        public async Task EepromBackup_WritesRegisters100To611ToHex_AndRestoreWritesThemBack()
        {
            for (int i = 0; i < 512; i++)
            {
                // Each register gets a different value, from 0x0102 for the first to 0x06FF for
                // the 512th, so a shifted or dropped word would show.
                _device.HoldingRegisters[100 + i] = (ushort)(i * 3 + 0x0102);
            }
            var expected = _device.HoldingRegisters.Skip(100).Take(512).ToArray();
            var viewModel = await ConnectedViewModelAsync();
            string path = Path.GetTempFileName();
            try
            {
                await viewModel.BackupEepromToHexAsync(path, null, CancellationToken.None);
                // Clearing the range first means the final comparison proves the restore wrote
                // every value back.
                Array.Clear(_device.HoldingRegisters, 100, 512);

                await viewModel.RestoreEepromFromHexAsync(path, null, CancellationToken.None);

                // The backup starts with the same first record as the hand-written K1W16 text.
                Assert.StartsWith(":020000040001F9", File.ReadAllText(path));
                Assert.Equal(expected, _device.HoldingRegisters.Skip(100).Take(512).ToArray());
                // Register 612, just past the range, stays zero, so the restore writes nothing
                // beyond the 512 registers.
                Assert.Equal(0, _device.HoldingRegisters[612]);
            }
            finally
            {
                File.Delete(path);
                viewModel.Dispose();
            }
        }
    }

    public class FormFactoryTests
    {
        /// <summary>
        /// The plug-in folder path comes from an AssemblyMetadata attribute with key PluginFolder,
        /// and Single throws unless there is exactly one.
        /// </summary>
        private static readonly string PluginFolder = typeof(FormFactoryTests).Assembly
            .GetCustomAttributes<AssemblyMetadataAttribute>().Single(a => a.Key == "PluginFolder").Value;

        [Fact]
        public void PluginFolder_GivesTheRpmFormByTypeAndVersion_AndNothingForUnknownOnes() => UiThread.Run(() =>
        {
            var factory = new FormFactory(PluginFolder);

            // The form is chosen by device type 0x0401 and version 0x0610. An unknown version or
            // an unknown type gives null rather than throwing.
            Assert.Equal("RPMv6Conf", factory.GetForm(0x0401, 0x0610).GetType().Name);
            Assert.Equal("RPMv6Conf", factory.GetFormLatestVersion(0x0401).GetType().Name);
            Assert.Null(factory.GetForm(0x0401, 0x0500));
            Assert.Null(factory.GetFormLatestVersion(0x0902));
            // The shared core assembly must not sit in the plug-in folder.
            Assert.False(File.Exists(Path.Combine(PluginFolder, "JalmeZa.Core.dll")));
        });

        [Fact]
        public void PluginWithAnAbstractForm_StillGivesItsOtherForms() => UiThread.Run(() =>
        {
            // The temporary folder holds the RPM plug-in plus this test assembly, which contains
            // the abstract AbstractForm next to the test classes.
            string folder = Path.Combine(Path.GetTempPath(), "plugins-with-an-abstract-form");
            Directory.CreateDirectory(folder);
            File.Copy(Path.Combine(PluginFolder, "RPMConfV6.dll"), Path.Combine(folder, "RPMConfV6.dll"), true);
            File.Copy(typeof(AbstractForm).Assembly.Location, Path.Combine(folder, "Tests.dll"), true);

            var factory = new FormFactory(folder);

            // The factory must pass over the abstract form it cannot create and still find the RPM
            // form.
            Assert.Equal("RPMv6Conf", factory.GetFormLatestVersion(0x0401).GetType().Name);
        });
    }

    /// <summary>
    /// A base class a plug-in may hold for its forms.
    /// </summary>
    public abstract class AbstractForm : System.Windows.Forms.Form, JalmeZa.Core.IConfigurationForm
    {
        public abstract ushort[] SupportedDeviceTypes { get; }
        public abstract ushort[] SupportedVersions { get; }
        public abstract event EventHandler LanguageChanged;
        public abstract void SetCommunicator(JalmeZa.Core.IModbusCommunicator communicator, JalmeZa.Core.ISettingsService settingsService, JalmeZa.Core.IKUIService uiService);
    }
}
