using System;
namespace ELROLIA.Common.Dsg.Generated._main
{
    /// <summary>
    /// The underlying byte type fixes the wire size of each field. Changing any enum's base type
    /// changes how many bytes the tools read or write for it.
    /// </summary>
    public enum ERROR_INJECT_TYPE : byte
    {
        /// <summary>
        /// Even values leave the controller running and odd values add a reset. Bit 0 therefore
        /// acts as the reset choice across all three pairs.
        /// </summary>
        TRIGGER_NORESET = 0x00,        //this requires application support to *trigger*
        TRIGGER_RESET = 0x01,          //this requires application support to *trigger*
        SIMULATE_NORESET = 0x02,       //inject error & replicate as much of the actual code as possible (stack, inline code etc)
        SIMULATE_RESET = 0x03,         //inject error & replicate as much of the actual code as possible (stack, inline code etc)
        NOFATAL_NORESET = 0x04,        //push log, dont act like it's an error, do not change stuff
        NOFATAL_RESET = 0x05,          //push log, dont act like it's an error, do not change stuff
    }

    public enum ESP_MEMORY_CARD_STATE : byte
    {
        PROBE = 0x00,
        SEND_STATIC_DATA = 0x01,
        SEND_PERIODIC_UPDATE = 0x02,
        WAIT_FOR_REPLY = 0x03,
    }

    /// <summary>
    /// This is a flags enum, so several CRC indexes can be set at once. A value of 0x05, for
    /// example, means LOGIC_RUN together with C2C_RUN.
    /// </summary>
    [System.Flags()]
    public enum FAST_IRQ_CRC_INDEX : byte
    {
        None = 0,
        LOGIC_RUN = 0x01,
        CAN_RUN = 0x02,
        C2C_RUN = 0x04,
    }

    /// <summary>
    /// Codes fall in separate ranges: 0x40 to 0x58 and 0x80 to 0x9a, then 0xb1 to 0xb5. A byte
    /// outside every listed member still casts to this type without error, so printing it gives the
    /// bare number.
    /// </summary>
    public enum FATAL_ERROR_C2 : byte
    {
        NO_ERROR = 0x00,             // little hack if we need a error trace for some error. 
        FL_CTL_MAINLOOP = 0x40,       // flow control in Mainloop
        FL_CTL_FAST_IRQ = 0x41,       // flow control in Fast IRQ
        FL_CTL_1KHZ_IRQ = 0x42,       // flow control in 1KHz IRQ
        LOW_IRQ_MISMATCH = 0x43,     // CPU1 and CPU2 times mismatch for 1kHz irq 
        RAM_TEST_START_UP = 0x44,     // CPU1 RAM test did not start up
        RAM_TEST_RUNNING = 0x45,      // CPU1 RAM test did not start up
        RAM_TEST_TIMEOUT = 0x46,      // CPU1 RAM test stuck in some function
        STACK_OVERFLOW = 0x47,       //CPU1 or CPU2 stack overflow
        FLASH_TEST_RUNNING = 0x48,    // flow control error in flash test function
        C2C_MISSED_TO_MANY_PACKETS = 0x49,  // CPU1-to-CPU2 comm missed too many packets in a row..
        INVALID_HW_VERSION = 0x4a,   // HW version is neither 1/2, yet it was enabled
        INVALID_CPU1_SW_VERSION = 0x4b,  // This version of CPU2 requires newer CPU1 firmware
        INVALID_CPU2_SW_VERSION = 0x4c,  // CPU1 is newer/older than we accept
        INVALID_MY_NODE_NR = 0x4d,   // different node nr in memories or 0/255
        INVALID_SERIAL_NR = 0x4e,    // different serial nr in memories
        INVALID_NETWORK_ID = 0x4f,   // ditto
        /// <summary>
        /// The eight members below repeat this comment's reason. They cover the fast IRQ, the 1kHz
        /// IRQ and the main loop, each with between-time, for-time and average checks.
        /// </summary>
        IRQ_FAST_BETWEEN_TIME = 0x50,  // //main reason for special error here is to avoid deep in-call to ssyserror for from an IRQ, which could cause overflows
        IRQ_FAST_FOR_TIME = 0x51,      // -//--
        IRQ_FAST_AVG = 0x52,           // -//-- yes
        IRQ_1KHZ_BETWEEN_TIME = 0x53,  // -//--
        IRQ_1KHZ_FOR_TIME = 0x54,      // -//--
        IRQ_1KHZ_AVG = 0x55,           // -//-- yes
        MAIN_LOOP_BETWEEN_TIME = 0x56,  // -//--
        MAIN_LOOP_FOR_TIME = 0x57,      // -//--
        MAIN_LOOP_AVG = 0x58,          // -//-- yes
        SIL_ERROR = 0x80,            // silly error.. something did not add up in CPU1/CPU2 comm
        FAILED_C2C_INIT_CMD = 0x81,  // Common error for when CPU1 has tried to set stuff in CPU2
        RELAY_5V_VOLTAGE = 0x82,     // measured 5V on relay inside from then obvious relay driving pins 
        SIO_POWER_VOLTAGE = 0x83,    // measured unexpected val on pwr relay driving pins
        CPU1_3V3 = 0x84,             // VBA/etc of CPU1 is 3V, not 3V3
        SIO_RELAY_STATUS = 0x85,     // SIO relay drive count mismatch
        BAD_CFG = 0x86,              // any corruption that makes the CFG data not usable
        DMA_TX_OVERRUN = 0x87,       // next tx packet was attempted before done
        PLUS_12V_MEAS1 = 0x88,       // 12V to testpulse driver ch1 is wrong
        PLUS_12V_MEAS2 = 0x89,       // 12V to testpulse driver ch2 is wrong
        OUTPUT_MISMATCH = 0x8a,      // OSSD values do not agree between CPU2 and CPU1
        LOGIC_INTERNAL_GENERAL = 0x8b,  // assert. something that must not happen deep in code (that cannot be assigned to ssyserror/c2fatalerror (which are not unique on file/line)
        LOGIC_TRIGGER_GENERAL = 0x8c,  // as above, but within logic (or any other HW)
        MEMORY_MISMATCH = 0x8d,      //mismatch/corruption in  the two memories between CPU1 and CPU2
        /// <summary>
        /// 0x8e has no member, so a value of 0x8e converts to its number rather than a name.
        /// </summary>
        RF_CLK_MISMATCH = 0x8f,
        BAD_HW_VERSION1 = 0x90,      // we cannot run this firmware on this HW
        OUTPUT_HIGH_WHEN_ERROR = 0x91, //wot it says on the tin. we got set to error. we're driving something high
        OUTPUT_PRE_SIGNAL_DIFF = 0x92, //CPU2 does what CPU1 thinks it should do, based on pre-signal
        BAD_HW_VERSION2 = 0x93,      // negative checksum
        SIO_ANLG_TOO_UNSTABLE = 0x94,  // too much noise on ADC
        SIO_ANLG_OUT_NOT_INPV = 0x95,  // input validation failed on SIO Analogue output
        SIO_ANLG_OUT_CPU2_LESS_CPU1 = 0x96,  // Analogue out magnitude on CPU2 lags CPU1 magnitude by too much
        SIO_ANLG_INP_CPU1_2_MISMATCH = 0x97,  // Analogue inp ADC vals mismatch between CPU1 and CPU2
        DMA_TX_CALL_WHEN_DISABLE = 0x98, // dmatx function was called when controller did not want it
        MISMATCH_CFG_SHA1 = 0x99,
        MISMATCH_CFG_NODE_NR = 0x9a, //some other node responded, or no node responded in their place that we know of
        /// <summary>
        /// The SYNC_CPU values start at 0xb1, which leaves a gap after MISMATCH_CFG_NODE_NR at
        /// 0x9a.
        /// </summary>
        SYNC_CPU_1 = 0xb1,           // for debug of comms "missed C2" errors.. CPU1 /CPU2 seems to be waiting for eachother
        SYNC_CPU_2 = 0xb2,
        SYNC_CPU_3 = 0xb3,

