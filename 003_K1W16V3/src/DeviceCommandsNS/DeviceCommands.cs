namespace K1W16V3.DeviceCommandsNS
{
    /// <summary>
    /// Fixed Modbus addresses, command values and EEPROM layout for the device.
    /// </summary>
    public static class DeviceCommands
    {
        public const ushort RESET_DEVICE_REGISTER = 50; // Ou o registrador que for o de comando
        /// <summary>
        /// The reset fires only when this exact value is written to the reset register.
        /// </summary>
        public const ushort RESET_DEVICE_VALUE = 0xDEAD; // Valor mágico para acionar o reset.

        // --- COMANDOS ESPECIAIS VIA COILS ---
        public const ushort READ_FIRMWARE_DEFAULTS_COIL = 0x0101; // Lê Padrão de Firmware
        public const ushort READ_CONFIG_FROM_EEPROM_COIL = 0x0102; // Lê da EEPROM
        public const ushort SAVE_TO_EEPROM_COIL = 0x0100; // Grava na EEPROM
        public const ushort ACK_ALARMS_COIL = 0x00FF; //Reseta alarmes

        // EEPROM start address in factory bank
        public const int EEPROM_START_ADDRESS = 0x1E000; // 122880

        // Modbus start address in factory bank
        public const ushort EEPROM_MODBUS_BASE_ADDRESS = 100;

        public const int EEPROM_TOTAL_BYTES = 1024;
        /// <summary>
        /// 1024 / 16 gives 64 blocks of 16 bytes.
        /// </summary>
        public const int EEPROM_BLOCK_SIZE = 16;
    }
}
