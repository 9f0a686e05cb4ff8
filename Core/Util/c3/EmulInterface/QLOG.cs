/*
 * Numeric codes for log entries from init, USB, CYNOTO, radio, C2C, CAN configuration, buffer
 * fill, resets, timing and settings. The underlying types differ (byte, ushort and uint), so each
 * must be read or cast at its own width. None of these enums is [Flags], so each value stands
 * alone.
 */
using System.Linq;

namespace Util.c3.EmulInterface
{
	/// <summary>
	/// Only CPU2_INIT2_FAIL, at 1, is named.
	/// </summary>
	public enum QLOG_INIT_DBG : ushort
	{
		CPU2_INIT2_FAIL = 1
	}

	public enum QLOG_USB_DBG : ushort
	{
		USB_INITING = 1,
		USB_INITED = 2,
		USB_VBUS_LOST = 3,
		USB_VBUS_RESTORED = 4,


		USB_PRE_DELAY = 5,
		USB_POST_DELAY = 6,

		USB_OUTXFER_ACTIVE_IN_MAINLOOP = 7,
	}

	public enum QLOG_CYNOTO_DBG : ushort
	{
		GOT_FF = 1,
		GOT_CMD = 2,

		RXING_STDCS = 3,
		GOT_MSG = 4,

		RXING_EXT_MSG = 5,
		GOT_EXT_MSG = 6,

		TOO_BIG = 7,

		RXING_PACKET = 8,


		MISC_PUSHED_BYTES = 9,
		MISC_PULLED_BYTES = 10,
		NOT_MY_ID = 11,
		GENERAL_TIMEOUT = 12,
		/// <summary>
		/// The values jump from 12 to 16, so 13 to 15 have no name.
		/// </summary>
		TXING_EXTENDED = 16,
		FLUSH_TX_BUFFER = 17,
		BAD_STDCMD_CS = 18,
		NOK = 19,
		TOO_BIG_STD_PKT = 20
	}

	/// <summary>
	/// RX0 to TX2 take 1 to 7 implicitly, CANNOT_TX is 8, and BAD is pinned at 100.
	/// </summary>
	public enum QLOG_RADIO_MISC : uint //radio_can_misc.h
	{
		IDLE = 0,

		RX0,
		RX1,
		RX2,
		RX3,

		TX0,
		TX1,
		TX2,


		CANNOT_TX,

		BAD = 100
	}

	/// <summary>
	/// QLOG_RADIO_MISC takes 0 to 8 and 100, so any new member added here must avoid those numbers
	/// as well.
	/// </summary>
	public enum QLOG_RADIO_WARNING : ushort
	{
		// must be 10, to avoid collision with qlog.idx values of QLOG_RADIO_MISC from/in radio.c
		RADIO_UNSYNCED_UNHANDLED_SWITCH_CASE = 10
	}

	public enum QLOG_RADIO_FTICK : byte
	{
		MISC = 0,
		WARNING = 1,
		MISC_ERROR = 2,

		/// <summary>
		/// The codes jump from 2 to 10, so 3 to 9 are unnamed.
		/// </summary>
		NO_SFD = 10,
		BAD_LEN = 11,
		BAD_STATUS = 12,
		PREP_TX_BAD_STATE = 13,
		DONE_RESET = 14,
		GOT_PACKET = 15,
		SYNC_STAT = 16,
		NO_RX_SO_RESET_RADIO = 17,
		GOT_RX_SFD = 18,
		NO_TX_SO_RESET_RADIO = 19,
		POLLED_SPI_TMO = 20,
		CANNOT_CHANGE_CHANNEL = 21,
		GOT_PKT_IN_SYNC = 22,
		RX_SYNC_BAD_TIMING = 23,
		UPDATED_UPPER_FRAME_CNT = 24,
		CHANGE_CHANNEL = 25
	}


	public enum QLOG_C2C : byte
	{
		UART_INITED_115200 = 1,
		UART_INITED_DMA_FAST = 2,

		RX_BAD_MAGIC = 3,
		RX_BAD_PREAMBLE = 4,
		CHANGE2RUNNING = 5,
		/// <summary>
		/// MISC_66 is 8 and MISC_111 is 10; 6, 7 and 9 have no name.
		/// </summary>
		MISC_66 = 8,

		MISC_111 = 10
	}

