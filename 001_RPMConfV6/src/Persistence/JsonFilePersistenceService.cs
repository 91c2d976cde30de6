/*
 * Saves a configuration model to disk as indented JSON and loads it back. When the file is
 * missing, loading falls back to a built-in register map. After loading, any parameter value that
 * comes back as a raw JsonElement is converted to the CLR type named by its DataType string. That
 * conversion keeps loaded values in the same form as the defaults, which are built with exact
 * byte, ushort and bool casts. The default map is also available directly through
 * GetDefaultConfiguration.
 */
using JalmeZa.Core;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Threading.Tasks;

namespace RPMConfV6.Persistence
{
    /// <summary>
    /// Holds no fields, so one instance can serve any number of files and calls.
    /// </summary>
    public class JsonFilePersistenceService : IConfigPersistenceService
    {
        /// <summary>
        /// Serialization runs on the calling thread, and only the file write is moved to a
        /// thread-pool thread. File.WriteAllText replaces any existing file at filePath.
        /// </summary>
        public async Task SaveAsync(ConfigurationModel model, string filePath)
        {
            // Only indentation is set, so property names are written as declared on the model, and
            // Load reads them back with default options.
            var options = new JsonSerializerOptions { WriteIndented = true };
            string jsonString = JsonSerializer.Serialize(model, options);
            await Task.Run(() => File.WriteAllText(filePath, jsonString));
        }

        /// <summary>
        /// A missing file gives the default map instead of an error. An existing file is
        /// deserialized and then its parameter values are normalised.
        /// </summary>
        public async Task<ConfigurationModel> LoadAsync(string filePath)
        {
            // Each call builds a new default model, so the caller may change the result without
            // affecting later loads.
            if (!File.Exists(filePath)) 
            {
                // If default file doesn't exist, return an empty/default model to avoid crashing
                return CreateDefaultConfiguration();
            }

            // The blocking read runs on a thread-pool thread; an unreadable file still throws to
            // the caller.
            string jsonString = await Task.Run(() => File.ReadAllText(filePath));
            // Malformed JSON throws JsonException here, and a file that contains only null yields
            // a null model, which the guard below lets through.
            var model = JsonSerializer.Deserialize<ConfigurationModel>(jsonString);
            
            // Re-cast values to correct base types since JsonElement is naturally read back from Deserialization
            if (model?.Parameters != null)
            {
                // Only values that arrive as JsonElement are converted; values already holding a
                // typed object are left as they are.
                foreach (var param in model.Parameters)
                {
                    if (param.Value is JsonElement element)
                    {
                        // A failed conversion leaves that parameter's JsonElement in place, and
                        // the loop goes on to the next parameter.
                        try
                        {
                            // DataType is matched case-sensitively; any name other than the five
                            // below leaves the JsonElement unchanged.
                            switch (param.DataType)
                            {
                                // GetByte throws for numbers outside 0-255 or with a fraction, so
                                // a stored 300 stays a JsonElement.
                                case "byte": param.Value = element.GetByte(); break;
                                // GetUInt16 accepts whole numbers from 0 to 65535; a negative
                                // value such as -1 throws and is kept as the element.
                                case "ushort": param.Value = element.GetUInt16(); break;
                                // GetBoolean accepts only JSON true or false; a stored 1 or "true"
                                // throws and is kept as the element.
                                case "bool": param.Value = element.GetBoolean(); break;
                                // GetSingle reads any JSON number as float, so 5000 becomes 5000f,
                                // though it may lose precision for very long numbers.
                                case "float": param.Value = element.GetSingle(); break;
                                // GetString returns null for JSON null and throws for numbers or
                                // booleans.
                                case "string": param.Value = element.GetString(); break;
                            }
                        }
                        catch (Exception) 
                        {
                            // Keep original string/value if casting fails
                        }
                    }
                }
            }
            // This may be null, as described for the deserialize step, so callers should check it.
            return model;
        }
        
        /// <summary>
        /// Gives callers the same built-in map that LoadAsync falls back to, as a new instance each
        /// time.
        /// </summary>
        public ConfigurationModel GetDefaultConfiguration()
        {
            return CreateDefaultConfiguration();
        }

