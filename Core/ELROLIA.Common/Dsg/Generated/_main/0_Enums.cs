/*
 * Declares the fixed vocabulary shared by code in this namespace: enums with byte, ushort or uint
 * underlying types for transfer kinds, CC2520 status and exception bits, communication and debug
 * options, CPU identification and display connector settings, plus a static class of numeric
 * limits, indices and marker values and a metadata string. Nothing here holds state or runs logic,
 * and every member is a compile-time constant. Enums marked Flags are bit sets that callers
 * combine with | and test with &. The other enums name single codes. Each enum's underlying type
 * fixes its size and the range of values it can hold.
 */
namespace ELROLIA.Common.Dsg.Generated._main
{
    /// <summary>
    /// The flags combine, so AUTO_START_IN_AFTER | CRC is 3, and ToString prints it as
    /// "AUTO_START_IN_AFTER, CRC".
    /// </summary>
    [System.FlagsAttribute]
    public enum CAN_XFER_FLAGS : byte
    {
        None = 0,
        AUTO_START_IN_AFTER = 1,
        CRC = 2,
    }

    /// <summary>
    /// Each value is one code, not a bit set, and the codes are not contiguous (0, 16, 132,
    /// 144-146); all fit the byte underlying type, whose limit is 255.
    /// </summary>
    public enum CAN_XFER_TYPE : byte
    {
        NONE = 0,
        ECHO = 16,
        CYNOTO = 132,
        GW_FILE_START = 144,
        GW_FILE_DATA = 145,
        GW_FIRMWARE_VERSIONS = 146,
    }

    /// <summary>
    /// Each member is one bit, from RF_IDLE at bit 0 (1) to UNUSED at bit 23 (8388608), so all 24
    /// fit in the low three bytes of the uint and every combination is distinct; TX_FRM_DONE |
    /// RX_FRM_DONE is 258.
    /// </summary>
    [System.FlagsAttribute]
    public enum CC2520_EXCFLAGS : uint
    {
        None = 0u,
        RF_IDLE = 1u,
        TX_FRM_DONE = 2u,
        TX_ACK_DONE = 4u,
        TX_UNDERFLOW = 8u,
        TX_OVERFLOW = 16u,
        RX_UNDERFLOW = 32u,
        RX_OVERFLOW = 64u,
        RXENABLE_ZERO = 128u,
        RX_FRM_DONE = 256u,
        RX_FRM_ACCEPTED = 512u,
        SRC_MATCH_DONE = 1024u,
        SRC_MATCH_FOUND = 2048u,
        FIFOP = 4096u,
        SFD = 8192u,
        DPU_DONE_L = 16384u,
        DPU_DONE_H = 32768u,
        MEMADDR_ERROR = 65536u,
        USAGE_ERROR = 131072u,
        OPERAND_ERROR = 262144u,
        SPI_ERROR = 524288u,
        RF_NO_LOCK = 1048576u,
        RX_FRM_ABORTED = 2097152u,
        RXBUFMOV_TIMEOUT = 4194304u,
        UNUSED = 8388608u,
    }

    /// <summary>
    /// The eight members fill all eight bits of the byte, from RX_ACTIVE at bit 0 to XOSC_STABLE at
    /// bit 7, so every byte value maps to some combination; 192 is RSSI_VALID | XOSC_STABLE.
    /// </summary>
    [System.FlagsAttribute]
    public enum CC2520_STATUS : byte
    {
        None = 0,
        RX_ACTIVE = 1,
        TX_ACTIVE = 2,
        DPU_L_ACTIVE = 4,
        DPU_H_ACTIVE = 8,
        EXCEPTION_CHANNEL_B = 16,
        EXCEPTION_CHANNEL_A = 32,
        RSSI_VALID = 64,
        XOSC_STABLE = 128,
    }

    /// <summary>
    /// PER_TX and PER_RX are separate bits, so both together give 3.
    /// </summary>
    [System.FlagsAttribute]
    public enum CETESTMODE : ushort
    {
        None = 0,
        PER_TX = 1,
        PER_RX = 2,
    }

