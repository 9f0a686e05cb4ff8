/*
 * Ushort fatal error codes, with zero as NO_ERROR. The numbers are grouped into ranges but are not
 * declared in numeric order. Several names also appear in FATAL_ERROR_C2 with different numbers.
 * For example, RELAY_5V_VOLTAGE is 11 here and 0x82 there, so casting between the two enums by
 * number does not keep the name.
 */
namespace Util.c3.EmulInterface
{
	public enum FATAL_ERROR : ushort
	{
		NO_ERROR = 0,

		NO_RADIO_MODULE = 1,
		NO_NETWORKID = 2,

		INVALID_PRODUCTION_DATA = 3,

		INVALID_CPU2_VERSION = 4,
		CPU2CPU_FAILURE_AT_RUNNING = 5,
		CPU2CPU_FAILURE_AT_INIT = 6,
		FAILED_C2C_INIT_CMD = 7,
		SIO_ANALOGURE_MISMATCH = 8,
		SETTINGS_SERIAL_NRS = 9,

		SIO_OVER_CURRENT_IRQ = 10,
		RELAY_5V_VOLTAGE = 11,
		SIO_POWER_VOLTAGE = 12,

		CPU2_3V3 = 13,
		SIO_RELAY_STATUS = 14,
		BAD_CFG_NODE_NR = 15,
		PWR_M_PWR_STATES_OFF = 16,
		PWR_M_TURN_ON_RLY_POWER = 17,
		PWR_M_TURN_ON_SIO_POWER = 18,
		PWR_M_TURN_ON_PLUS1 = 19,
		/// <summary>
		/// No member has the value 20, so a raw 20 cast to this type prints as the number 20.
		/// </summary>
		PWR_M_ALL_TURNED_ON = 21,
		SIO_OVER_CURRENT_ADC = 22,
		MAIN_STATE_GENERAL_TIMEOUT = 23,
		AD_STARTED = 24,
		AD_NOT_START = 25,
		CPU2CPU_FAILURE_AT_INIT_DEF = 26,
		HSE_LOST_OR_NOT_STABLE = 27,
		RADIO_REPEAT_DATA_SELF = 28,

		C2C_SYNC_WAIT_HIGH_TIME_OUT = 29,
		C2C_SYNC_WAIT_LOW_TIME_OUT = 30,

		C2C_CPU1_STARTED_BUT_NOT_CPU2 = 31,

		RCVD_BAD_SERIAL_NR = 32,
		RCVD_SERIAL_NR_UNMATCH_SETTING = 33,
		DMA_TX_OVERRUN = 34,
		RF_CLK_MISMATCH = 35,
		BOARD_BTNS_STILL_PRESSED = 36,
		CAP_BTNS_STILL_PRESSED = 37,
		DMA_TX_CALL_WHEN_DISABLE = 38,
		C2C_MISSED_TO_MANY_PACKETS = 39,
		CPU2_RESPOND = 40,


		CPU2CPU_PREV_UNHANDLED_PKT = 41,

		SIMPLECAN_INIT_FAILED = 42,
		CHASKEY_CHECK_FAILED = 43,

		/// <summary>
		/// Values 44 to 47 have no name. This CPU3 group runs 48 to 59 and continues at 96 to 103.
		/// </summary>
		INVALID_CPU3_VERSION = 48,
		CPU1TOCPU3_FAILURE_AT_INIT = 49,
		CPU3_COMMUNICATION_ERROR = 50,
		CPU3_EXT_FLASH_FILE_HEADER_VERSIN = 51,
		CPU3_EXT_FLASH_SW_HEADER_INFO = 52,
		CPU3_REQ_SW_HEADER = 53,
		CPU3_REQ_SW_DATA = 54,
		CPU3_SW_DATA_CRC = 55,
		CPU3_REQ_QUERY_AT_REFLASH = 56,
		CPU3_LENGTH_ERROR = 57,
		CPU3_REFLASH_CPU2_ERROR = 58,
		CPU3_START_UP_CHECK_ERROR = 59,

		CPU3_NOT_EXIST = 96,
		CPU3_REQ_VERSION_ERROR = 97,
		CPU3_VERSION_NOT_CORRECT = 98,
		CPU3_ENTER_CONFIG_FALSE = 99,
		CPU3_REQ_EXT_FLASH_STATUS = 100,
		CPU3_REQ_FILE_HEADER_VERSION = 101,
		CPU3_REQ_CFG_C1 = 102,
		CPU3_REQ_CFG_C2 = 103,

		SIO_LOGIC_IO_ERROR_LO = 112,
		SIO_LOGIC_IO_ERROR_HI = 113,
		SIO_LOGIC_CROSS_CHECK = 114,


		/// <summary>
		/// This 64 to 90 block is declared after 112 to 114. Enum.GetValues orders members by
		/// value, so it lists these first.
		/// </summary>
		FL_CTL_MAINLOOP = 64,
		FL_CTL_FAST_IRQ = 65,
		FL_CTL_1KHZ_IRQ = 66,
		LOW_IRQ_MISMATCH = 67,
		RAM_TEST_START_UP = 68,
		RAM_TEST_RUNNING = 69,
		RAM_TEST_TIMEOUT = 70,
		FLASH_TEST_RUNNING = 71,
		STACK_OVERFLOW = 72,

		IRQ_FAST_BETWEEN_TIME = 80,
		IRQ_FAST_MAX_TIME = 81,
		IRQ_FAST_AVG_TIME = 82,

		IRQ_1KHZ_BETWEEN_TIME = 83,
		IRQ_1KHZ_FOR_TIME = 84,
		IRQ_1KHZ_AVG = 85,

		MAIN_LOOP_BETWEEN_TIME = 86,
		MAIN_LOOP_FOR_TIME = 87,
		MAIN_LOOP_AVG = 88,

		IRQ_FAST_FIRST_CHECK_FAIL = 89,
		ADC_MUX_DET_DIFF = 90,

		/// <summary>
		/// 154 is one above ASSERT_FAILED (0x99, which is 153).
		/// </summary>
		FLASH_TEST_SETTINGS_CORRUPTED = 154,

		CPU2_COMMUNICATION_ERROR = 129,

		/// <summary>
		/// 0x100 to 0x102 use the upper byte, so these codes need the full ushort.
		/// </summary>
		PWR_SUPPLY_TOO_HIGH = 0x100,
		__NOT_USED_OVER_CURRENT = 0x101,
		PWR_SUPPLY_TOO_LOW = 0x102,
		/// <summary>
		/// 0x5B is 91, which falls between the 86 to 90 timing group and CPU3_NOT_EXIST at 96.
		/// </summary>
		WATCHDOG_RESET = 0x5B,

		CPU2_RLY_STATUS_ERROR = 0x82,

		ASSERT_FAILED = 0x99,

		/// <summary>
		/// 0x8000 and 0x4000 are single high bits. USER_FATAL_ERROR (0xC000) equals both ORed
		/// together, and COMPILER_FATAL_ERROR adds 0x100 to that. The enum lacks [Flags], so a
		/// value such as 0x8005 has no name and ToString returns its number.
		/// </summary>
		FROMCPU2_ERROR = 0x8000,
		FROMCPU3_ERROR = 0x4000,

		USER_FATAL_ERROR = 0xc000,

		COMPILER_FATAL_ERROR = 0xC100,
	}
}
