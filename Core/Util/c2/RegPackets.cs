/*
 * Defines byte-backed codes for radio packet main types and subtypes, enter-config flags, receive
 * states and fatal errors. Because every enum here has byte as its base type, each value must fit
 * in 0 to 255 and can be cast directly to or from a single byte.
 */
using System;
using System.CodeDom.Compiler;
using Newtonsoft.Json;


//--------------------------
//--- RADIO PACKET MACROS ---
//--------------------------
namespace Util.c2
{
	/// <summary>
	/// Main type codes run without gaps from 20 to 26. Casting a byte outside that range gives an
	/// unnamed value rather than throwing.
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

	public enum RADIO_PACKET_SUBTYPE : byte
	{
		ENTER_CFG_REPLY = 18,
		CYNOTO_TUNNEL = 102,
		CYNOTO_ACK = 103,
	}

	/// <summary>
	/// Each member is a separate bit, so several can be combined. For example, NEW_CHANNEL0 |
	/// NETWORK_ID gives 1 + 16 = 17, and testing one bit needs a bitwise AND or HasFlag.
	/// </summary>
	[Flags]
	public enum RADIO_ENTER_CFG_FLAGS : byte
	{
		None = 0,
		NEW_CHANNEL0 = 1,
		NEW_CHANNEL1 = 2,
		NEW_CHANNEL2 = 4,
		NEW_CHANNEL3 = 8,
		NETWORK_ID = 16,
	}

	/// <summary>
	/// States are spaced ten apart, so only 0, 10 and 20 have names.
	/// </summary>
	public enum RADIO_EMUL_RX_STATE : byte
	{
		NONE = 0,
		GOT_SFD = 10,
		GOT_PACKET = 20,
	}

	/// <summary>
	/// Codes fall into three runs: 64 to 88, 128 to 154 without 142, and 177 to 179. Enum.IsDefined
	/// is false for any byte outside those named values.
	/// </summary>
	public enum FATAL_ERROR_C2 : byte
	{
		NO_ERROR = 0,
		FL_CTL_MAINLOOP = 64,
		FL_CTL_FAST_IRQ = 65,
		FL_CTL_1KHZ_IRQ = 66,
		LOW_IRQ_MISMATCH = 67,
		RAM_TEST_START_UP = 68,
		RAM_TEST_RUNNING = 69,
		RAM_TEST_TIMEOUT = 70,
		STACK_OVERFLOW = 71,
		FLASH_TEST_RUNNING = 72,
		C2C_MISSED_TO_MANY_PACKETS = 73,
		INVALID_HW_VERSION = 74,
		INVALID_CPU1_SW_VERSION = 75,
		INVALID_CPU2_SW_VERSION = 76,
		INVALID_MY_NODE_NR = 77,
		INVALID_SERIAL_NR = 78,
		INVALID_NETWORK_ID = 79,
		IRQ_FAST_BETWEEN_TIME = 80,
		IRQ_FAST_FOR_TIME = 81,
		IRQ_FAST_AVG = 82,
		IRQ_1KHZ_BETWEEN_TIME = 83,
		IRQ_1KHZ_FOR_TIME = 84,
		IRQ_1KHZ_AVG = 85,
		MAIN_LOOP_BETWEEN_TIME = 86,
		MAIN_LOOP_FOR_TIME = 87,
		MAIN_LOOP_AVG = 88,
		SIL_ERROR = 128,
		FAILED_C2C_INIT_CMD = 129,
		RELAY_5V_VOLTAGE = 130,
		SIO_POWER_VOLTAGE = 131,
		CPU1_3V3 = 132,
		SIO_RELAY_STATUS = 133,
		BAD_CFG = 134,
		DMA_TX_OVERRUN = 135,
		PLUS_12V_MEAS1 = 136,
		PLUS_12V_MEAS2 = 137,
		OUTPUT_MISMATCH = 138,
		LOGIC_INTERNAL_GENERAL = 139,
		LOGIC_TRIGGER_GENERAL = 140,
		MEMORY_MISMATCH = 141,
		RF_CLK_MISMATCH = 143,
		BAD_HW_VERSION1 = 144,
		OUTPUT_HIGH_WHEN_ERROR = 145,
		OUTPUT_PRE_SIGNAL_DIFF = 146,
		BAD_HW_VERSION2 = 147,
		SIO_ANLG_TOO_UNSTABLE = 148,
		SIO_ANLG_OUT_NOT_INPV = 149,
		SIO_ANLG_OUT_CPU2_LESS_CPU1 = 150,
		SIO_ANLG_INP_CPU1_2_MISMATCH = 151,
		DMA_TX_CALL_WHEN_DISABLE = 152,
		MISMATCH_CFG_SHA1 = 153,
		MISMATCH_CFG_NODE_NR = 154,
		SYNC_CPU_1 = 177,
		SYNC_CPU_2 = 178,
		SYNC_CPU_3 = 179,
	}
}