        SIO_LOGIC_IO_ERROR_LO = 0xb4,
        SIO_LOGIC_IO_ERROR_HI = 0xb5,
    }

    public enum FATAL_EXTRA_DATA_TYPE : byte
    {
        NONE = 0x00,
        CPU1_MEMORY_MAP = 0x01,
        CPU2_MEMORY_MAP = 0x02,
        CPU2_TRANSFER = 0x03,
        ALL_MEMMAPS = 0x04,
    }

    /// <summary>
    /// Values below 0x10 and values from 0x11 up form two separate groups, and 0x04 to 0x10 are
    /// unassigned.
    /// </summary>
    public enum FLASH_HASH_TYPE : byte
    {
        NO_HASH     = 0x00,  
        PD_CALIB    = 0x01,
        SETTINGS    = 0x02,
        LOGIC_CRC   = 0x03,
        BOOTY       =  0x11,
        FIRMWARE    = 0x12,
        LOGIC_HASH  = 0x13,  
        FW_GIT_HASH = 0x14, 
        SWID_VER    = 0x15, 
    }

    /// <summary>
    /// This enum is uint-based, unlike most in this file, so the field takes four bytes. Its values
    /// are sparse: 18, 19 and 21 to 99 have no member.
    /// </summary>
    public enum FTICK_RADIO_STATE : uint
    {
        IDLE = 0u,
        RX0 = 1u,
        RX1 = 2u,
        RX2_SMALL = 3u,
        RX3_SMALL = 4u,
        TX0RX3_SMALL = 5u,
        RX2_NORMAL_START = 6u,
        RX2_NORMAL_MIDDLE = 7u,
        RX2_NORMAL_END = 8u,
        RX3_NORMAL = 9u,
        TX0RX3_NORMAL = 10u,
        TX0 = 11u,
        TX1 = 12u,
        TX2 = 13u,
        ASYNC_RX = 14u,
        IDLE_NO_TX = 15u,
        RX0_BAD_TIMING = 16u,
        RX1_BAD_TIMING = 17u,
        ENERGY_MEASUREMENT = 20u,
        RADIO_BAD_0 = 100u,
        RADIO_BAD_0_SILENT = 101u,
        RADIO_BAD_1 = 102u,
        BOOT_WAIT_ACK_1 = 123u,
        BOOT_PRE_IDLE = 124u,
        RADIO_DISABLED = 200u,
    }

    /// <summary>
    /// These are bits that can be combined to enable several channel types. 0x08 is unassigned, and
    /// a value of 0x13, for example, enables POINT2POINT, BROADCAST_TX and ELROLIA.
    /// </summary>
    [System.Flags()]
    public enum GBC_CHANNEL_TYPE : byte     //channel types (enable channels by setting these bits)
    {
        None                                = 0x00,
        POINT2POINT                         = 0x01,
        BROADCAST_TX                        = 0x02,
        BROADCAST_RX                        = 0x04,
        ELROLIA                                = 0x10,
        JALMEVO                               = 0x20,
    }

    /// <summary>
    /// This enum is not marked as flags, yet its members mix a packet type with mask bits. Combined
    /// values such as 0x13 will not print as a single name.
    /// </summary>
    public enum GBC_PKT_TYPE : byte  //data type 
    {
        NONE = 0x00,
        P2P_IDCODE = 0x01,
        P2P_SYNC = 0x02,
        P2P_DATA = 0x03,
        BCAST_RND_INIT = 0x05,
        BCAST_DATA = 0x06,
        /// <summary>
        /// AND a received byte with 0x07 to get the packet type in the low three bits. For example,
        /// 0x26 &amp; 0x07 gives 0x06, which is BCAST_DATA.
        /// </summary>
        PKT_MASK = 0x07,
        /// <summary>
        /// 0x10 and 0x20 sit above PKT_MASK. They can therefore be ORed onto a packet type without
        /// changing the low three bits.
        /// </summary>
        INIT_MASK = 0x10,       //set this mask to bring up settings
        SETUP_MASK = 0x20,      //set this to tell if its settings for channels or for the unit
    }

    public enum GET_INFO_TYPE : byte
    {
        UNIT_INFO_STRUCT = 0x00,
        FW_INFO_STRUCT = 0x01,
        BL_INFO = 0x02,
    }

    /// <summary>
    /// The base type is signed byte so that GENERAL_EXCEPTION can be -1. On the wire -1 is the byte
    /// 0xFF, so readers must cast through sbyte rather than byte.
    /// </summary>
    public enum INIT_STAGE_C2C_LOGIC : sbyte
    {
        RUNNING_ALL = 0x00,   //when c2c  init has happened 
        PRE_INIT = 0x01,
        LOGIC_FIRST_INIT_0 = 0x02,
        LOGIC_FIRST_INIT_1 = 0x03,
        C2C_FIRST_INIT = 0x04,     //when all c2c_init() values have been written and were verified
        /// <summary>
        /// 0x07 has no member, between C2C_RUNNING and INIT_MAINLOOP.
        /// </summary>
        C2C_WAITING = 0x05,        // we are waiting for an answer from CPU2 so we may send another packet
        C2C_RUNNING = 0x06,        // CPU2 answered and ACKED OUR packet, and gave a legit answer to said packet