    /// <summary>
    /// No member has bit 0 (value 1), so a raw value with that bit set, such as 3, cannot be shown
    /// fully by names, and ToString prints it as a plain number.
    /// </summary>
    [System.FlagsAttribute]
    public enum COMM_FLAGS : ushort
    {
        None = 0,
        DISABLE_RADIO = 2,
        DISABLE_RADIO_TX = 4,
        DO_REPEAT_DBG_MEM = 8,
        // The firmware definitions in the tree lack the next two; the app writes them, so their bits are assumed.
        COMM_FLAGS_SMALL_PACKETS_IN_BCAST = 16,
        RADIO_MODE_7_8_BAUD = 32,
    }

    /// <summary>
    /// No member is 0, so a default or zero-initialized CPU_FAMILY holds an unnamed value.
    /// </summary>
    public enum CPU_FAMILY : ushort
    {
        STM32 = 100,
        GD32 = 200,
    }

    /// <summary>
    /// The codes share the hundreds of the matching CPU_FAMILY values: STM32 is 100 and these are
    /// 100-102, GD32 is 200 and these are 200-201; the two are distinct types, so comparing them
    /// needs a cast.
    /// </summary>
    public enum CPU_SUB_FAMILY : ushort
    {
        STM32F0 = 100,
        STM32L0 = 101,
        STM32G0 = 102,
        GD32F105 = 200,
        GD32F13X = 201,
    }

    /// <summary>
    /// Three members equal 0, so a stored 0 cannot tell them apart, and Enum.GetName or ToString on
    /// 0 may return any of the three names; compare by value, not by name.
    /// </summary>
    public enum CPU_TYPE : byte
    {
        STM32G070RBT6 = 0,
        GD32F105VC = 0,
        GD32F130G4 = 0,
        GD32F130R8 = 1,
        GD32F130G8 = 2,
    }

