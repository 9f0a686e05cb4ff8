/*
 * Integer constants for the emulator interface: node, group and radio limits, PCB board numbers
 * and hardware version indices, LED codes, header and flash markers, IO error counter steps,
 * packet markers and fatal error codes. All are compile-time constants, so a change to one needs a
 * rebuild of every assembly that uses it.
 */
namespace Util.c3.EmulInterface
{
	public static class Consts
	{
		public const int SIMPLE_CAN_CONTROL_PKT_ID = 0x10;
		public const int SIMPLE_CAN_NUM_NODES_MAX = 16;
		public const int SIMPLECAN_DELAYBUF_SIZE = 8;

		/* CPU1 is 32bit storage - sum order is not relevant bc it is nonsecure
		 * CPU2 is 32bit storage - sum order is not relevant bc it is nonsecure*/
		public const int CPU1_INTERNAL_32BITS = 32 + 32;
		/// <summary>
		/// CPU2 gets 32, half of the 32 + 32 that CPU1 gets.
		/// </summary>
		public const int CPU2_INTERNAL_32BITS = 32;

		/// <summary>
		/// Six ones summed, so the value is 6.
		/// </summary>
		public const int CPU_TO_CPU_32BITS = 1 + 1 + 1 + 1 + 1 + 1;

		public const int MAX_NR_NORMAL_NODES = 16;
		public const int MAX_NR_MEMORY_GROUPS = 16; //each memory group (8 bits) is responsible for up to 32 nodes controlling

		/// <summary>
		/// Board numbers are sparse but rise with the letter, so checks such as version &gt;=
		/// PCB_BOARD_VER_G order boards correctly.
		/// </summary>
		public const int PCB_BOARD_VER_B = 1;
		public const int PCB_BOARD_VER_C = 5;
		public const int PCB_BOARD_VER_D = 6;
		public const int PCB_BOARD_VER_E = 10;
		public const int PCB_BOARD_VER_F = 11;
		public const int PCB_BOARD_VER_G = 12;
		public const int PCB_BOARD_VER_H_OLD = 13;
		public const int PCB_BOARD_VER_H_NEW = 14;
		public const int PCB_BOARD_VER_I = 20;
		public const int PCB_BOARD_VER_JK = 25;

		/// <summary>
		/// Unlike the board numbers, these indices run densely from 0 to 5, so they fit a six-entry
		/// array.
		/// </summary>
		public const int HW_VER_EF_IDX = 0;
		public const int HW_VER_G_IDX = 1;
		public const int HW_VER_H01_IDX = 2;
		public const int HW_VER_H02_IDX = 3;
		public const int HW_VER_I_IDX = 4;
		public const int HW_VER_K_IDX = 5;

		public const int LED_OFF = 0;
		public const int LED_GREEN = 1;
		public const int LED_RED = 2;
		public const int LED_RED_DIM = 3;
		public const int LED_ORANGE1 = 4; //(1024/128)*50/1024 = 1/256 * 50

		/// <summary>
		/// Blink codes start at 0x10, which leaves 0 to 4 for the steady LED codes above.
		/// </summary>
		public const int LED_BLINK_ORANGE_128_256 = 0x10;
		public const int LED_BLINK_ORANGE_RED_50_1024 = 0x11;
		public const int LED_BLINK_ORANGE_GRN_50_1024 = 0x12;

		public const int MAGIC_MAIN_VAL_VER1 = 0x5AA5F001;
		public const int MAGIC_MAIN_VAL_VER2 = 0x5AA5F002;
		/// <summary>
		/// MAGIC_MAIN_VAL follows VER2, so pointing it at VER1 changes every use at once.
		/// </summary>
		public const int MAGIC_MAIN_VAL = MAGIC_MAIN_VAL_VER2;
		public const int LOGIC_HEADER_VERSION_CPU1 = 0x00000006;
		/// <summary>
		/// Differs from the CPU1 value only in the top nibble: 0x10000006 against 0x00000006.
		/// </summary>
		public const int LOGIC_HEADER_VERSION_CPU2 = 0x10000006;

		public const int MAGIC_FLASH_CRC = 0x132B2303;
		public const int MAGIC_HEADER_CRC = 0x132B2304;
		public const int MAGIC_FLASH_LEN = 0x132BCC3F;

		/// <summary>
		/// From zero, 180 additions of 100 reach the fatal count of 18000, and five subtractions of
		/// 20 undo one addition.
		/// </summary>
		public const int IOERROR_COUNTER_ADD = 100;
		public const int IOERROR_COUNTER_SUB = 20;
		public const int IOERROR_COUNT_FATAL = 18000;

		public const int C2C_PKT_IS_OK = 0x66; //102
        public const int C2C_PKT_IS_BAD = 0;

        public const int EMUL_MAX_NR_NODES = 400-1;

		public const int RADIO_EMUL_RX_NUM_NODES = 64;
		public const int RADIO_EMUL_TX_NUM_NODES = 32;
		public const int RADIO_EMUL_MAX_PACKET_IN_AIR_FIFO = 16;

		public const int RADIOPKT_MAX_CFG_DATA_SIZE = 100;
		public const int MAX_NUM_CPUS = 3;
		public const int NUM_VERSION_INFO = 4;
		public const int MAX_NUM_RADIO_DATA_NODES = 16;

		public const int LED_NUM_PANEL_LEDS = 22; //0..21 is used

		public const int LOGIC_MAX_NUM_NODES = 16;
		public const int BLACK_CHANNEL_MSG_QUEUE_LEN = 4;

		public const int FRAMES_TO_MEASURE_RX_STAT = 50;

		public const int PRODUCTSUBNR_WITH_RELAYS_FOR_HWV_LESS_11 = 1;
		public const int PRODUCTSUBNR_WITHOUT_RELAYS_FOR_HWV_LESS_11 = 2;

		public const int BLACK_CHANNEL_NUM_REMOTES = 4;

        /// <summary>
        /// Codes 0xA0 to 0xA5 are consecutive, so the low nibble gives the number in each name, 0
        /// to 5.
        /// </summary>
        public const int FATAL_ERROR_LOGIC_CFG_0_MAGIC = 0xA0;
        public const int FATAL_ERROR_LOGIC_CFG_1_HEADER_CRC = 0xA1;
        public const int FATAL_ERROR_LOGIC_CFG_2_FLASH_SIZE = 0xA2;
        public const int FATAL_ERROR_LOGIC_CFG_3_STAGE1_FAILED = 0xA3;
        public const int FATAL_ERROR_LOGIC_CFG_4_INIT_FUNC = 0xA4;
        public const int FATAL_ERROR_LOGIC_CFG_5 = 0xA5;
        public const int FL_CTL_MAINLOOP_MAX_NUMS_C2 = 20;
        public const int FL_CTL_FAST_IRQ_MAX_NUMS_C2 = 20;
        public const int FL_CTL_1KHZ_IRQ_MAX_NUMS_C2 = 20;
        public const int ANALOGUE_RECORD_NUMS = 8;
    }
}
