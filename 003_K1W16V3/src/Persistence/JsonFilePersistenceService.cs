/*
 * Saves a configuration model as indented JSON and loads it back. A missing file gives a built-in
 * default instead of null. After loading, each parameter value that arrives as a JsonElement is
 * turned back into the CLR type named by its DataType string, so callers get the same value types
 * that the defaults use. The defaults list holds 525 register parameters built in five groups: 7
 * general entries, 28 for each of 16 one-wire channels, 20 for each of 2 analog channels, 12 for
 * each of 2 digital channels, and 6 counters. Each channel group is laid out at a base address
 * plus fixed offsets.
 */
using JalmeZa.Core;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Threading.Tasks;

namespace K1W16V3.Persistence
{
    public class JsonFilePersistenceService : IConfigPersistenceService
    {
        /// <summary>
        /// The JSON is serialized on the calling thread, and only the file write runs on the thread
        /// pool. File.WriteAllText replaces any existing file at that path.
        /// </summary>
        public async Task SaveAsync(ConfigurationModel model, string filePath)
        {
            var options = new JsonSerializerOptions { WriteIndented = true };
            string json = JsonSerializer.Serialize(model, options);
            await Task.Run(() => File.WriteAllText(filePath, json));
        }

        /// <summary>
        /// If the file is absent, the result is a new default model. If the file holds malformed
        /// JSON, JsonSerializer throws JsonException. If it holds a JSON null literal, the result
        /// is null.
        /// </summary>
        public async Task<ConfigurationModel?> LoadAsync(string filePath)
        {
            if (!File.Exists(filePath))
            {
                return CreateDefaultConfiguration();
            }

            string json = await Task.Run(() => File.ReadAllText(filePath));
            var model = JsonSerializer.Deserialize<ConfigurationModel>(json);

            // Ensure value type consistency after deserialization
            if (model?.Parameters != null)
            {
                foreach (var param in model.Parameters)
                {
                    // A value typed as object is deserialized as a JsonElement, not as a number or
                    // string. This loop converts only those values and leaves values of any other
                    // type untouched.
                    if (param.Value is JsonElement element)
                    {
                        try
                        {
                            // Any DataType without a case here keeps its JsonElement. A value that
                            // does not fit its type also stays a JsonElement, because the getter
                            // throws and the empty catch swallows it. Examples are 300 for "byte"
                            // and a number for "string". Callers must therefore be ready for
                            // either form.
                            switch (param.DataType)
                            {
                                case "byte": param.Value = element.GetByte(); break;
                                case "sbyte": param.Value = element.GetSByte(); break;
                                case "short": param.Value = element.GetInt16(); break;
                                case "ushort": param.Value = element.GetUInt16(); break;
                                case "bool": param.Value = element.GetBoolean(); break;
                                case "float": param.Value = element.GetSingle(); break;
                                case "string": param.Value = element.GetString(); break;
                            }
                        }
                        catch (Exception) { } // Keep JsonElement if conversion fails
                    }
                }
            }
            return model;
        }

        /// <summary>
        /// Each call builds a new model, so changes a caller makes to the returned object do not
        /// affect later calls.
        /// </summary>
        public ConfigurationModel GetDefaultConfiguration()
        {
            return CreateDefaultConfiguration();
        }

        private ConfigurationModel CreateDefaultConfiguration()
        {
            // The list is built group by group, not sorted by register address. For example, the
            // counters at addresses 22–27 come after every channel entry, even though the general
            // entries run from 0 to 41.
            var parameters = new List<Parameter>();

            AddGeneralParameters(parameters);
            AddOneWireChannelParameters(parameters);
            AddAnalogInputParameters(parameters);
            AddDigitalInputParameters(parameters);
            AddModbusCounterParameters(parameters);

            // Version and DeviceModel are fixed strings here, and the JSON file carries whatever
            // values were saved.
            return new ConfigurationModel
            {
                DeviceModel = "K1W16",
                Version = "1.0",
                Parameters = parameters
            };
        }