        /// <summary>
        /// Builds the register map with 55 entries at addresses 0-4, 8, 10-18, 20-27, 30-37, 40-47,
        /// 50-57 and 80-87. The addresses in between are not defined.
        /// </summary>
        private ConfigurationModel CreateDefaultConfiguration()
        {
            // The four relay channels R0 to R3 repeat the same eight fields at bases 20, 30, 40
            // and 50. Within each base, offsets 0 to 5 are writable and offsets 6 and 7 are
            // read-only. Each Value is cast to the exact type named in DataType, for example
            // (ushort)240, so the defaults match what LoadAsync produces after conversion.
            return new ConfigurationModel
            {
                DeviceModel = "Placa RPM",
                Version = "6.0",
                Parameters = new List<Parameter>
                {
    new Parameter { ModbusHoldingRegisterAddress = 0, Name = "SID", DataType = "ushort", Description = "Software ID. Gives the software version number", Value = (ushort)0, IsReadOnly = true },
    new Parameter { ModbusHoldingRegisterAddress = 1, Name = "BID", DataType = "ushort", Description = "Board ID. Gives the hardware ID and version number", Value = (ushort)0, IsReadOnly = true },
    new Parameter { ModbusHoldingRegisterAddress = 2, Name = "Modo_medida", DataType = "byte", Description = "Modo de medida de la placa", Value = (byte)0, IsReadOnly = false },
    new Parameter { ModbusHoldingRegisterAddress = 3, Name = "Dientes", DataType = "ushort", Description = "Cantidad de pulsos por vuelta", Value = (ushort)1, IsReadOnly = false },
    new Parameter { ModbusHoldingRegisterAddress = 4, Name = "MBS_Address", DataType = "byte", Description = "Modifica la dirección Modbus del módulo", Value = (byte)1, IsReadOnly = false },
    new Parameter { ModbusHoldingRegisterAddress = 8, Name = "BaudRate", DataType = "ushort", Description = "Setea la velocidad del puerto serie", Value = (ushort)0, IsReadOnly = false },
    new Parameter { ModbusHoldingRegisterAddress = 10, Name = "MBS_ErCount_BadCRC", DataType = "ushort", Description = "Contador de paquetes Modbus con error de CRC", Value = (ushort)0, IsReadOnly = true },
    new Parameter { ModbusHoldingRegisterAddress = 11, Name = "MBS_ErCount_PacketTooShort", DataType = "ushort", Description = "Contador de paquetes Modbus con error de muy corto", Value = (ushort)0, IsReadOnly = true },
    new Parameter { ModbusHoldingRegisterAddress = 12, Name = "MBS_ErCount_WrongAddress", DataType = "ushort", Description = "Contador de paquetes Modbus con error de dirección", Value = (ushort)0, IsReadOnly = true },
    new Parameter { ModbusHoldingRegisterAddress = 13, Name = "MBS_ErCount_NotMyAddress", DataType = "ushort", Description = "Contador de paquetes Modbus con error de 'no para mi'", Value = (ushort)0, IsReadOnly = true },
    new Parameter { ModbusHoldingRegisterAddress = 14, Name = "MBS_ErCount_IllegalAction", DataType = "ushort", Description = "Contador de paquetes Modbus con error de Func.", Value = (ushort)0, IsReadOnly = true },
    new Parameter { ModbusHoldingRegisterAddress = 15, Name = "MBS_ErCount_OK", DataType = "ushort", Description = "Contador de paquetes Modbus sin errores", Value = (ushort)0, IsReadOnly = true },
    new Parameter { ModbusHoldingRegisterAddress = 16, Name = "RPM", DataType = "ushort", Description = "Valor instantaneo de RPM", Value = (ushort)0, IsReadOnly = true },
    new Parameter { ModbusHoldingRegisterAddress = 17, Name = "Modo_M_Actual", DataType = "byte", Description = "Indica el modo seleccionado actualmente", Value = (byte)0, IsReadOnly = true },
    new Parameter { ModbusHoldingRegisterAddress = 18, Name = "75p_activo", DataType = "bool", Description = "Indica si esta activo el modo simul. 75%", Value = false, IsReadOnly = true },
    new Parameter { ModbusHoldingRegisterAddress = 20, Name = "R0_RPM_sp", DataType = "ushort", Description = "RPM set-point del relay", Value = (ushort)240, IsReadOnly = false },
    new Parameter { ModbusHoldingRegisterAddress = 21, Name = "R0_Hysteresis", DataType = "ushort", Description = "Hysteresis del relay (en RPM)", Value = (ushort)20, IsReadOnly = false },
    new Parameter { ModbusHoldingRegisterAddress = 22, Name = "R0_Delay_On", DataType = "byte", Description = "Delay entre que RPM>sp y el relay se enciende", Value = (byte)5, IsReadOnly = false },
    new Parameter { ModbusHoldingRegisterAddress = 23, Name = "R0_Delay_Off", DataType = "byte", Description = "Delay entre que RPM < (RPM_sp-hysteresis) y el relay se apaga", Value = (byte)1, IsReadOnly = false },
    new Parameter { ModbusHoldingRegisterAddress = 24, Name = "R0_Tipo", DataType = "byte", Description = "Tipo de relay", Value = (byte)1, IsReadOnly = false },
    new Parameter { ModbusHoldingRegisterAddress = 25, Name = "R0_T_On", DataType = "byte", Description = "Tiempo para modo", Value = (byte)0, IsReadOnly = false },
    new Parameter { ModbusHoldingRegisterAddress = 26, Name = "R0_Status", DataType = "byte", Description = "Estado del canal", Value = (byte)0, IsReadOnly = true },
    new Parameter { ModbusHoldingRegisterAddress = 27, Name = "R0_timer", DataType = "byte", Description = "Timer para encendido y apagado, en los estados 1 y 3", Value = (byte)0, IsReadOnly = true },
    new Parameter { ModbusHoldingRegisterAddress = 30, Name = "R1_RPM_sp", DataType = "ushort", Description = "RPM set-point del relay", Value = (ushort)400, IsReadOnly = false },
    new Parameter { ModbusHoldingRegisterAddress = 31, Name = "R1_Hysteresis", DataType = "ushort", Description = "Hysteresis del relay (en RPM)", Value = (ushort)50, IsReadOnly = false },
    new Parameter { ModbusHoldingRegisterAddress = 32, Name = "R1_Delay_On", DataType = "byte", Description = "Delay entre que RPM>sp y el relay se enciende", Value = (byte)1, IsReadOnly = false },
    new Parameter { ModbusHoldingRegisterAddress = 33, Name = "R1_Delay_Off", DataType = "byte", Description = "Delay entre que RPM < (RPM_sp-hysteresis) y el relay se apaga", Value = (byte)2, IsReadOnly = false },
    new Parameter { ModbusHoldingRegisterAddress = 34, Name = "R1_Tipo", DataType = "byte", Description = "Tipo de relay", Value = (byte)1, IsReadOnly = false },
    new Parameter { ModbusHoldingRegisterAddress = 35, Name = "R1_T_On", DataType = "byte", Description = "Tiempo para modo", Value = (byte)0, IsReadOnly = false },
    new Parameter { ModbusHoldingRegisterAddress = 36, Name = "R1_Status", DataType = "byte", Description = "Estado del canal", Value = (byte)0, IsReadOnly = true },
    new Parameter { ModbusHoldingRegisterAddress = 37, Name = "R1_timer", DataType = "byte", Description = "Timer para encendido y apagado, en los estados 1 y 3", Value = (byte)0, IsReadOnly = true },
    new Parameter { ModbusHoldingRegisterAddress = 40, Name = "R2_RPM_sp", DataType = "ushort", Description = "RPM set-point del relay", Value = (ushort)5000, IsReadOnly = false },
    new Parameter { ModbusHoldingRegisterAddress = 41, Name = "R2_Hysteresis", DataType = "ushort", Description = "Hysteresis del relay (en RPM)", Value = (ushort)0, IsReadOnly = false },
    new Parameter { ModbusHoldingRegisterAddress = 42, Name = "R2_Delay_On", DataType = "byte", Description = "Delay entre que RPM>sp y el relay se enciende", Value = (byte)0, IsReadOnly = false },
    new Parameter { ModbusHoldingRegisterAddress = 43, Name = "R2_Delay_Off", DataType = "byte", Description = "Delay entre que RPM < (RPM_sp-hysteresis) y el relay se apaga", Value = (byte)0, IsReadOnly = false },
    new Parameter { ModbusHoldingRegisterAddress = 44, Name = "R2_Tipo", DataType = "byte", Description = "Tipo de relay", Value = (byte)0, IsReadOnly = false },
    new Parameter { ModbusHoldingRegisterAddress = 45, Name = "R2_T_On", DataType = "byte", Description = "Tiempo para modo", Value = (byte)0, IsReadOnly = false },
    new Parameter { ModbusHoldingRegisterAddress = 46, Name = "R2_Status", DataType = "byte", Description = "Estado del canal", Value = (byte)0, IsReadOnly = true },
    new Parameter { ModbusHoldingRegisterAddress = 47, Name = "R2_timer", DataType = "byte", Description = "Timer para encendido y apagado, en los estados 1 y 3", Value = (byte)0, IsReadOnly = true },
    new Parameter { ModbusHoldingRegisterAddress = 50, Name = "R3_RPM_sp", DataType = "ushort", Description = "RPM set-point del relay", Value = (ushort)5000, IsReadOnly = false },
    new Parameter { ModbusHoldingRegisterAddress = 51, Name = "R3_Hysteresis", DataType = "ushort", Description = "Hysteresis del relay (en RPM)", Value = (ushort)0, IsReadOnly = false },
    new Parameter { ModbusHoldingRegisterAddress = 52, Name = "R3_Delay_On", DataType = "byte", Description = "Delay entre que RPM>sp y el relay se enciende", Value = (byte)0, IsReadOnly = false },
    new Parameter { ModbusHoldingRegisterAddress = 53, Name = "R3_Delay_Off", DataType = "byte", Description = "Delay entre que RPM < (RPM_sp-hysteresis) y el relay se apaga", Value = (byte)0, IsReadOnly = false },
    new Parameter { ModbusHoldingRegisterAddress = 54, Name = "R3_Tipo", DataType = "byte", Description = "Tipo de relay", Value = (byte)0, IsReadOnly = false },
    new Parameter { ModbusHoldingRegisterAddress = 55, Name = "R3_T_On", DataType = "byte", Description = "Tiempo para modo", Value = (byte)0, IsReadOnly = false },
    new Parameter { ModbusHoldingRegisterAddress = 56, Name = "R3_Status", DataType = "byte", Description = "Estado del canal", Value = (byte)0, IsReadOnly = true },
    new Parameter { ModbusHoldingRegisterAddress = 57, Name = "R3_timer", DataType = "byte", Description = "Timer para encendido y apagado, en los estados 1 y 3", Value = (byte)0, IsReadOnly = true },
    new Parameter { ModbusHoldingRegisterAddress = 80, Name = "LiveStatus_r0", DataType = "byte", Description = "Estado del canal", Value = (byte)0, IsReadOnly = true },
    new Parameter { ModbusHoldingRegisterAddress = 81, Name = "LiveStatus_r1", DataType = "byte", Description = "Estado del canal", Value = (byte)0, IsReadOnly = true },
    new Parameter { ModbusHoldingRegisterAddress = 82, Name = "LiveStatus_r2", DataType = "byte", Description = "Estado del canal", Value = (byte)0, IsReadOnly = true },
    new Parameter { ModbusHoldingRegisterAddress = 83, Name = "LiveStatus_r3", DataType = "byte", Description = "Estado del canal", Value = (byte)0, IsReadOnly = true },
    new Parameter { ModbusHoldingRegisterAddress = 84, Name = "Livetmr_r0", DataType = "byte", Description = "Timer para encendido y apagado, en los estados 1 y 3", Value = (byte)0, IsReadOnly = true },
    new Parameter { ModbusHoldingRegisterAddress = 85, Name = "Livetmr_r1", DataType = "byte", Description = "Timer para encendido y apagado, en los estados 1 y 3", Value = (byte)0, IsReadOnly = true },
    new Parameter { ModbusHoldingRegisterAddress = 86, Name = "Livetmr_r2", DataType = "byte", Description = "Timer para encendido y apagado, en los estados 1 y 3", Value = (byte)0, IsReadOnly = true },
    new Parameter { ModbusHoldingRegisterAddress = 87, Name = "Livetmr_r3", DataType = "byte", Description = "Timer para encendido y apagado, en los estados 1 y 3", Value = (byte)0, IsReadOnly = true },
                }
            };
        }
    }
}