    /// <summary>
    /// Every member is const, so the compiler copies each value into every assembly that uses it; a
    /// changed value reaches callers only after they are rebuilt.
    /// </summary>
    public static class Consts
    {
        public const uint CPU_ID = 1u;
        public const uint UNIT_INFO_HEADER_MAGIC = 274515508u;
        public const uint NO_PARTITION_NR = 255u;
        public const uint NUM_AUX_SIGNALS = 16u;
        public const uint CYNOTO_GENERAL_RINGBUF_SIZE = 256u;
        public const uint NUM_FATAL_ERROR_LOG_IN_SETTINGS = 4u;
        public const uint MAX_NUM_CPUS = 3u;
        public const uint NUM_VERSION_INFO = 4u;
        public const uint MAX_NUM_RADIO_DATA_NODES = 16u;
        public const uint LED_NUM_PANEL_LEDS = 22u;
        public const uint LOGIC_MAX_NUM_NODES = 16u;
        /// <summary>
        /// 2147483648 is bit 31, the top bit of a uint, so testing it with &amp; leaves bits 0 to
        /// 30 untouched.
        /// </summary>
        public const uint COMMUNICATOR_STATUS_GOT_PKT = 2147483648u;
        public const uint FRAMES_TO_MEASURE_RX_STAT = 50u;
        public const uint NR_FRAMES_FOR_PER_STAT = 16u;
        public const uint MAX_NR_OF_NODES = 16u;
        /// <summary>
        /// A right shift by 3 divides by 8.
        /// </summary>
        public const uint RSSI_IIR_SHIFT_FACTOR = 3u;
        public const uint INVALID_CHN_IDX = 4u;
        public const uint PRODUCTSUBNR_WITH_RELAYS_FOR_HWV_LESS_11 = 1u;
        public const uint PRODUCTSUBNR_WITHOUT_RELAYS_FOR_HWV_LESS_11 = 2u;
        public const uint BLACK_CHANNEL_MSG_QUEUE_LEN = 4u;
        public const uint RX_TS_FIFO_LEN = 4u;
        public const uint SIMPLE_CAN_NUM_NODES_MAX = 64u;
        public const uint MAX_NR_RADIO_MEMORY_GROUPS = 16u;
        public const uint BLACK_CHANNEL_MAX_NUM_CHANNELS = 16u;
        public const uint MAX_NR_NORMAL_RADIO_NODES = 16u;
        public const uint CPU1_INTERNAL_32BITS = 64u;
        public const uint CPU2_INTERNAL_32BITS = 32u;
        public const uint CPU_TO_CPU_32BITS = 6u;
        public const uint PCB_BOARD_VER_B = 1u;
        public const uint PCB_BOARD_VER_C = 5u;
        public const uint PCB_BOARD_VER_D = 6u;
        public const uint PCB_BOARD_VER_E = 10u;
        public const uint PCB_BOARD_VER_F = 11u;
        public const uint PCB_BOARD_VER_G = 12u;
        public const uint PCB_BOARD_VER_H_OLD = 13u;
        public const uint PCB_BOARD_VER_H_NEW = 14u;
        public const uint PCB_BOARD_VER_I = 20u;
        public const uint PCB_BOARD_VER_JK = 25u;
        public const uint PCB_BOARD_VER_K06 = 30u;
        /// <summary>
        /// These indices run 0 to 5 without gaps, so they can index a zero-based array of six
        /// entries.
        /// </summary>
        public const uint HW_VER_EF_IDX = 0u;
        public const uint HW_VER_G_IDX = 1u;
        public const uint HW_VER_H01_IDX = 2u;
        public const uint HW_VER_H02_IDX = 3u;
        public const uint HW_VER_I_IDX = 4u;
        public const uint HW_VER_K_IDX = 5u;
        public const uint LED_OFF = 0u;
        public const uint LED_GREEN = 1u;
        public const uint LED_RED = 2u;
        public const uint LED_RED_DIM = 3u;
        public const uint LED_ORANGE1 = 4u;
        public const uint LED_BLINK_ORANGE_128_256 = 16u;
        public const uint LED_BLINK_ORANGE_RED_50_1024 = 17u;
        public const uint LED_BLINK_ORANGE_GRN_50_1024 = 18u;
        /// <summary>
        /// MAGIC_MAIN_VAL equals MAGIC_MAIN_VAL_VER2, one above VER1, so a check against
        /// MAGIC_MAIN_VAL matches only the VER2 value.
        /// </summary>
        public const uint MAGIC_MAIN_VAL_VER1 = 1520824321u;
        public const uint MAGIC_MAIN_VAL_VER2 = 1520824322u;
        public const uint MAGIC_MAIN_VAL = 1520824322u;
        public const uint LOGIC_HEADER_VERSION_CPU1 = 17u;
        public const uint LOGIC_HEADER_VERSION_CPU2 = 268435473u;
        public const uint MAGIC_FLASH_CRC = 321594115u;
        public const uint MAGIC_HEADER_CRC = 321594116u;
        public const uint MAGIC_FLASH_LEN = 321637439u;
        public const uint LOGIC_QLOG_NUM_MSG = 8u;
        /// <summary>
        /// At steps of IOERROR_COUNTER_ADD, it takes 180 steps (180 × 100 = 18000) to reach
        /// IOERROR_COUNT_FATAL.
        /// </summary>
        public const uint IOERROR_COUNTER_ADD = 100u;
        public const uint IOERROR_COUNT_FATAL = 18000u;
        public const uint C2C_PKT_IS_OK = 102u;
        public const uint C2C_PKT_IS_BAD = 0u;
        public const uint DBG_DATA_MAPPING_VERSION = 2u;
        /// <summary>
        /// 128 is bit 7 of a byte, so an index from 0 to 127 plus this offset lands in 128-255 with
        /// no overlap.
        /// </summary>
        public const uint REPEATED_DBG_DATA_IDX_OFFSET = 128u;
        public const uint RADIOPKT_MAX_CFG_DATA_SIZE = 100u;
        /// <summary>
        /// Each BYTE_PAIRS constant is half its BYTES partner (40 to 20, 20 to 10), and the full
        /// and limited packet sizes, 66 and 46, differ by 20, the same as their payload limits.
        /// </summary>
        public const uint MAX_RADIO_NRML_FULL_SAFE_PAYLOAD_BYTES = 40u;
        public const uint MAX_RADIO_NRML_FULL_SAFE_PAYLOAD_BYTE_PAIRS = 20u;
        public const uint MAX_RADIO_NRML_LIMITED_SAFE_PAYLOAD_BYTES = 20u;
        public const uint MAX_RADIO_NRML_LIMITED_SAFE_PAYLOAD_BYTE_PAIRS = 10u;
        public const uint RADIO_NRML_FULL_PACKET_SIZE = 66u;
        public const uint RADIO_NRML_LIMITED_PACKET_SIZE = 46u;
        public const uint MAX_NR_OF_DBG_ITEMS_FULL = 8u;
        public const uint MAX_NR_OF_DBG_ITEMS_LIMITED = 4u;
        public const uint RADIO_PACKET_MIN_SLOT_TIME_SMALL_MS = 1u;
        public const uint RADIO_PACKET_MIN_SLOT_TIME_NRML_LIMITED_MS = 2u;
        public const uint RADIO_PACKET_MIN_SLOT_TIME_NRML_FULL_MS = 3u;
        /// <summary>
        /// The offset equals the first F4K index; the eight indices run 8 to 15, so subtracting it
        /// gives 0 to 7.
        /// </summary>
        public const uint F4K_OFFSET_INDEX = 8u;
        public const uint F4K_CPU1_PCB018C_INDX = 8u;
        public const uint F4K_CPU1_PCB018D_INDX = 9u;
        public const uint F4K_CPU1_PCB018E_INDX = 10u;
        public const uint F4K_CPU2_PCB018C_D_INDX = 11u;
        public const uint F4K_CPU2_PCB018E_INDX = 12u;
        public const uint F4K_SETTINGS_INDX = 13u;
        public const uint F4K_CFG_C1_INDX = 14u;
        public const uint F4K_CFG_C2_INDX = 15u;
        public const uint FL_CTL_MAINLOOP_MAX_NUMS = 20u;
        public const uint FL_CTL_FAST_IRQ_MAX_NUMS = 20u;
        public const uint FL_CTL_1KHZ_IRQ_MAX_NUMS = 20u;
        public const uint TIMER_AGE_MAX = 960000u;
        public const uint SIMPLE_CAN_CONTROL_PKT_ID = 16u;
        public const uint SIMPLECAN_DELAYBUF_SIZE = 16u;
        public const uint RADIO_PROTOCOL_VERSION = 2u;
    }