        private void AddGeneralParameters(List<Parameter> parameters)
        {
            // The entries at addresses 0 and 1 are marked read-only, and the others are editable.
            // The numeric defaults are cast to match their DataType, so each boxed value has the
            // same type that LoadAsync produces for that DataType.
            parameters.AddRange(new[]
            {
                new Parameter { ModbusHoldingRegisterAddress = 0, Name = "SID", DataType = "ushort", IsReadOnly = true, Value = (ushort)4609 },
                new Parameter { ModbusHoldingRegisterAddress = 1, Name = "BID", DataType = "ushort", IsReadOnly = true, Value = (ushort)256 },
                new Parameter { ModbusHoldingRegisterAddress = 7, Name = "Init_AutoDetect", DataType = "bool", Value = true },
                new Parameter { ModbusHoldingRegisterAddress = 8, Name = "BaudRate", DataType = "ushort", Value = (ushort)4 },
                new Parameter { ModbusHoldingRegisterAddress = 10, Name = "MBS_Address", DataType = "byte", Value = (byte)1 },
                new Parameter { ModbusHoldingRegisterAddress = 40, Name = "Flag_Display_Enabled", DataType = "bool", Value = true },
                new Parameter { ModbusHoldingRegisterAddress = 41, Name = "Tiempo_Barrido", DataType = "byte", Value = (byte)5 },
            });
        }