        /// <summary>
        /// Each INIT step has a matching _DONE value one higher. A step value is even and its
        /// completion is the following odd value.
        /// </summary>
        INIT_MAINLOOP = 0x08, //call the init of big mainloop function
        INIT_MAINLOOP_DONE = 0x09,
        INIT_FASTTICK = 0x0a, //call the init of fasttick
        INIT_FASTTICK_DONE = 0x0b,
        INIT_LOGIC = 0x0c, //call the init of logic
        INIT_LOGIC_DONE = 0x0d,
        /// <summary>
        /// DONE is written as 0xe, which is 14.
        /// </summary>
        DONE = 0xe,

        GENERAL_EXCEPTION = -1,    //assert/ssyserror/etc.
    }

    /// <summary>
    /// Input states use values below 0x80 and output states use 0x80 and above. Testing bit 0x80
    /// therefore separates the two.
    /// </summary>
    public enum IO_INDICATION_STATUS : byte
    {
        UNUSED = 0x00,  //any I/O not in use (input or output)

        //INPUTS STATES
        INPUT_LOW = 0x01,  //input pin is low
        INPUT_HI = 0x02,  //input pin is hi
        INPUT_WIN_OFF_LO = 0x03,  //input pin is outside window (Window function is in use, but OFF, so this is wrong polarity..)     
        INPUT_WIN_OFF_HI = 0x04,
        INPUT_WIN_ON = 0x05,   //input_carefully button pushed correctly. READY for signal

        /// <summary>
        /// 0x06 to 0x08 have no member, between INPUT_WIN_ON and the pulse states.
        /// </summary>
        INPUT_XPULSE_A = 0x09,  //input pulsing A (channel A pulse-test)
        INPUT_XPULSE_B = 0x0A,  //input pulsing B (channel B pulse-test)
        INPUT_XPULSE_C = 0x0B,  //input pulsing C (channel C pulse-test)
        INPUT_XPULSE_D = 0x0C,  //input pulsing D (channel D pulse-test)


        /// <summary>
        /// Each NOT value is its plain XPULSE counterpart plus 4. For example, INPUT_XPULSE_A
        /// (0x09) plus 4 gives INPUT_XPULSE_NOT_A (0x0D).
        /// </summary>
        INPUT_XPULSE_NOT_A = 0x0D,  //input pulsing , but the "not"-pulse took place on A (channel A pulse-test)
        INPUT_XPULSE_NOT_B = 0x0E,  //inputpulsing , but the "not"-pulse  took place on B (channel B pulse-test)
        INPUT_XPULSE_NOT_C = 0x0F,  //input pulsing , but the "not"-pulse  took place on C (channel C pulse-test)
        INPUT_XPULSE_NOT_D = 0x10,  //input pulsing , but the "not"-pulse  took place on D (channel D pulse-test)

        INPUT_XPULSE_INVALID = 0x11,  //pulse test somehow got to a hrd error..(or start-up period has passed, I/O not xpulse-tested)                                      


        //OUTPUTS STATES
        OUTPUT_LOW = 0x80,
        OUTPUT_HIGH = 0x81,
        OUTPUT_HIGH_XPULSE = 0x82,  //this means that outputs IS actively pulsing, but is driven HI, from its margins, pulsing low during ossd testpulses only
        OUTPUT_EXT_ERR = 0x83,  //the output is driven HI externaly, and we see it. (being fed by main PSU is an example


        OUTPUT_XPULSE_A = 0x84,  // output is XpulsingHI  "pulses" on A-chan (often 10Hz) and "extends" when XPULSE-testpulse activates (negative pulse 10-50us) A-chan tests with B-channel
        OUTPUT_XPULSE_B = 0x85,  // output is XpulsingHI  "pulses" on B-chan (often 10Hz) and "extends" when XPULSE-testpulse activates (negative pulse 10-50us) B-chan test with A-channel
        OUTPUT_XPULSE_C = 0x86,  // output is XpulsingHI  "pulses" on C-chan (often 10Hz) and "extends" when XPULSE-testpulse activates (negative pulse 10-50us) C-chan tests with D-channel
        OUTPUT_XPULSE_D = 0x87,  // output is XpulsingHI  "pulses" on D-chan (often 10Hz) and "extends" when XPULSE-testpulse activates (negative pulse 10-50us) D-chan tests with C-channel

        /// <summary>
        /// Each NOT value is its plain XPULSE counterpart plus 4. For example, OUTPUT_XPULSE_A
        /// (0x84) plus 4 gives OUTPUT_XPULSE_NOT_A (0x88).
        /// </summary>
        OUTPUT_XPULSE_NOT_A = 0x88,  // output is XpulsingHI  testpulse activates spuriously(tested against B-chan) - its been diagnosed as wrong"extends" when XPULSE-testpulse is not correctly active (that is partner signal is not active)
        OUTPUT_XPULSE_NOT_B = 0x89,  // output is XpulsingHI  testpulse activates spuriously(tested against A-chan) - its been diagnosed as wrong"extends" when XPULSE-testpulse is not correctly active (that is partner signal is not active)
        OUTPUT_XPULSE_NOT_C = 0x8A,  // output is XpulsingHI  testpulse activates spuriously(tested against D-chan) - its been diagnosed as wrong"extends" when XPULSE-testpulse is not correctly active (that is partner signal is not active)
        OUTPUT_XPULSE_NOT_D = 0x8B,  // output is XpulsingHI  testpulse activates spuriously(tested against C-chan) - its been diagnosed as wrong"extends" when XPULSE-testpulse is not correctly active (that is partner signal is not active)
    }

    public enum CYNOTO_HW_TYPE : byte
    {
        UNDEFINED = 0x00,
        UART_DUPLEX = 0x01,    //regular idle-high duplux uart
        UART_OPENDRAIN = 0x02, //idle high, open drain recieve, double pulling on tranmitt, or parallell..
        CAN1 = 0x03,           //85 can controller with 
        RADIO1 = 0x04,
        BT1 = 0x05,
    }

    public enum LED_BLINK_PATTERN : byte
    {
        NONE = 0x00,
        INDICATE_FROM_PC = 0x01,
        FLASHING_OTHER_CPU = 0x02,
    }

    /// <summary>
    /// Member names do not track the values. 0x08 has no member, so an index read from the device
    /// as 0x08 has no name here. The values after it keep their numbers.
    /// </summary>
    public enum LED_IDX : byte
    {
        IO_01 = 0x00,
        IO_02 = 0x01,
        IO_03 = 0x02,
        IO_04 = 0x03,
        IO_05 = 0x04,
        IO_06 = 0x05,
        IO_07 = 0x06,
        IO_09 = 0x07,
        IO_10 = 0x09,
        IO_11 = 0x0A,
        IO_12 = 0x0B,
        IO_13 = 0x0C,
        IO_14 = 0x0D,
        RLY1 = 0x0E,
        RLY2 = 0x0F,
        NODE = 0x10,
        IO = 0x11,
        VOLTAGE = 0x12,
        MEMORY = 0x13,
        RADIO = 0x14,
        CAN = 0x15,
    }

