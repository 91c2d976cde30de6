/*
 * Holds the fixed Modbus register, coil and value numbers and the EEPROM layout that device
 * commands and HEX dumps rely on.
 */
namespace RPMConfV6.DeviceCommandsNS
{
    public static class DeviceCommands
    {
        public const ushort RESET_DEVICE_REGISTER = 6;
        public const ushort RESET_DEVICE_VALUE = 0xDEAD;

        public const ushort READ_FIRMWARE_DEFAULTS_COIL = 10;
        public const ushort READ_CONFIG_FROM_EEPROM_COIL = 11;
        public const ushort SAVE_TO_EEPROM_COIL = 12;

        /// <summary>
        /// Its upper 16 bits are 0x0001, the extended address that HexFileService writes into every
        /// HEX file it creates.
        /// </summary>
        public const int EEPROM_START_ADDRESS = 0x1E000;
        public const ushort EEPROM_MODBUS_BASE_ADDRESS = 100;
        public const int EEPROM_TOTAL_BYTES = 1024; // 64 blocks of 16 bytes
        public const int EEPROM_BLOCK_SIZE = 16; // 4 words of 4 bytes
    }
}