        private void AddOneWireChannelParameters(List<Parameter> parameters)
        {
            for (int i = 0; i < 16; i++)
            {
                // Channels sit 100 addresses apart, starting at 100. Channel 3 (i = 2) has base
                // 300 and puts its name at 375. The last channel (i = 15) has base 1600 and ends
                // at 1675, below the analog block's start at 1700.
                ushort baseAddr = (ushort)(100 + i * 100);
                int ch = i + 1;
                // Each float entry is followed by a gap of one address, so for example
                // HighAlarmLevel at +6 is followed by HighShutdownLevel at +8. Offsets 23 and
                // 34–74 are unused, and the name sits at +75 with a 16-character limit.
                parameters.AddRange(new[]
                {
                    new Parameter { ModbusHoldingRegisterAddress = baseAddr, Name = $"1W_Ch{ch}_Enabled", DataType = "bool", Value = false },
                    new Parameter { ModbusHoldingRegisterAddress = (ushort)(baseAddr + 1), Name = $"1W_Ch{ch}_Sensor_Type", DataType = "byte", Value = (byte)1 },
                    new Parameter { ModbusHoldingRegisterAddress = (ushort)(baseAddr + 2), Name = $"1W_Ch{ch}_AlarmLevel", DataType = "byte", Value = (byte)1 },
                    new Parameter { ModbusHoldingRegisterAddress = (ushort)(baseAddr + 3), Name = $"1W_Ch{ch}_AlarmDelay", DataType = "byte", Value = (byte)1 },
                    new Parameter { ModbusHoldingRegisterAddress = (ushort)(baseAddr + 4), Name = $"1W_Ch{ch}_ShutdownDelay", DataType = "byte", Value = (byte)1 },
                    new Parameter { ModbusHoldingRegisterAddress = (ushort)(baseAddr + 5), Name = $"1W_Ch{ch}_ShutdownCoilTime", DataType = "byte", Value = (byte)1 },
                    new Parameter { ModbusHoldingRegisterAddress = (ushort)(baseAddr + 6), Name = $"1W_Ch{ch}_HighAlarmLevel", DataType = "float", Value = 65.0f },
                    new Parameter { ModbusHoldingRegisterAddress = (ushort)(baseAddr + 8), Name = $"1W_Ch{ch}_HighShutdownLevel", DataType = "float", Value = 72.0f },
                    new Parameter { ModbusHoldingRegisterAddress = (ushort)(baseAddr + 10), Name = $"1W_Ch{ch}_LowAlarmLevel", DataType = "float", Value = -50.0f },
                    new Parameter { ModbusHoldingRegisterAddress = (ushort)(baseAddr + 12), Name = $"1W_Ch{ch}_LowShutdownLevel", DataType = "float", Value = -50.0f },
                    new Parameter { ModbusHoldingRegisterAddress = (ushort)(baseAddr + 14), Name = $"1W_Ch{ch}_Offset", DataType = "sbyte", Value = (sbyte)0 },
                    new Parameter { ModbusHoldingRegisterAddress = (ushort)(baseAddr + 15), Name = $"1W_Ch{ch}_ErrorValue", DataType = "short", Value = (short)-255 },
                    new Parameter { ModbusHoldingRegisterAddress = (ushort)(baseAddr + 17), Name = $"1W_Ch{ch}_Status", DataType = "byte", IsReadOnly = true, Value = (byte)0 },
                    new Parameter { ModbusHoldingRegisterAddress = (ushort)(baseAddr + 18), Name = $"1W_Ch{ch}_SupplyStatus", DataType = "byte", IsReadOnly = true, Value = (byte)0 },
                    new Parameter { ModbusHoldingRegisterAddress = (ushort)(baseAddr + 19), Name = $"1W_Ch{ch}_Debounce", DataType = "byte", IsReadOnly = true, Value = (byte)0 },
                    new Parameter { ModbusHoldingRegisterAddress = (ushort)(baseAddr + 20), Name = $"1W_Ch{ch}_DebounceShutdown", DataType = "byte", IsReadOnly = true, Value = (byte)0 },
                    new Parameter { ModbusHoldingRegisterAddress = (ushort)(baseAddr + 21), Name = $"1W_Ch{ch}_DebounceReadError", DataType = "byte", IsReadOnly = true, Value = (byte)0 },
                    new Parameter { ModbusHoldingRegisterAddress = (ushort)(baseAddr + 22), Name = $"1W_Ch{ch}_tmrCoil", DataType = "byte", IsReadOnly = true, Value = (byte)0 },
                    new Parameter { ModbusHoldingRegisterAddress = (ushort)(baseAddr + 24), Name = $"1W_Ch{ch}_Value", DataType = "float", IsReadOnly = true, Value = 0.0f },
                    new Parameter { ModbusHoldingRegisterAddress = (ushort)(baseAddr + 26), Name = $"1W_Ch{ch}_DScntrErrorIllegalTemp", DataType = "ushort", IsReadOnly = true, Value = (ushort)0 },
                    new Parameter { ModbusHoldingRegisterAddress = (ushort)(baseAddr + 27), Name = $"1W_Ch{ch}_DScntrErrorVcc", DataType = "ushort", IsReadOnly = true, Value = (ushort)0 },
                    new Parameter { ModbusHoldingRegisterAddress = (ushort)(baseAddr + 28), Name = $"1W_Ch{ch}_DScntrErrorNotPresent", DataType = "ushort", IsReadOnly = true, Value = (ushort)0 },
                    new Parameter { ModbusHoldingRegisterAddress = (ushort)(baseAddr + 29), Name = $"1W_Ch{ch}_DScntrErrorNotReady", DataType = "ushort", IsReadOnly = true, Value = (ushort)0 },
                    new Parameter { ModbusHoldingRegisterAddress = (ushort)(baseAddr + 30), Name = $"1W_Ch{ch}_DScntrErrorCRC", DataType = "ushort", IsReadOnly = true, Value = (ushort)0 },
                    new Parameter { ModbusHoldingRegisterAddress = (ushort)(baseAddr + 31), Name = $"1W_Ch{ch}_DScntrErrorUnknown", DataType = "ushort", IsReadOnly = true, Value = (ushort)0 },
                    new Parameter { ModbusHoldingRegisterAddress = (ushort)(baseAddr + 32), Name = $"1W_Ch{ch}_DScntrErrorAbs", DataType = "ushort", IsReadOnly = true, Value = (ushort)0 },
                    new Parameter { ModbusHoldingRegisterAddress = (ushort)(baseAddr + 33), Name = $"1W_Ch{ch}_DScntrOK", DataType = "ushort", IsReadOnly = true, Value = (ushort)0 },
                    new Parameter { ModbusHoldingRegisterAddress = (ushort)(baseAddr + 75), Name = $"1W_Ch{ch}_Name", DataType = "string", Value = $"Sensor {ch}", MaxLength = 16 }
                });
            }
        }