    public enum LED_STATE : byte
    {
        LED_OFF = 0x00,
        LED_RED = 0x01,
        LED_GREEN = 0x02,
        LED_RED_DIMMED = 0x03,
        LED_ORANGE1 = 0x04,
    }

    /// <summary>
    /// Levels increase in severity with value, so a numeric comparison such as level &gt;= WARNING
    /// selects warnings and worse.
    /// </summary>
    public enum LOG_LEVEL : byte
    {
        UNSPECIFIED = 0x00,
        TRACE = 0x01,
        DEBUG = 0x02,
        INFO = 0x03,
        WARNING = 0x04,
        ERROR = 0x05,
        CRITICAL = 0x06,
    }

    //main states
    public enum MAIN_TASK_STATE : ushort
    {
        EARLY_START_START = 0x00,
        EARLY_START_VERY_EARLY = 0x01,

        EARLY_START_INIT_RAMLOG = 0x05,
        EARLY_START_LOWMEM_OK = 0x0A,
        EARLY_START_RAM_OK = 0x0F,
        EARLY_START_PRE_FIRQ_STARTED = 0x14,
        EARLY_START_HWINIT_IRQ_USB_ON = 0x19,
        EARLY_START_HWINIT_IRQ_ON = 0x1E,
        EARLY_START_HIGHMEM_OK = 0x23,
        EARLY_START_WAIT_FOR_PWR = 0x28,
        EARLY_START_PWR_OK = 0x2D,
        EARLY_START_CAN_OK = 0x32,
        EARLY_START_INITED_CPU2 = 0x37,
        EARLY_START_INITED_CPU3 = 0x3C,
        /// <summary>
        /// 0x3E6 and 0x3E7 are 998 and 999, the last two values of the early-start band.
        /// </summary>
        EARLY_START_PASS_PRE_MAINLOOP = 0x3E6,
        EARLY_START_END = 0x3E7,

        SPEC_CONFIG_GENERAL = 0x3E8,
        SPEC_CONFIG_BOOTLOADER = 0x3E9,

        SPEC_CONFIG_CANBUS_DONGLE = 0x44C,

        //ERROR CONDITIONS/FAILURES AT WHEN TURNING ON
        SPEC_FATAL_ERROR_START = 0x7D0,
        SPEC_FATAL_ERROR_NO_USB = 0x7D1,  // possible EEPROM error
        SPEC_FATAL_ERROR_NO_RADIO_CAN = 0x7D2,
        SPEC_FATAL_ERROR_WITH_COMM = 0x7D3,  //or some other error *after* startup, but *without full functionality* 
        SPEC_FATAL_ERROR_END = 0xBB7,


        SPEC_LISTENER = 0xBB8, // 3000 - sniffing the usb-pipe pic-sspnpc, like our app never gets attention
        SPEC_UPDATE_FROM_MEMCARD = 0xFA0,  //4000 - updating from memorycard, if any present.

        //Turned on partially
        NRML_PRE1_START = 0x2710,  //first state/stage.
        NRML_PRE1_ENTERED_MAINLOOP = 0x2711,  // use this to mark start of main-loop (it happens fairly early after setting HW etc)
                                              //rather than solely within "entering_back_buffer" called at very beginning of FIRQ

        NRML_PRE1_PWRM_DELAY_FOR_START = 0x2741,
        NRML_PRE1_PWRM_OFF = 0x2742,
        NRML_PRE1_PWRM_DELAY_FOR_PLUSE1_ON = 0x2743,
        NRML_PRE1_PWRM_PLUSE1_ON = 0x2744,
        NRML_PRE1_PWRM_RLY_PWR_ON = 0x2745,
        NRML_PRE1_PWRM_SIOPWR_ON = 0x2746,
        NRML_PRE1_PWRM_ALL_TURNED_ON = 0x2747,
        NRML_PRE1_PWRM_ALL_OK = 0x2748,   //all good - switched relay controller to being "quiet"

        //Turned on initialized
        NRML_START = 0x3A98,

        NRML_START_ALL_OK_RUN_LOGIC = 0x3AFC,

        NRML_RADIO_CAN_CFG = 0x3B60,

        NRML_END = 0x3E7F,
    }

    /// <summary>
    /// 0x02 to 0x13 are unassigned, and running states begin at 0x14, which is 20.
    /// </summary>
    public enum MAIN_TASK_STATE_C2 : byte
    {
        STARTUP = 0x00,
        FATAL_ERROR = 0x01,
        RUNNING_STATES = 0x14,
    }

    public enum MAIN_TASK_TRIGGER : byte
    {
        NO_TRIGGER = 0x00,
        ENTER_RADIOCAN_CFG_MODE = 0x01,
    }

    /// <summary>
    /// Most members are 32-bit marker words rather than small codes. Compare them for exact
    /// equality, not by range.
    /// </summary>
    public enum MCU_ERROR_TRACE : uint
    {
        NO_ERROR = 0x00,
        HSE_FAILS = 0x01,            //these are trap-handlers on CPU1. some of these are obvious bugs, some not
        ERROR_Default_Handler = 0x0BADA551,
        ERROR_NMI_Handler = 0x51ACC0F1,
        ERROR_HardFault_Handler = 0xB10DD01B,
        ERROR_MemManage_Handler = 0x000FA111,
        ERROR_BusFault_Handler = 0x1200FA11,
        ERROR_UsageFault_Handler = 0x3215FA11,
        ERROR_SVC_Handler = 0x1234FA11,
        ERROR_PendSV_Handler = 0x55AAFA11,
        ERROR_MAIN_HANDLER = 0x55AA55AA,
        JTPROTO_PERSISTANT_MAGIC_VAL_ENTER_PRG_CPU1 = 0x12345678,
        JTPROTO_PERSISTANT_MAGIC_VAL_ENTER_PRG_FROM_REMOTE = 0x87654300,
    }

    /// <summary>
    /// 0x03 is deliberately left without a member, and the header areas start at 0x64, which is
    /// 100.
    /// </summary>
    public enum MEMORY_AREA : byte  // / Dont use 3, its wierd.
    {
        FIRMWARE_MEMMAP = 0x01,
        LOGIC_MEMMAP = 0x02,
        LOGIC_HEADER = 0x64,
        LOGIC_HEADER_RAW = 0x65,
    }

    [System.Flags()]
    public enum MEM_CARD_FLAGS : byte
    {
        None = 0,
        ENABLE_LOGGING = 0x01,
        USE_ID_CODE = 0x02,
    }

