/*
 * Byte fatal error codes in blocks: 0x40 to 0x4F, timing at 0x50 to 0x58, 0x80 to 0x9A, and 177 to
 * 181, with zero as NO_ERROR. Many names match FATAL_ERROR members but carry other numbers, so
 * casting between the two by value changes meaning.
 */
namespace Util.c3.EmulInterface
{
	public enum FATAL_ERROR_C2 : byte
	{
		NO_ERROR = 0,

		FL_CTL_MAINLOOP = 0x40,
		FL_CTL_FAST_IRQ = 0x41,
		FL_CTL_1KHZ_IRQ = 0x42,
		LOW_IRQ_MISMATCH = 0x43,
		RAM_TEST_START_UP = 0x44,
		RAM_TEST_RUNNING = 0x45,
		RAM_TEST_TIMEOUT = 0x46,
		STACK_OVERFLOW = 0x47,
		FLASH_TEST_RUNNING = 0x48,
		C2C_MISSED_TO_MANY_PACKETS = 0x49,
		INVALID_HW_VERSION = 0x4A,
		INVALID_CPU1_SW_VERSION = 0x4B,
		INVALID_CPU2_SW_VERSION = 0x4C,
		INVALID_MY_NODE_NR = 0x4D,
		INVALID_SERIAL_NR = 0x4E,
		INVALID_NETWORK_ID = 0x4F,

		IRQ_FAST_BETWEEN_TIME = 0x50,
		IRQ_FAST_FOR_TIME = 0x51,
		IRQ_FAST_AVG = 0x52,
		IRQ_1KHZ_BETWEEN_TIME = 0x53,
		IRQ_1KHZ_FOR_TIME = 0x54,
		IRQ_1KHZ_AVG = 0x55,
		MAIN_LOOP_BETWEEN_TIME = 0x56,
		MAIN_LOOP_FOR_TIME = 0x57,
		MAIN_LOOP_AVG = 0x58,

		SIL_ERROR = 0x80,
		FAILED_C2C_INIT_CMD = 0x81,
		RELAY_5V_VOLTAGE = 0x82,
		SIO_POWER_VOLTAGE = 0x83,
		CPU1_3V3 = 0x84,
		SIO_RELAY_STATUS = 0x85,
		BAD_CFG = 0x86,
		DMA_TX_OVERRUN = 0x87,
		PLUS_12V_MEAS1 = 0x88,
		PLUS_12V_MEAS2 = 0x89,
		OUTPUT_MISMATCH = 0x8A,
		LOGIC_INTERNAL_GENERAL = 0x8B,
		LOGIC_TRIGGER_GENERAL = 0x8C,
		MEMORY_MISMATCH = 0x8D,
		/// <summary>
		/// The sequence jumps from 0x8D to 0x8F, so 0x8E has no name.
		/// </summary>
		RF_CLK_MISMATCH = 0x8F,
		BAD_HW_VERSION1 = 0x90,
		OUTPUT_HIGH_WHEN_ERROR = 0x91,
		OUTPUT_PRE_SIGNAL_DIFF = 0x92,
		BAD_HW_VERSION2 = 0x93,
		SIO_ANLG_TOO_UNSTABLE = 0x94,
		SIO_ANLG_OUT_NOT_INPV = 0x95,
		SIO_ANLG_OUT_CPU2_LESS_CPU1 = 0x96,
		SIO_ANLG_INP_CPU1_2_MISMATCH = 0x97,
		DMA_TX_CALL_WHEN_DISABLE = 0x98,
		MISMATCH_CFG_SHA1 = 0x99,
		MISMATCH_CFG_NODE_NR = 0x9A,

		/// <summary>
		/// From here the values are decimal: 177 is 0xB1, and SYNC_CPU_2 and SYNC_CPU_3 take 178
		/// and 179 implicitly.
		/// </summary>
		SYNC_CPU_1 = 177,
		SYNC_CPU_2,
		SYNC_CPU_3,

		/// <summary>
		/// SIO_LOGIC_IO_ERROR_HI is 181 only because it follows 180 implicitly, so inserting a
		/// member between them shifts its value.
		/// </summary>
		SIO_LOGIC_IO_ERROR_LO = 180,
		SIO_LOGIC_IO_ERROR_HI,
	}
}
