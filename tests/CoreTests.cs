/*
 * Checks the core pieces with no device attached: the register count of a parameter, the hex file
 * services of two plug-ins on generated and hand-written text, and the JSON persistence of both
 * plug-ins, including the fallback for a missing file. Parallel runs are switched off for the
 * whole assembly because the other test classes share Settings.Default, the UI thread and
 * temporary files.
 */
using System.IO;
using System.Threading.Tasks;
using JalmeZa.Core;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public class CoreTests
    {
        [Fact]
        public void GetRegisterCount_GivesTwoForFloatHalfTheLengthForStringAndOneOtherwise()
        {
            Assert.Equal(2, new Parameter { DataType = "float" }.GetRegisterCount());
            // Five characters need three registers, because two characters fit in each register
            // and the odd one is rounded up.
            Assert.Equal(3, new Parameter { DataType = "string", MaxLength = 5 }.GetRegisterCount());
            // With MaxLength left unset, a string takes no registers at all.
            Assert.Equal(0, new Parameter { DataType = "string" }.GetRegisterCount());
            Assert.Equal(1, new Parameter { DataType = "ushort" }.GetRegisterCount());
        }

        [Fact]
        public async Task RpmHexFile_GeneratedTextParsesBackIntoTheSameBlocks_AndAChangedByteIsRefused()
        {
            var service = new RPMConfV6.HexFileServiceNS.HexFileService();
            // The reader gets each block offset and returns four bytes built from it, so each
            // block's contents show where they came from. The asserted addresses below show it was
            // called at offsets 0, 4 and 8 above the base 0x1E000.
            string hex = await service.GenerateHexContentAsync(
                offset => Task.FromResult(new byte[] { (byte)offset, (byte)(offset + 1), 0xAB, 0xCD }), 12, 4, 0x1E000);

            var written = new System.Collections.Generic.List<(int Address, byte[] Data)>();
            // The writer callback only records what it is given, so the assertions see each block
            // address and its bytes in parse order.
            await service.ParseAndWriteHexContentAsync(hex, (address, data) => { written.Add((address, data)); return Task.CompletedTask; }, null);

            Assert.Equal(new[] { 0x1E000, 0x1E004, 0x1E008 }, written.ConvertAll(w => w.Address));
            // The third block came from offset 8, so its first two bytes are 8 and 9.
            Assert.Equal(new byte[] { 8, 9, 0xAB, 0xCD }, written[2].Data);

            // Changing one data byte in the text without updating that record's checksum must make
            // the parse throw rather than write.
            await Assert.ThrowsAsync<InvalidDataException>(() => service.ParseAndWriteHexContentAsync(
                hex.Replace("0809ABCD", "0809ABCE"), (address, data) => Task.CompletedTask, null));
        }

        [Fact]
        public async Task K1W16HexFile_RefusesARecordWithAWrongChecksum()
        {
            var service = new K1W16V3.HexFileServiceNS.HexFileService();
            // The last byte of the second record does not match the checksum of the bytes before
            // it, while the other two records are well formed.
            string hex = ":020000040001F9\r\n:02E000000102FF\r\n:00000001FF\r\n";

            await Assert.ThrowsAsync<InvalidDataException>(() =>
                service.ParseAndWriteHexContentAsync(hex, (address, data) => Task.CompletedTask, null));
        }

        [Fact]
        public async Task RpmPersistence_SavedConfigurationLoadsBackInEachDataTypesType()
        {
            var service = new RPMConfV6.Persistence.JsonFilePersistenceService();
            var model = service.GetDefaultConfiguration();
            // The value is set as a boxed ushort, the same type the loaded value is compared with
            // below.
            model.GetParameter("R0_RPM_sp").Value = (ushort)1234;
            string path = Path.GetTempFileName();
            try
            {
                await service.SaveAsync(model, path);
                var loaded = await service.LoadAsync(path);

                Assert.Equal((ushort)1234, loaded.GetParameter("R0_RPM_sp").Value);
                foreach (var parameter in loaded.Parameters)
                {
                    // Any data type outside these three maps to null, and no runtime type equals
                    // null. So the test also requires every RPM parameter to be a byte, ushort or
                    // bool.
                    var expected = parameter.DataType switch { "byte" => typeof(byte), "ushort" => typeof(ushort), "bool" => typeof(bool), _ => null };
                    Assert.Equal(expected, parameter.Value.GetType());
                }
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public async Task K1W16Persistence_DefaultsAndTheirReloadHoldEachDataTypesType()
        {
            var service = new K1W16V3.Persistence.JsonFilePersistenceService();
            string path = Path.GetTempFileName();
            try
            {
                await service.SaveAsync(service.GetDefaultConfiguration(), path);

                // The same type check runs on the built-in defaults as built in memory and on what
                // comes back from the saved file.
                foreach (var model in new[] { service.GetDefaultConfiguration(), await service.LoadAsync(path) })
                {
                    foreach (var parameter in model.Parameters)
                    {
                        var expected = parameter.DataType switch { "byte" => typeof(byte), "ushort" => typeof(ushort), "bool" => typeof(bool), "float" => typeof(float), "sbyte" => typeof(sbyte), "short" => typeof(short), _ => typeof(string) };
                        // The parameter name is the failure message, so a mismatch names the
                        // parameter that failed.
                        Assert.True(expected == parameter.Value.GetType(), parameter.Name);
                    }
                }
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public async Task RpmPersistence_MissingFileGivesTheBuiltInTable()
        {
            var service = new RPMConfV6.Persistence.JsonFilePersistenceService();

            // No test creates a file with this name, so LoadAsync falls back to the built-in
            // configuration instead of failing.
            var loaded = await service.LoadAsync(Path.Combine(Path.GetTempPath(), "no-such-config.json"));

            Assert.Equal(service.GetDefaultConfiguration().Parameters.Count, loaded.Parameters.Count);
            // 240 is the built-in set point, the same value the form shows in RpmFormTests.
            Assert.Equal((ushort)240, loaded.GetParameter("R0_RPM_sp").Value);
        }
    }
}