    public enum MEM_CARD_STATE : byte
    {
        UNKNOWN = 0x00,
        PRESENT = 0x01,
        AWAIT_STARTUP = 0x02,
        AWAIT_MEM_CARD = 0x03,
        RUNNING = 0x04,
        RUNNING_AWAIT_RPLY = 0x05,
        RUNNING_UART_PAUSE = 0x06,
    }

    [System.Flags()]
    public enum MISC_BBL_UF_FLAGS : byte
    {
        None = 0,
        MERGE_PRODUCTION_DATA = 0x01,
        NO_BOOTLOADER = 0x02,
    }

    public enum MISC_FLASHER_STATUS : byte
    {
        IDLE = 0,
        READY = 0x01,
        FLASHING = 0x02,
        DONE = 0x03,
        ERROR = 0xFF,
    }

    [System.Flags()]
    public enum NOISY_QLOGS : uint
    {
        None = 0,
        RADIO_FTICK = 0x01,
        GBC_UART = 0x02,
    }

    public enum P2P_MISC_STATE : byte
    {
        NONE = 0x00,
        HAVE_RECEIVED_ID_PKT = 0x01,
        HAVE_RECEIVED_TS_IN_IDSYNC = 0x02,
    }

    public enum PDESCR_FLASH_BLK_SIZE : byte
    {
        UNDEF_2KB = 0x00,
    }

    public enum PICO_LED_MODE : byte
    {
        OFF = 0x00,
        NODE_STATUS_AND_PROGRESS = 0x01,
        ONE_COLOR = 0x02,
        BLINK_COLOR = 0x03,
    }

    /// <summary>
    /// These are bits for optional hardware and can be combined. 0x01, 0x08 and 0x10 are
    /// unassigned, and 0x60, for example, means WITH_RADIO and WITH_RLY2.
    /// </summary>
    [System.Flags()]
    public enum PRD_SUB_NR : byte
    {
        None = 0,
        WITH_DISPLAY = 0x02,
        WITH_CAN = 0x04,
        WITH_RADIO = 0x20,
        WITH_RLY2 = 0x40,
        WITH_RLY1 = 0x80,
    }

    /// <summary>
    /// This is the 16-bit form of the probe flags. 0x0200 to 0x1000 are unassigned, and BOOTY takes
    /// the top bit, 0x8000.
    /// </summary>
    [System.Flags()]
    public enum PROBE_OP_FLAGS : ushort
    {
        None = 0,
        IN_SMALL_BOOTLOADER = 0x01,
        IN_BIG_BOOTLOADER = 0x02,
        SETTINGS_WRITE_OK = 0x04,
        ROUTING_OK = 0x08,
        NORMAL_OP = 0x10,
        FATAL_ERROR = 0x20,
        HALF_DUPLEX = 0x40,
        RESTART_NEEDS_FF = 0x80,
        FLOW_CTRL = 0x0100,  // dont use this
        ANS_AFTER_RESET = 0x2000,
        CANNOT_RUN_FW = 0x4000,
        BOOTY = 0x8000,
    }

    /// <summary>
    /// This is the 32-bit form. Bits up to 0x4000 carry the same values as PROBE_OP_FLAGS, but
    /// 0x8000 has no member here. PKT_SEQ_CNTR (0x10000) does not fit the 16-bit form, so it must
    /// not be narrowed to ushort.
    /// </summary>
    [System.Flags()]
    public enum PROBE_OP_FLAGS2 : uint
    {
        None = 0,
        IN_SMALL_BOOTLOADER = 0x01,
        IN_BIG_BOOTLOADER = 0x02,
        SETTINGS_WRITE_OK = 0x04,
        ROUTING_OK = 0x08,
        NORMAL_OP = 0x10,
        FATAL_ERROR = 0x20,
        HALF_DUPLEX = 0x40,
        RESTART_NEEDS_FF = 0x80,
        FLOW_CTRL = 0x0100,  // dont use this
        ANS_AFTER_RESET = 0x2000,
        CANNOT_RUN_FW = 0x4000,
        PKT_SEQ_CNTR = 0x10000,
    }

    [System.Flags()]
    public enum PROD_DESCR_FLAGS : uint
    {
        None = 0,
        CAN_FORWARD = 0x01,
        FORWARD_FLOW_CTRL = 0x02,
    }

    /// <summary>
    /// Values 0x06, 0x07 and 0x09 are unassigned.
    /// </summary>
    public enum QLOG_C2C : byte
    {
        UART_INITED_115200 = 0x01,
        UART_INITED_DMA_FAST = 0x02,
        RX_BAD_MAGIC = 0x03,
        RX_BAD_PREAMBLE = 0x04,
        CHANGE2RUNNING = 0x05,
        MISC_66 = 0x08,
        MISC_111 = 0x0a,
        DONE_CHECK_CPU2 = 0x0B,
    }

    /// <summary>
    /// 0x09 and 0x0A are unassigned, and the codes continue from 0x0B.
    /// </summary>
    public enum QLOG_C2C_ERROR_TYPE : ushort
    {
        RX_BAD_MAGIC = 0x01,
        RX_BAD_PREAMBLE = 0x02,
        RX_BAD_LEN = 0x03,
        RX_BAD_CRC = 0x04,
        TRIED_TO_SEND_NO_DATA = 0x05,
        DMA_NOT_READY = 0x06,
        RX_SAME_COUNTER = 0x07,
        RX_BAD_COUNTER = 0x08,
        CPU2_BAD_RADIO_PKT = 0x0B,
        CPU2_BAD_CRC = 0x0C,
        NOT_ENOUGH_DATA = 0x0D,
        NOT_WAITING = 0x0E,
        DIDNT_GET_ALL = 0x0F,
        NO_CHASKEY_FROM_CPU2 = 0x10,
        BAD_CHASKEY_FRAME = 0x11,
        CPU_HASH_MISMATCH = 0x12,     //profile hash btw CPU2 and CPU1 mismatch, meaning certain our(CPU1) call did *not* carry over to CPU2
        BAD_REPLY_TO_RESET = 0x13,    //not very severe error
        BAD_REPLY_TO_FW_HASHES = 0x14, //very severe
    }

    public enum QLOG_CAN_CFG : ushort
    {
        CONT = 0x00,
        PUSH_TO_BUFFER = 0x01,
        PULL_FROM_BUFFER = 0x02,
        PULL_TX_LAST_EMPTY = 0x03,
    }

    /// <summary>
    /// This enum is byte-based, and its values start at 0x00.
    /// </summary>
    public enum QLOG_DISPCONN_INIT : byte  //identical to double-byte error traces - save otherwize..eh lazy
    {
        START = 0x00,
        OK = 0x01,
        FAIL = 0x02,
    }

