/*
 * Fixed-width enums for bootloader and flash modes, CAN configuration commands, states, options
 * and transfers, CPU identification, memory areas, probe status, resets and file transfers. Each
 * explicit underlying type sets how many bytes a value takes when cast to its integer. The [Flags]
 * enums are bit sets combined with |. The rest name single values, often sparse, so casting an
 * arbitrary number can give a value with no name.
 */
using System;

namespace Util.Garvevex.main_cmds
{
    public enum BBLBP_MODE : byte
    {
        NORMAL = 0,
        VIA_SMALL_INTO_BBL,
        VIA_SMALL_INTO_FW,
    }

    [Flags]
    public enum BBL_UF_FLAGS : byte
    {
        None                    = 0,
        MERGE_PRODUCTION_DATA   = 1 << 0,
        NO_BOOTLOADER           = 1 << 1,
    }

    [Flags]
    public enum BL_IFACE_FLAGS : UInt32
    {
        None                    = 0,
        BAD_FW_CHECK            = 1 << 0,
        BAD_PD                  = 1 << 1,
        BAD_UPPPER_FW_CHECK     = 1 << 2,
    }

    public enum BOOTY_FLASH_MODE : byte
    {
        NORMAL = 0,
        BOOTLOADER,
        BOOTLOADER_KEEP_KEY0,
        BOOTLOADER_NEW_PD,
    }

    /// <summary>
    /// A signed byte underlies it, so values down to -128 fit, though only 0 and 1 are named.
    /// </summary>
    public enum BOOTY_FLASH_RETURN : sbyte
    {
        OK = 0,
        OK_AFTER_REBOOT,
    }

    /// <summary>
    /// Command ids are sparse: 1 and 2 start transfers, then come 0x10 and 0x80, and other byte
    /// values have no name.
    /// </summary>
    public enum CAN_CFG_CMD_ID : byte
    {
        UNSPECIFIED         = 0,
        START_OUT_XFER      = 1,
        START_IN_XFER       = 2,
        PING                = 0x10,
        RESET_CYNOTO_STATE   = 0x80,
    }

    public enum CAN_CFG_DEVICE_TYPE : byte
    {
        UNSPECIFIED = 0,
        SIMPLIFIER,
        GATEWAY,
    }

    public enum CAN_CFG_STATE : byte
    {
        INACTIVE = 0,
        WAITING,
        READY,
        OUT_XFER_ACTIVE,
        OUT_XFER_RX_CRC,
        IN_XFER_ACTIVE,
        /// <summary>
        /// DISABLED sits at 0xFF, apart from the consecutive states 0 to 5, so a range check on 0
        /// to 5 leaves it out.
        /// </summary>
        DISABLED = 0xFF,
    }

    [Flags]
    public enum CAN_CONFIG_OPTIONS : UInt16
    {
        None                    = 0,
        TX_MAILBOX_FIFO         = 1 << 0,
        NO_AUTO_RETRANSMISSION  = 1 << 1,
        AUTO_BUS_OFF_RECOVERY   = 1 << 2,
        LOOPBACK_MODE           = 1 << 3,
        SILENT_MODE             = 1 << 4,
        DISABLE_ERROR_IRQS      = 1 << 5,
    }

    [Flags]
    public enum CAN_MESSAGE_FLAGS : byte
    {
        None            = 0,
        EXTENDED        = 1 << 0,
        REMOTE          = 1 << 1,
        TIME_TRIGGERED  = 1 << 2,
    }

    public enum CAN_PERIPHERAL_MODE : byte
    {
        DISABLED        = 0,
        NORMAL_ENABLED  = 1,
        SILENT_SCANNING = 2,
        TUNNELING       = 0x11,
    }

    [Flags]
    public enum CAN_XFER_FLAGS : byte
    {
        None                = 0,
        AUTO_START_IN_AFTER = 1 << 0,
        CRC                 = 1 << 1,
    }

    /// <summary>
    /// Transfer type ids are sparse, but the three GW_ ones are consecutive, 0x90 to 0x92.
    /// </summary>
    public enum CAN_XFER_TYPE : byte
    {
        NONE                    = 0,
        ECHO                    = 0x10,
        CYNOTO                   = 0x84,
        GW_FILE_START           = 0x90,
        GW_FILE_DATA            = 0x91,
        GW_FIRMWARE_VERSIONS    = 0x92,
    }

    public enum CPU_FAMILY : UInt16
    {
        STM32 = 100,
        GD32  = 200,
    }

    /// <summary>
    /// Each sub-family lies in its family's hundred: STM32 (100) spans 100 to 102 and GD32 (200)
    /// spans 200 and 201, so value / 100 * 100 gives the family value.
    /// </summary>
    public enum CPU_SUB_FAMILY : UInt16
    {
        STM32F0  = 100,
        STM32L0  = 101,
        STM32G0  = 102,
        GD32F105 = 200,
        GD32F13X = 201,
    }

    /// <summary>
    /// Three names share 0 but name different parts, so a CPU_TYPE value cannot identify a part by
    /// itself, and turning 0 into text may give any of the three names.
    /// </summary>
    public enum CPU_TYPE : byte
    {
        STM32G070RBT6   = 0,
        GD32F105VC      = 0,
        GD32F130G4      = 0,
        GD32F130R8      = 1,
        GD32F130G8      = 2,
    }