        private void AddAnalogInputParameters(List<Parameter> parameters)
        {
            for (int i = 0; i < 2; i++)
            {
                // The two analog channels have bases 1700 and 1800, so their names are at 1775 and
                // 1875, both below the digital block at 1900. The float entries again leave
                // one-address gaps, here at odd offsets from +5 to +15.
                ushort baseAddr = (ushort)(1700 + i * 100);
                int ch = i + 1;
                // Entries from +25 onward are read-only. Offsets 19–24 and 32–74 are unused, and
                // the name again uses +75.
                parameters.AddRange(new[]
                {
                    new Parameter { ModbusHoldingRegisterAddress = baseAddr, Name = $"AI_Ch{ch}_Enabled", DataType = "bool", Value = false },
                    new Parameter { ModbusHoldingRegisterAddress = (ushort)(baseAddr + 1), Name = $"AI_Ch{ch}_AlarmLevel", DataType = "byte", Value = (byte)1 },
                    new Parameter { ModbusHoldingRegisterAddress = (ushort)(baseAddr + 2), Name = $"AI_Ch{ch}_AlarmDelay", DataType = "byte", Value = (byte)1 },
                    new Parameter { ModbusHoldingRegisterAddress = (ushort)(baseAddr + 3), Name = $"AI_Ch{ch}_ShutdownDelay", DataType = "byte", Value = (byte)1 },
                    new Parameter { ModbusHoldingRegisterAddress = (ushort)(baseAddr + 4), Name = $"AI_Ch{ch}_ShutdownCoilTime", DataType = "byte", Value = (byte)1 },
                    new Parameter { ModbusHoldingRegisterAddress = (ushort)(baseAddr + 5), Name = $"AI_Ch{ch}_LowAlarmLevel", DataType = "float", Value = 0.0f },
                    new Parameter { ModbusHoldingRegisterAddress = (ushort)(baseAddr + 7), Name = $"AI_Ch{ch}_LowShutdownLevel", DataType = "float", Value = 0.0f },
                    new Parameter { ModbusHoldingRegisterAddress = (ushort)(baseAddr + 9), Name = $"AI_Ch{ch}_HighAlarmLevel", DataType = "float", Value = 0.0f },
                    new Parameter { ModbusHoldingRegisterAddress = (ushort)(baseAddr + 11), Name = $"AI_Ch{ch}_HighShutdownLevel", DataType = "float", Value = 0.0f },
                    new Parameter { ModbusHoldingRegisterAddress = (ushort)(baseAddr + 13), Name = $"AI_Ch{ch}_RangeLow", DataType = "float", Value = 0.0f },
                    new Parameter { ModbusHoldingRegisterAddress = (ushort)(baseAddr + 15), Name = $"AI_Ch{ch}_RangeHigh", DataType = "float", Value = 10.0f },
                    new Parameter { ModbusHoldingRegisterAddress = (ushort)(baseAddr + 17), Name = $"AI_Ch{ch}_ADCRangeLow", DataType = "ushort", Value = (ushort)1551 },
                    new Parameter { ModbusHoldingRegisterAddress = (ushort)(baseAddr + 18), Name = $"AI_Ch{ch}_ADCRangeHigh", DataType = "ushort", Value = (ushort)7809 },
                    new Parameter { ModbusHoldingRegisterAddress = (ushort)(baseAddr + 25), Name = $"AI_Ch{ch}_Value", DataType = "float", IsReadOnly = true, Value = 0.0f },
                    new Parameter { ModbusHoldingRegisterAddress = (ushort)(baseAddr + 27), Name = $"AI_Ch{ch}_ValueHEX", DataType = "ushort", IsReadOnly = true, Value = (ushort)0 },
                    new Parameter { ModbusHoldingRegisterAddress = (ushort)(baseAddr + 28), Name = $"AI_Ch{ch}_Status", DataType = "byte", IsReadOnly = true, Value = (byte)0 },
                    new Parameter { ModbusHoldingRegisterAddress = (ushort)(baseAddr + 29), Name = $"AI_Ch{ch}_Debounce", DataType = "byte", IsReadOnly = true, Value = (byte)0 },
                    new Parameter { ModbusHoldingRegisterAddress = (ushort)(baseAddr + 30), Name = $"AI_Ch{ch}_DebounceShutdown", DataType = "byte", IsReadOnly = true, Value = (byte)0 },
                    new Parameter { ModbusHoldingRegisterAddress = (ushort)(baseAddr + 31), Name = $"AI_Ch{ch}_tmrCoil", DataType = "byte", IsReadOnly = true, Value = (byte)0 },
                    new Parameter { ModbusHoldingRegisterAddress = (ushort)(baseAddr + 75), Name = $"AI_Ch{ch}_Name", DataType = "string", Value = $"Sensor {ch}", MaxLength = 16 }
                });
            }
        }