    /// <summary>
    /// Values start at 0x01, so a zero byte has no name here.
    /// </summary>
    public enum QLOG_FILLBUFFER : byte
    {
        START = 0x01,
        GOT_PKT = 0x02,
        BAD_CRC = 0x03,
        BAD_SECTOR = 0x04,
    }

    /// <summary>
    /// Codes run from 0x01 to 0x13 without gaps, and 0x00 has no member.
    /// </summary>
    public enum QLOG_GBC_ERRORS : byte
    {
        SANITY_CHECK = 0x01,          //gbc_th() hasnt been called for 10s 
        BAD_ID_CODE = 0x02,           //angle, rad, or circumference is not 0  
        TX_MEM_MISMATCH = 0x03,       // we tried to tx, but our local mem is corrupt? 
        BCAST_TX_TSTAMP_MISMATCH = 0x04,  // internal error when checking BCAST mirror data 
        RX_CHASKEY_MISMATCH = 0x05,   // and EOT is not all ff, 000 or matching chaskey 
        BAD_AGE = 0x06,               // age bytes dont add up 
        SENDER_DLY_IS_INVALID = 0x07, // ?  
        BAD_PKT_TYPE = 0x08,          // dont know how to interpret this pkt type  
        BAD_SETTINGS = 0x09,          // settings in RAM dont add up  
        BAD_ELROLIA_TX_LEN = 0x0A,       // we tried to transmit a ELROLIA packet, but its longer than FASTIRQ can handle
        BAD_JALMEVO_TX_LEN = 0x0B,      // we tried to transmit a JALMEVO packet, but its longer than FASTIRQ can handle
        BAD_CRC = 0x0C,   // CRC in BCAST does not add up
        CH_IDX_MISMATCH = 0x0D,       // tried to do CCH stuff with unactive channel
        INVALID_ID_CODE = 0x0E,       // got invalid id-code on P2P or BCAST packet (by an otherwise valid checksum!?) VERY R
        MISMATCH_ID_CODE = 0x0F,      // the received IDcode does not match the ID code we have // R
        P2P_HANDSHAKE_RESTART = 0x10, // we restarted our p2p handshake due to errors - used to find restart spam loops // R
        BCAST_HANDSHAKE_RESTART = 0x11, // we restarted our broadcast handshake due to errors - used to find restart spam loops // R
        BAD_JALMEVO_CH_IDX = 0x12,      // reset JALMEVO because we bet we got a ELROLIA send packet with parameters that was formatted for jalmevo
        INTERNAL_ERROR = 0x13,        // bitmapped extra internal unspec error 

    }

    public enum QLOG_GBC_INFO_TYP : byte
    {
        RXED_TOO_OLD_PKT = 0x01,  //evt
    }

    public enum QLOG_GBC_TRACE_TYP : byte
    {
        RX_JALMEVO_UART = 0x01,
        RX_ELROLIA_UART = 0x02,
        TX_JALMEVO_UART = 0x03,
        TX_ELROLIA_UART = 0x04,
        CRC_CHECK_INVALID_SEED = 0x05,
        P2P_IGNORED_PACKET = 0x06,
        IN_WRONG_STATE = 0x07, // state change or s-error?
        STATE_CHANGE = 0x08,
        LOST_SYNC = 0x09,
        GOT_SYNC_PKT = 0x0A,
        IGNORED_UART_PKT = 0x0B,
        GOT_JALMEVO_EVT_READ_STATUS = 0x0C,
    }

    /// <summary>
    /// Codes run from 0x01 to 0x15 without gaps. The member names overlap with QLOG_GBC_ERRORS, for
    /// example BAD_ID_CODE, but the values differ: 0x06 here against 0x02 there.
    /// </summary>
    public enum QLOG_GBC_WARNINGS : byte
    {
        BCAST_RX_BAD_LEN = 0x01,         //warning
        BCAST_RX_BAD_CRC24 = 0x02,       //warning
        JALMEVO_RX_BAD_CRC16 = 0x03,       //warning
        JALMEVO_RX_TOO_LONG = 0x04,        //warning   jalmevo pkt is too long for our buffer          //we got jalmevo packet too late
        BCAST_SYNC_FAILED = 0x05,        //warning   lost broadcast sync
        BAD_ID_CODE = 0x06,              //jalmevo rx too short probably..
        JALMEVO_RX_BAD_LEN = 0x07,         //jalmevo uart goes idle without having received full pkt
        ELROLIA_RX_BAD_FLETCHER = 0x08,     //warning
        ELROLIA_RX_TOO_LONG = 0x09,        //warning   elrolia pkt is too long for our buffer          //we got elrolia packet too late
        BCAST_RX_DUP_TS = 0x0A,          //normal - rx same ts twice     //warning
        BCAST_RX_FIFO_DUMP = 0x0B,       // too many packets in buffer -> fifodump //warning
        SENT_TOO_MANY_BEFORE_GOT_PKT = 0x0C,      //warning
        UART_BUSY_TOO_LONG = 0x0D,       //the uart seems to have become busy, when FW-sw did not want it to be used..      warning ### These two used to be serious errors..
        INVALID_PKT_TYPE = 0x0E,         // the code did not find the pkt-type we wanted in its lists (would very possibly have crashed, but this way we can hope it only gives bad-answers)  warning
        REINIT_HANDSHAKE = 0x0F,         //warning
        SEED_MISMATCH = 0x10,            //warning
        ROUND_TRIP_TOO_LONG = 0x11,      //warning   //handshake operation stalled and dropped because answer took too long
        P2P_TS_NOT_FOUND = 0x12,         //warning   the p2p sync packet did not have a ts we could use for syncing
        JALMEVO_UART_ERROR = 0x13,         //warning      some generic jalmevo uart error/parity/overrun etc. see hal for details
        RXED_OLDER_PKT = 0x14,           //got older packet than we beleave in, so we throw it away 
        INVALID_PKT_CPU2 = 0x15,      //warning,  broadcast, other error not good anyways..  ONLY CPU2 USES

    }

    public enum QLOG_INIT_DBG : ushort
    {
        CPU2_INIT2_FAIL = 0x01,
    }

    public enum QLOG_INTERNAL_CHECK_ERRORS : byte
    {
        MEM_AGE_DIFF = 0x01,
    }

    /// <summary>
    /// 0x0D to 0x0F are unassigned, and the TX and error codes resume at 0x10.
    /// </summary>
    public enum QLOG_CYNOTO_DBG : ushort
    {
        GOT_FF = 0x01,
        GOT_CMD = 0x02,
        RXING_STDCS = 0x03,
        GOT_MSG = 0x04,
        RXING_EXT_MSG = 0x05,
        GOT_EXT_MSG = 0x06,
        TOO_BIG = 0x07,
        RXING_PACKET = 0x08,
        MISC_PUSHED_BYTES = 0x09,
        MISC_PULLED_BYTES = 0x0A,
        NOT_MY_ID = 0x0B,
        GENERAL_TIMEOUT = 0x0C,
        TXING_EXTENDED = 0x10,
        FLUSH_TX_BUFFER = 0x11,
        BAD_STDCMD_CS = 0x12,
        NOK = 0x13,
        TOO_BIG_STD_PKT = 0x14,
    }

