/*
 * Holds one device configuration as a list of parameters and finds a parameter by name or by
 * holding-register address, returning the first match or null.
 */
using System.Collections.Generic;
using System.Linq;

namespace JalmeZa.Core
{
    public class ConfigurationModel
    {
        public string DeviceModel { get; set; }
        public string Version { get; set; }
        public List<Parameter> Parameters { get; set; } = new List<Parameter>();

        public Parameter GetParameter(string name)
        {
            return Parameters.FirstOrDefault(p => p.Name == name);
        }

        public Parameter GetParameter(ushort address)
        {
            return Parameters.FirstOrDefault(p => p.ModbusHoldingRegisterAddress == address);
        }
    }
}