    public enum GET_INFO_TYPE : byte
    {
        UNIT_INFO_STRUCT = 0,
        FW_INFO_STRUCT,
        BL_INFO,
    }

    public enum MEMORY_AREA : byte
    {
        FIRMWARE_MEMMAP     = 1,
        LOGIC_MEMMAP        = 2,
        LOGIC_HEADER        = 100,
        LOGIC_HEADER_RAW    = 101,
    }

    public enum PDESCR_FLASH_BLK_SIZE : byte
    {
        UNDEF_2KB = 0,
    }

    public enum PICO_LED_MODE : byte
    {
        OFF = 0,
        NODE_STATUS_AND_PROGRESS,
        ONE_COLOR,
        BLINK_COLOR,
    }

    /// <summary>
    /// Bits 0 to 8 and 13 to 15 are named, bits 9 to 12 are not. For example IN_BIG_BOOTLOADER |
    /// ROUTING_OK is 0x000A, and BOOTY alone is 0x8000, the top bit of the UInt16.
    /// </summary>
    [Flags]
    public enum PROBE_OP_FLAGS : UInt16
    {
        None                    = 0,
        IN_SMALL_BOOTLOADER     = 1 << 0,
        IN_BIG_BOOTLOADER       = 1 << 1,
        SETTINGS_WRITE_OK       = 1 << 2,
        ROUTING_OK              = 1 << 3,
        NORMAL_OP               = 1 << 4,
        FATAL_ERROR             = 1 << 5,
        HALF_DUPLEX             = 1 << 6,
        RESTART_NEEDS_FF        = 1 << 7,
        FLOW_CTRL               = 1 << 8,
        ANS_AFTER_RESET         = 1 << 13,
        CANNOT_RUN_FW           = 1 << 14,
        BOOTY                   = 1 << 15,
    }

    [Flags]
    public enum PROD_DESCR_FLAGS : UInt32
    {
        None                = 0,
        CAN_FORWARD         = 1 << 0,
        FORWARD_FLOW_CTRL   = 1 << 1,
    }

    [Flags]
    public enum RESET_FLAGS : UInt16
    {
        None                    = 0,
        OLD_REPLY_AFTER_RESET   = 1 << 0,
        SET_QLOG_FILTERS        = 1 << 1,
    }

    /// <summary>
    /// Single values, not flags: NO_RESET is 0, COLD_RESET is all ones, and WATCHDOG_RESET and the
    /// three error resets sit just below it, at 0xFFFFFFFE and 0xFFFFFF01 to 0xFFFFFF03. Values
    /// above 0x7FFFFFFF need the UInt32 base to fit.
    /// </summary>
    public enum RESET_MAGIC_TYPE : UInt32
    {
        BOOTY_INTO_SMALLBOOT        = 0x02020202,
        BOOTY_INTO_FW               = 0x03030303,
        BOOTY_NO_ANS_RESET          = 0x04040404,
        BOOTY_XOR_MAGIC             = 0xAA55FF00,
        BOOTY_INTO_BIGBOOT          = 0x0D0D0D0D,
        CMD_INTO_BOOTLOADER         = 0x64646464,
        RESTART_IN_BOOTLOADER       = 0x0E499B4A,
        RESTART_WARM                = 0x6258AF7E,
        RESTART_IN_CONFIG_MODE      = 0xB773B7AC,
        RESTART_WARM_NO_ANSWER      = 0x7B8B7A35,
        RESTART_WARM_ERR_INJECTED   = 0x3621E5DB,
        RESTART_IN_CANBUS_DONGLE    = 0xD485AA29,
        NO_RESET                    = 0,
        COLD_RESET                  = 0xFFFFFFFF,
        WATCHDOG_RESET              = 0xFFFFFFFE,
        ERROR_RESET_BAD_CS          = 0xFFFFFF01,
        ERROR_RESET_BAD_MAGIC       = 0xFFFFFF02,
        ERROR_RESET_WD_RESET        = 0xFFFFFF03,
    }

    [Flags]
    public enum SSP_CAN_TXRX_FLAGS : byte
    {
        None                = 0,
        RX_ALL_OR_TIMEOUT   = 1 << 0,
        CLEAR_BUFFER_BEFORE = 1 << 1,
    }

    [Flags]
    public enum SSP_SETUP_BIG_LOGGER_MODE_FLAGS : byte
    {
        None        = 0,
        SEND_ACK    = 1 << 0,
    }

    public enum TEST_NODE_INFO : byte
    {
        UNDEFINED = 0,
        IDLE,
        USB_CONNECTED,
        FATAL_ERROR,
    }

    [Flags]
    public enum WRITE_SETTINGS_FLAGS : byte
    {
        None        = 0,
        CALC_CRC    = 1 << 0,
    }

    /// <summary>
    /// Two groups: 1 and 2 for the SIMPLE_CAN_CONFIG files, and 0x10 to 0x13 for the others.
    /// </summary>
    public enum XFER_FILE_TYPE : byte
    {
        UNDEFINED                   = 0,
        SIMPLE_CAN_CONFIG           = 1,
        SIMPLE_CAN_CONFIG_APPROVAL  = 2,
        ZXI                         = 0x10,
        ZAI                         = 0x11,
        CWA                         = 0x12,
        CWB                         = 0x13,
    }

    public enum XFLASH_TYPE : UInt16
    {
        GD25Q64C = 1,
    }
}