    public enum QLOG_LOGIC_OUTPUT_ERROR_TYPE : byte
    {
        OSSD_TEST_PULSE = 0x01,
        OSSD_DRV_LO = 0x02,
        OSSD_DRV_HI = 0x03,
        DOUT_DRV_LO = 0x04,
        DOUT_DRV_HI = 0x05,
    }

    public enum QLOG_LOGIC_PIN_TYPE : byte
    {
        OSSD = 0x01,
        DIG_OUT = 0x02,
        XPULSE = 0x03,
    }

    /// <summary>
    /// The low values 0x00 to 0x02 are generic kinds, and specific events start at 0x0A.
    /// </summary>
    public enum QLOG_RADIO_FTICK : byte
    {
        MISC = 0x00,   //data=shortnr, val=data
        WARNING = 0x01,   //warning
        MISC_ERROR = 0x02,   //radio error, but error is non-fatal..? warning?
        NO_SFD = 0x0A,
        BAD_LEN = 0x0B,
        BAD_STATUS = 0x0C,
        PREP_TX_BAD_STATE = 0x0D,
        DONE_RESET = 0x0E,
        GOT_PACKET = 0x0F,
        SYNC_STAT = 0x10,
        NO_RX_SO_RESET_RADIO = 0x11,
        GOT_RX_SFD = 0x12,
        NO_TX_SO_RESET_RADIO = 0x13,
        POLLED_SPI_TMO = 0x14,
        CANNOT_CHANGE_CHANNEL = 0x15,
        GOT_PKT_IN_SYNC = 0x16,
        RX_SYNC_BAD_TIMING = 0x17,
        UPDATED_UPPER_FRAME_CNT = 0x18,
        CHANGE_CHANNEL = 0x19,
    }

    /// <summary>
    /// The states are numbered 0 to 8, and BAD is 0x64, which is 100.
    /// </summary>
    public enum QLOG_RADIO_MISC : uint
    {
        IDLE = 0x00,
        RX0 = 0x01,
        RX1 = 0x02,
        RX2 = 0x03,
        RX3 = 0x04,
        TX0 = 0x05,
        TX1 = 0x06,
        TX2 = 0x07,
        CANNOT_TX = 0x08,
        BAD = 0x64,
    }

    public enum QLOG_RADIO_SYNC_INFO : byte
    {
        STARTED = 0x01,
        MASTER_ENTER_SYNC = 0x02,
        FTICK_04_CHANGE_STATE = 0x03,
        TOO_MANY_BAD_CRC = 0x04,
        UNSYNCED_CHANGE_STATE = 0x05,
        UPDATE_DBGDATA_CHANGE_STATE = 0x06,
    }

    public enum QLOG_RADIO_WARNING : ushort
    {
        RADIO_UNSYNCED_UNHANDLED_SWITCH_CASE = 0x0A,
    }

    /// <summary>
    /// The restart members are 32-bit marker words to be compared exactly. The error resets are
    /// grouped just below 0xFFFFFFFF: 0xFFFFFF01 to 0xFFFFFF03, plus 0xFFFFFFFE and 0xFFFFFFFF.
    /// </summary>
    public enum QLOG_RESET_MAGIC_TYPE : uint
    {
        RESTART_IN_BOOTLOADER = 0x0E499B4A,
        RESTART_WARM = 0x6258AF7E,
        RESTART_IN_CONFIG_MODE = 0xB773B7AC,
        RESTART_WARM_NO_ANSWER = 0x7B8B7A35,
        RESTART_WARM_ERR_INJECTED = 0x3621E5DB,
        NO_RESET = 0x00,
        COLD_RESET = 0xFFFFFFFF,
        WATCHDOG_RESET = 0xFFFFFFFE,
        ERROR_RESET_BAD_CS = 0xffffff01,
        ERROR_RESET_BAD_MAGIC = 0xffffff02,
        ERROR_RESET_WD_RESET = 0xffffff03,    //if this one appears, certainty of device state is watchdog reset
    }

    public enum QLOG_RLY_CHK : byte
    {
        DRV_VAL = 0x01,
        ADC_VAL = 0x02,
        MISMATCH = 0x03,
        CHANGE_TOO_MUCH = 0x04,
    }

    public enum QLOG_SETTINGS_ERROR : byte
    {
        WRITE_FLASH_FAILED = 0x01,
        WRITE_BLOCK_BAD_CRC = 0x02,
        NEXT_PAGE_NO_SPACE = 0x03,
        COPY_TO_UNION_BAD_IDX = 0x04,
    }

    public enum QLOG_TIMING_W_TYPE : byte
    {
        MAX_TIME_BETWEEN_FAST_IRQ = 0x01,
        MAX_TIME_FOR_FIRQ = 0x02,
        FIRQ_ADJUST_TOO_HIGH = 0x03,
    }

    public enum QLOG_USB_DBG : ushort
    {
        USB_INITING = 0x01,
        USB_INITED = 0x02,
        USB_VBUS_LOST = 0x03,
        USB_VBUS_RESTORED = 0x04,
        USB_PRE_DELAY = 0x05,
        USB_POST_DELAY = 0x06,
        USB_OUTXFER_ACTIVE_IN_MAINLOOP = 0x07,

        USB_NAK_SET = 0x08,
        USB_NAK_CLEARED = 0x09,
        USB_IN_COMPLETE = 0x0A,
        USB_FLUSH_TX_BUFFER = 0x0B,
        USB_IRQ_OUT = 0x0C,
        USB_IRQ_IN = 0x0D,
    }

    public enum QLOG_USB_ERROR_TYPE : ushort
    {
        SM_TMO_CONFIGURING = 0x01,
    }