	/// <summary>
	/// RX_BAD_MAGIC and RX_BAD_PREAMBLE reuse names from QLOG_C2C with the values 1 and 2 instead
	/// of 3 and 4, so casting between the two enums by number changes meaning.
	/// </summary>
	public enum QLOG_C2C_ERROR_TYPE : ushort
	{
		RX_BAD_MAGIC = 1,
		RX_BAD_PREAMBLE = 2,
		RX_BAD_LEN = 3,
		RX_BAD_CRC = 4,
		TRIED_TO_SEND_NO_DATA = 5,
		DMA_NOT_READY = 6,
		RX_SAME_COUNTER = 7,
		RX_BAD_COUNTER = 8,
		NO_REPLY_TO_PROBE = 9,

		WRONG_REPLY_TO_PROBE = 10,
		CPU2_BAD_RADIO_PKT = 11,
		CPU2_BAD_CRC = 12,
		NOT_ENOUGH_DATA = 13,
		NOT_WAITING = 14,
		DIDNT_GET_ALL = 15,


		NO_CHASKEY_FROM_CPU2 = 16,
		BAD_CHASKEY_FRAME = 17,
		CPU_HASH_MISMATCH = 18
	}

	/// <summary>
	/// The values start at 1, so the default value, 0, has no name.
	/// </summary>
	public enum QLOG_RADIO_SYNC_INFO : byte
	{
		STARTED = 1,
		MASTER_ENTER_SYNC = 2,
		FTICK_04_CHANGE_STATE = 3,
		TOO_MANY_BAD_CRC = 4,
		UNSYNCED_CHANGE_STATE = 5
	}

	public enum QLOG_BAD_CHASKEY_SRC : byte
	{
		CPU1_SEND_PKT = 1,
		CPU2_RX_PKT = 2
	}

	/// <summary>
	/// CONT is 0, so a default-initialised QLOG_CAN_CFG reads as CONT.
	/// </summary>
	public enum QLOG_CAN_CFG : ushort
	{
		CONT = 0,
		PUSH_TO_BUFFER = 1,
		PULL_FROM_BUFFER = 2,

		PULL_TX_LAST_EMPTY = 3
	}

	/// <summary>
	/// Byte fill-buffer steps numbered 1 to 4; zero has no name.
	/// </summary>
	public enum QLOG_FILLBUFFER : byte
	{
		START = 1,
		GOT_PKT = 2,
		BAD_CRC = 3,
		BAD_SECTOR = 4
	}

	/// <summary>
	/// The values use the full 32 bits, which is why the enum needs uint. Cast to int, COLD_RESET
	/// would become -1 and WATCHDOG_RESET -2.
	/// </summary>
	public enum QLOG_RESET_MAGIC_TYPE :uint
	{
		RESTART_IN_BOOTLOADER = 0xE499B4A, //interr.c
		RESTART_WARM = 0x6258AF7E, //radio_can_cfg.c:no cynoto

		RESTART_IN_CONFIG_MODE = 0xB773B7AC,
		RESTART_WARM_NO_ANSWER = 0x7B8B7A35, //can_store_ext_handler.c != C3
		RESTART_WARM_ERR_INJECTED = 0x3621E5DB, //radio_can.c

		RESTART_IN_CANBUS_DONGLE = 0xD485AA29,
		NO_RESET = 0x00000000, // no restart
		COLD_RESET = 0xFFFFFFFF, // cold restart
		WATCHDOG_RESET = 0xFFFFFFFE, // watchdog reset for test

		/// <summary>
		/// The ERROR_RESET_ codes sit just below WATCHDOG_RESET, at 0xFFFFFF01 to 0xFFFFFF03.
		/// </summary>
		ERROR_RESET_BAD_CS = 0xFFFFFF01, // Reset with invalid checksum
		ERROR_RESET_BAD_MAGIC = 0xFFFFFF02, // Reset with invalid magic number
		ERROR_RESET_WD_RESET = 0xFFFFFF03 // Reset after unexpected WD reset
	}

	/// <summary>
	/// Byte timing-warning types numbered 1 to 3; zero is unnamed.
	/// </summary>
	public enum QLOG_TIMING_W_TYPE : byte
	{
		MAX_TIME_BETWEEN_FAST_IRQ = 1,
		MAX_TIME_FOR_FIRQ = 2,
		FIRQ_ADJUST_TOO_HIGH = 3
	}

	/// <summary>
	/// Byte settings error codes numbered 1 to 4; zero is unnamed.
	/// </summary>
	public enum QLOG_SETTINGS_ERROR : byte
	{
		WRITE_FLASH_FAILED = 1,
		WRITE_BLOCK_BAD_CRC = 2,
		NEXT_PAGE_NO_SPACE = 3,

		COPY_TO_UNION_BAD_IDX = 4
	}
}
