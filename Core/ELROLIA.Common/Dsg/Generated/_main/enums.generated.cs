/*
 * Names byte- and word-sized codes for antenna choice, bad-packet reasons, boot and flash modes
 * and results, status flag words, radio packet types, and CAN settings, commands and states. Only
 * the enums marked FlagsAttribute are meant to combine bits. The others are single values compared
 * whole, and 0 is their default whenever a zeroed buffer is cast.
 */
namespace ELROLIA.Common.Dsg.Generated._main {
    /// <summary>
    /// Values 0–7 are mutually exclusive choices; one byte holds exactly one of them.
    /// </summary>
    public enum ANTENNA_SELECT : byte {
        AUTO=0b0000,
        INTERNAL=0b0001,
        EXTERNAL=0b0010,
        RANDOM_BOTH=0b0011,
        AUTO_TEST_MODE=0b0100,
        // The firmware definitions in the tree lack the next three; the app writes them, so their values are assumed.
        ANTENNA_SS_PREF=0b0101,
        ANTENNA_GAIN_PREF=0b0110,
        ANTENNA_COMBINED=0b0111,
    }
    /// <summary>
    /// These are not flags: 0b0111 and 0b1001 have several bits set, so compare the whole value
    /// rather than testing bits.
    /// </summary>
    public enum BAD_PACKET_REASON : byte {
        UNDEFINED=0b0000,
        CRC=0b0001,
        BAD_LEN_DMA=0b0010,
        BAD_LEN_OUT_OF_RANGE=0b0100,
        BAD_SLOT_ID=0b0111,
        FRAME_COUNTER=0b1000,
        PACKET_CHECK=0b1001,
    }
    public enum BBLBP_MODE : byte {
        NORMAL=0b0000,
        VIA_SMALL_INTO_BBL=0b0001,
        VIA_SMALL_INTO_FW=0b0010,
    }
    [System.FlagsAttribute]
    public enum BBL_UF_FLAGS : byte {
        None = 0b0000_0000,
        MERGE_PRODUCTION_DATA=0b0000_0001,
        NO_BOOTLOADER=0b0000_0010,
        // Not in the definitions: the assumed values of Serial.Data.Dsg.BBL_UF_FLAGS, for SimplifierV07.
        Finalize=(byte)Serial.Data.Dsg.BBL_UF_FLAGS.Finalize,
        CardFlash=(byte)Serial.Data.Dsg.BBL_UF_FLAGS.CardFlash,
    }
    [System.FlagsAttribute]
    public enum BL_IFACE_FLAGS : uint {
        None = 0x0000_0000,
        BAD_FW_CHECK=0x0000_0001,
        BAD_PD=0x0000_0002,
        BAD_UPPPER_FW_CHECK=0x0000_0004,
    }
    public enum BOOTY_FLASH_MODE : byte {
        NORMAL=0b0000,
        BOOTLOADER=0b0001,
        BOOTLOADER_KEEP_KEY0=0b0010,
        BOOTLOADER_NEW_PD=0b0011,
    }
    /// <summary>
    /// The underlying type is signed, so any byte value, negative ones included, can be cast in
    /// even though only 0 and 1 have names.
    /// </summary>
    public enum BOOTY_FLASH_RETURN : sbyte {
        OK=0b0000,
        OK_AFTER_REBOOT=0b0001,
    }
    [System.FlagsAttribute]
    public enum C2C_FLAGS1TO2 : uint {
        None = 0b0000_0000_0000_0000_0000_0000_0000_0000,
        RESTART=0b0000_0000_0000_0000_0000_0000_0000_0001,
        RLY_PWR_ON=0b0000_0000_0000_0000_0000_0000_0000_0010,
        SIO_PWR_ON=0b0000_0000_0000_0000_0000_0000_0000_0100,
        SIO_SHORT_CIRCUIT=0b0000_0000_0000_0000_0000_0000_0000_1000,
        CAN_TX_DISABLE=0b0000_0000_0000_0000_0000_0000_0001_0000,
        EN_PLUS12V_C1=0b0000_0000_0000_0000_0000_0000_0010_0000,
        EN_PLUS12V_C2=0b0000_0000_0000_0000_0000_0000_0100_0000,
        _NOT_USED=0b0000_0000_0000_0000_0000_0001_0000_0000,
        C2_3V3_STABLE_BIT0=0b0000_0000_0000_0001_0000_0000_0000_0000,
        C2_3V3_STABLE_BIT1=0b0000_0000_0000_0010_0000_0000_0000_0000,
        C2_3V3_STABLE_BIT2=0b0000_0000_0000_0100_0000_0000_0000_0000,
        REQUEST_RELOAD_PWR_RELATE=0b1000_0000_0000_0000_0000_0000_0000_0000,
    }
    [System.FlagsAttribute]
    public enum C2C_FLAGS2TO1 : uint {
        None = 0b0000_0000_0000_0000_0000_0000_0000_0000,
        IN_RUNNING=0b0000_0000_0000_0000_0000_0000_0000_0001,
        RESTART=0b0000_0000_0000_0000_0000_0000_0000_0010,
        REL_ON=0b0000_0000_0000_0000_0000_0000_0000_0100,
        EN_PLUS12V_C2=0b0000_0000_0000_0000_0000_0000_0000_1000,
        C1_3V3_STABLE_BIT0=0b0000_0000_0000_0000_0000_0010_0000_0000,
        C1_3V3_STABLE_BIT1=0b0000_0000_0000_0000_0000_0100_0000_0000,
        C1_3V3_STABLE_BIT2=0b0000_0000_0000_0000_0000_1000_0000_0000,
        REL_PWR_STABLE_BIT0=0b0000_0000_0000_0000_0001_0000_0000_0000,
        REL_PWR_STABLE_BIT1=0b0000_0000_0000_0000_0010_0000_0000_0000,
        REL_PWR_STABLE_BIT2=0b0000_0000_0000_0000_0100_0000_0000_0000,
        SIO_PWR_STABLE_BIT0=0b0000_0000_0000_0000_1000_0000_0000_0000,
        SIO_PWR_STABLE_BIT1=0b0000_0000_0000_0001_0000_0000_0000_0000,
        SIO_PWR_STABLE_BIT2=0b0000_0000_0000_0010_0000_0000_0000_0000,
        EN_PLUS12V_C1_STABLE_BIT0=0b0000_0000_0000_0100_0000_0000_0000_0000,
        EN_PLUS12V_C1_STABLE_BIT1=0b0000_0000_0000_1000_0000_0000_0000_0000,
        EN_PLUS12V_C1_STABLE_BIT2=0b0000_0000_0001_0000_0000_0000_0000_0000,
        EN_PLUS12V_C2_STABLE_BIT0=0b0000_0000_0010_0000_0000_0000_0000_0000,
        EN_PLUS12V_C2_STABLE_BIT1=0b0000_0000_0100_0000_0000_0000_0000_0000,
        EN_PLUS12V_C2_STABLE_BIT2=0b0000_0000_1000_0000_0000_0000_0000_0000,
        GOT_UPPER_FRAME_COUNTER=0b0000_0001_0000_0000_0000_0000_0000_0000,
        RESPOND_RELOAD_PWR_RELATE=0b1000_0000_0000_0000_0000_0000_0000_0000,
    }
    [System.FlagsAttribute]
    public enum C2C_GBC_FLAGS : byte {
        None = 0b0000_0000,
        CRC_OK=0b0000_0001,
        HAS_PKT=0b0000_0001,
    }
    [System.FlagsAttribute]
    public enum C2C_RADIO_INFO_FLAGS : byte {
        None = 0b0000_0000,
        SHOULD_TX_RADIO=0b0000_0001,
        RX_PACKET_OK_TO_USE=0b0000_0010,
        RX_PACKET_CRC_OK=0b0000_0100,
    }
    /// <summary>
    /// Whole-byte patterns, not flags: 0x05, 0x55, 0x5A, 0xA5 and 0xFF. A zeroed byte reads as
    /// INVALID.
    /// </summary>
    public enum C2C_RADIO_PKT_DATA_TYP : byte {
        INVALID=0b0000_0000,
        TIMERS=0b0000_0101,
        SMALL=0b0101_0101,
        NRML_START=0b0101_1010,
        NRML_MIDDLE=0b1010_0101,
        NRML_END=0b1111_1111,
    }
    public enum CAN_CFG_CMD_ID : byte {
        UNSPECIFIED=0,
        START_OUT_XFER=1,
        START_IN_XFER=2,
        PING=0x10,
        RESET_CYNOTO_STATE=0x80,
    }
    public enum CAN_CFG_DEVICE_TYPE : byte {
        UNSPECIFIED=0,
        SIMPLIFIER=1,
        GATEWAY=2,
    }
    /// <summary>
    /// DISABLED sits at 0xFF, apart from the sequential states 0–5.
    /// </summary>
    public enum CAN_CFG_STATE : byte {
        INACTIVE=0,
        WAITING=1,
        READY=2,
        OUT_XFER_ACTIVE=3,
        OUT_XFER_RX_CRC=4,
        IN_XFER_ACTIVE=5,
        DISABLED=0xFF,
    }
    [System.FlagsAttribute]
    public enum CAN_CONFIG_OPTIONS : ushort {
        None = 0,
        TX_MAILBOX_FIFO=0x0001,
        NO_AUTO_RETRANSMISSION=0x0002,
        AUTO_BUS_OFF_RECOVERY=0x0004,
        LOOPBACK_MODE=0x0008,
        SILENT_MODE=0x0010,
        DISABLE_ERROR_IRQS=0x0020,
    }
    public enum CAN_INTERFACE_MODE : byte {
        DISABLED=0,
        SIMPLECAN=1,
        RADIOCAN=2,
    }
    [System.FlagsAttribute]
    public enum CAN_MESSAGE_FLAGS : byte {
        None = 0b0000_0000,
        EXTENDED=0b0000_0001,
        REMOTE=0b0000_0010,
        TIME_TRIGGERED=0b0000_0100,
    }
    /// <summary>
    /// TUNNELING is 17 (0x11), not the next value after 2.
    /// </summary>
    public enum CAN_PERIPHERAL_MODE : byte {
        DISABLED=0,
        NORMAL_ENABLED=1,
        SILENT_SCANNING=2,
        TUNNELING=17,
    }
}