    /// <summary>
    /// These are interrupt bits and can be combined. PXNCIF and ISOONCIF share 0x00200000, so
    /// ToString and Enum.GetName may show either name for that bit.
    /// </summary>
    [System.Flags()]
    public enum QLOG_USB_IRQ_TYPE : uint
    {
        None = 0,
        WKUPIF = 0x80000000,
        SESIF = 0x40000000,
        DISCIF = 0x20000000,
        IDPSC = 0x10000000,
        PTXFEIF = 0x04000000,
        HCIF = 0x02000000,
        HPIF = 0x01000000,
        /// <summary>
        /// This bit has the same value as ISOONCIF below, so code that switches on these two
        /// members will not compile with both as separate cases.
        /// </summary>
        PXNCIF = 0x00200000,
        ISOONCIF = 0x00200000,
        ISOINCIF = 0x00100000,
        OEPIF = 0x00080000,
        IEPIF = 0x00040000,
        EOPFIF = 0x00008000,
        ISOOPDIF = 0x00004000,
        ENUMFIF = 0x00002000,
        RST = 0x00001000,
        SP = 0x00000800,
        ESP = 0x00000400,
        GONAK = 0x00000080,
        GNPINAK = 0x00000040,
        NPTXFEIF = 0x00000020,
        RXFNEIF = 0x00000010,
        SOF = 0x00000008,
        OTGIF = 0x00000004,
        MFIF = 0x00000002,
        COPM = 0x00000001,
    }

    public enum RADIO_DBG_IDX : byte
    {
        DTM_INFO = 0x03,
        CHANNEL_INFO = 0x06,
        FRAME_COUNTER_UPPER = 0x07,
        DTN_0 = 0x14,
        DTN_1 = 0x15,
    }

    [System.Flags()]
    public enum RADIO_ENTER_CFG_FLAGS : byte
    {
        None = 0x00,
        NETWORK_ID = 0x01,
        IGNORE_PASSWORD = 0x02,
        // The firmware definitions in the tree lack the next two; the app sends them, so their bits are assumed.
        CLEAR_SESSION_ID = 0x04,
        ENTER_BIG_BOOTLOADER = 0x08,
    }

    public enum RADIO_ERROR_REASON : byte
    {
        BAD_HASH = 0x01,
        GOT_MY_ID = 0x02,
        GOT_BAD_ID = 0x03,
        BAD_FRAME = 0x04,
    }

    /// <summary>
    /// The value equals the number of channels used, except NO_AGILITY, which is 0.
    /// </summary>
    public enum RADIO_FRQ_AGILITY_MODE : byte
    {
        NO_AGILITY = 0x00,
        TWO_CHANNEL = 0x02,
        FOUR_CHANNEL = 0x04,
    }

    /// <summary>
    /// The operating modes are spaced in decimal: 0, 1, 2, 10, 20 and 30.
    /// </summary>
    public enum RADIO_MAIN_OP_MODE : byte
    {
        DISABLED = 0x00,
        FRQ_SCANNING = 0x01,
        OPERATIONAL = 0x02,
        CONFIG_BASIC = 0x0A,
        DONGLE = 0x14,
        RADIO_DISABLED = 0x1E,
    }

    [System.Flags()]
    public enum RADIO_MISC_ENUMERATE_FLAGS : byte
    {
        None = 0x00,
        IN_BIG_BOOTLOADER = 0x01,
        FATAL_ERROR = 0x02,
        BOOTY = 0x80,
    }

    [System.Flags()]
    public enum RADIO_MISC_FLAGS : byte
    {
        None = 0,
        REPLY = 0x01,
        REQUEST = 0x02,
        ALREADY_ACKED = 0x40,
    }

    public enum RADIO_MISC_MAINLOOP_STATE : byte
    {
        IDLE = 0x00,
        RUN_FSM = 0x01,
    }

    public enum RADIO_MISC_NOK_TYPE : byte
    {
        GENERAL_ERROR = 0x00,
        INVALID_CMD = 0x01,
        INVALID_LENGTH = 0x02,
        BAD_SETTINGS = 0x0A,
    }

    [System.Flags()]
    public enum RADIO_NRMLPKT_FLAGS : byte
    {
        None = 0x00,
        DBG_BANK_1 = 0x01,
    }

    /// <summary>
    /// These values are decimal, unlike most in this file.
    /// </summary>
    public enum RADIO_PACKET_SUBTYPE : byte
    {
        ENTER_CFG_REPLY = 18,
        CYNOTO_TUNNEL = 102,
        CYNOTO_ACK = 103,
    }

    /// <summary>
    /// The main types are consecutive decimal values from 20 to 26. V6 uses 20 to 22 and V7 uses 23
    /// to 26.
    /// </summary>
    public enum RADIO_PKT_MAIN_TYPE : byte
    {
        V6_NORMAL = 20,
        V6_MISC = 21,
        V6_DOWNLOAD = 22,
        V7_NORMAL = 23,
        V7_SMALL = 24,
        V7_ENTER_CFG = 25,
        V7_MISC = 26,
    }

    /// <summary>
    /// Sub-types are grouped by high nibble: 0x0_ for control, 0x1_ for CYNOTO, 0x2_ for flashing,
    /// 0x3_ for buffer, 0x4_ for settings and 0x5_ for diagnostics. NOK is 0xFF.
    /// </summary>
    public enum RADIO_PKT_SUB_TYPE : byte
    {
        ENUMERATE = 0x01,
        PING = 0x02,
        RESTART_NORMAL = 0x03,
        BROADCAST_POLL = 0x04,
        CHANGE_CHANNEL = 0x05,
        CYNOTO_OUT = 0x10,
        CYNOTO_IN = 0x11,
        CYNOTO_OUT_IN = 0x12,
        CYNOTO_RESET_STATE = 0x1F,
        BBL_PREPARE_FLASH = 0x20,
        BBL_START_FLASH = 0x21,
        BBL_GET_FLASH_STATUS = 0x22,
        ENTER_FILL_BUFFER_MODE = 0x30,
        FILL_BUFFER = 0x31,
        GET_BUFFER_STATUS_LOWER = 0x32,
        GET_BUFFER_STATUS_UPPER = 0x33,
        MEMSET_BUFFER = 0x34,
        GET_BUFFER_CRC = 0x35,
        WRITE_SETTINGS_BLOCK = 0x40,
        READ_SETTINGS_BLOCK = 0x41,
        RADIO_DIAGNOSTIC = 0x50,
        GET_RADIO_DIAGNOSTIC = 0x51,
        NOK = 0xFF,
    }

    /// <summary>
    /// Every bit of the byte has a name. PAYLOAD_TYP and SYSTEM_IDX are each pairs of bits that
    /// together carry a small number, 0 to 3. For example, 0xC0 sets both SYSTEM_IDX bits, which
    /// gives index 3.
    /// </summary>
    [System.Flags()]
    public enum RADIO_SMALLPKT_FLAGS : byte
    {
        None = 0,
        PAYLOAD_TYP_0 = 0x01,
        PAYLOAD_TYP_1 = 0x02,
        HEARD_CLOSE_NODES_LAST_FRAME = 0x04,
        DBG_BANK_1 = 0x08,
        UNSAFE_DATA_IS_RPT_DATA = 0x10,
        RESERVED = 0x20,
        SYSTEM_IDX_0 = 0x40,
        SYSTEM_IDX_1 = 0x80,
    }
}