        private void AddDigitalInputParameters(List<Parameter> parameters)
        {
            for (int i = 0; i < 2; i++)
            {
                // The digital channels have bases 1900 and 2000, and they reuse the analog offsets
                // for value (+25), status (+28 to +31) and name (+75). Offsets 26 and 27 are left
                // unused.
                ushort baseAddr = (ushort)(1900 + i * 100);
                int ch = i + 1;
                // DI_Ch{ch}_Value is a bool here, whereas the analog channel's value at the same
                // offset is a float.
                parameters.AddRange(new[]
                {
                    new Parameter { ModbusHoldingRegisterAddress = baseAddr, Name = $"DI_Ch{ch}_Enabled", DataType = "bool", Value = false },
                    new Parameter { ModbusHoldingRegisterAddress = (ushort)(baseAddr + 1), Name = $"DI_Ch{ch}_AlarmLevel", DataType = "byte", Value = (byte)1 },
                    new Parameter { ModbusHoldingRegisterAddress = (ushort)(baseAddr + 2), Name = $"DI_Ch{ch}_AlarmDelay", DataType = "byte", Value = (byte)1 },
                    new Parameter { ModbusHoldingRegisterAddress = (ushort)(baseAddr + 3), Name = $"DI_Ch{ch}_ShutdownDelay", DataType = "byte", Value = (byte)1 },
                    new Parameter { ModbusHoldingRegisterAddress = (ushort)(baseAddr + 4), Name = $"DI_Ch{ch}_ShutdownCoilTime", DataType = "byte", Value = (byte)1 },
                    new Parameter { ModbusHoldingRegisterAddress = (ushort)(baseAddr + 5), Name = $"DI_Ch{ch}_Type", DataType = "bool", Value = false },
                    new Parameter { ModbusHoldingRegisterAddress = (ushort)(baseAddr + 25), Name = $"DI_Ch{ch}_Value", DataType = "bool", IsReadOnly = true, Value = false },
                    new Parameter { ModbusHoldingRegisterAddress = (ushort)(baseAddr + 28), Name = $"DI_Ch{ch}_Status", DataType = "byte", IsReadOnly = true, Value = (byte)0 },
                    new Parameter { ModbusHoldingRegisterAddress = (ushort)(baseAddr + 29), Name = $"DI_Ch{ch}_Debounce", DataType = "byte", IsReadOnly = true, Value = (byte)0 },
                    new Parameter { ModbusHoldingRegisterAddress = (ushort)(baseAddr + 30), Name = $"DI_Ch{ch}_TimerDelayShutdown", DataType = "byte", IsReadOnly = true, Value = (byte)0 },
                    new Parameter { ModbusHoldingRegisterAddress = (ushort)(baseAddr + 31), Name = $"DI_Ch{ch}_tmrCoil", DataType = "byte", IsReadOnly = true, Value = (byte)0 },
                    new Parameter { ModbusHoldingRegisterAddress = (ushort)(baseAddr + 75), Name = $"DI_Ch{ch}_Name", DataType = "string", Value = $"Sensor {ch}", MaxLength = 16 }
                });
            }
        }
        
        private void AddModbusCounterParameters(List<Parameter> parameters)
        {
            // These six read-only counters fill addresses 22–27, which lie inside the gap between
            // the general entries at 10 and 40.
            parameters.AddRange(new[]
            {
                new Parameter { ModbusHoldingRegisterAddress = 22, Name = "MBS_ErCount_BadCRC", DataType = "ushort", IsReadOnly = true, Value = (ushort)0 },
                new Parameter { ModbusHoldingRegisterAddress = 23, Name = "MBS_ErCount_PacketTooShort", DataType = "ushort", IsReadOnly = true, Value = (ushort)0 },
                new Parameter { ModbusHoldingRegisterAddress = 24, Name = "MBS_ErCount_WrongAddress", DataType = "ushort", IsReadOnly = true, Value = (ushort)0 },
                new Parameter { ModbusHoldingRegisterAddress = 25, Name = "MBS_ErCount_NotMyAddress", DataType = "ushort", IsReadOnly = true, Value = (ushort)0 },
                new Parameter { ModbusHoldingRegisterAddress = 26, Name = "MBS_ErCount_IllegalAction", DataType = "ushort", IsReadOnly = true, Value = (ushort)0 },
                new Parameter { ModbusHoldingRegisterAddress = 27, Name = "MBS_ErCount_OK", DataType = "ushort", IsReadOnly = true, Value = (ushort)0 },
            });
        }
    }
}