    [System.FlagsAttribute]
    public enum DBG_DATA_FLAGS : byte
    {
        None = 0,
        /// <summary>
        /// The three bits are independent, and all set together give 7.
        /// </summary>
        RADIO_MEMS_AGE_FORMAT_4_BIT = 1,
        SIMPLECAN_MEMS_AGE_FORMAT_4_BIT = 2,
        GBC_MEMS_AGE_FORMAT_4_BIT = 4,
    }

    [System.FlagsAttribute]
    public enum DBG_PARAMS : uint
    {
        None = 0u,
        /// <summary>
        /// The five bits span 1 to 16, and all set together give 31.
        /// </summary>
        RADIO_TO_AUX = 1u,
        RADIOCAN_TO_AUX = 2u,
        GBC_TX_TO_AUX = 4u,
        GBC_RX_TO_AUX = 8u,
        SIMPLECAN_TO_AUX = 16u,
    }

    public enum DISPLAY_CONNECTOR_MODE : byte
    {
        DISPLAY = 0,
        ELROLIA_GBC_AND_CAN = 1,
        JALMEVO_GBC_AND_CAN = 2,
        MODBUS_AND_CAN = 3,
        DEBUG_AND_CAN = 4,
    }

    public enum DISPLAY_UART_BAUDRATE : byte
    {
        /// <summary>
        /// BAUD_115200 is 0, so a default or zero-initialized value selects it.
        /// </summary>
        BAUD_115200 = 0,
        BAUD_19200 = 1,
        BAUD_9600 = 2,
    }

    public static class DsgMetadata
    {
        /// <summary>
        /// A 32-character hexadecimal string; as a const it is built into each caller at compile
        /// time, like the Consts members.
        /// </summary>
        public const string DsgHash = "BF5B8D84B4E68C28C8C0054DA7417FC4";
    }
}
