/*
 * Byte-backed V06 codes: CMD_PRG_TYPE names program types, with FIRMWARE and FIRMWARE_SLICE_1
 * sharing 0x01 as aliases, and DONGLE_SETTINGS_FLAGS holds five combinable single-bit settings.
 */
namespace ELROLIA.Common.Dsg.Generated.V06 {
    public enum CMD_PRG_TYPE : byte {
        CONFIGURATION=0x10,
        FIRMWARE=0x01,
        FIRMWARE_SLICE_1=0x01,
        FIRMWARE_SLICE_2=0x02,
        FIRMWARE_SLICE_3=0x03,
        FIRMWARE_SLICE_4=0x04,
        FIRMWARE_NO_PDATA_OVERWRITE=0x81,
    }
    [System.FlagsAttribute]
    public enum DONGLE_SETTINGS_FLAGS : byte {
        None = 0x00,
        RESET_FIFO_ON_TX=0x01,
        KEEP_BAD_CRC=0x02,
        ENABLE_IDLE_TIMEOUT=0x04,
        RESET_TIME_ON_TX=0x08,
        RETRIEVE=0x10,
    }
}
