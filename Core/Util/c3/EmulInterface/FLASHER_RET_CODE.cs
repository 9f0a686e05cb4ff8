/*
 * Int return codes for a flasher state machine: 1 means done, 0 means still working, and every
 * error is negative.
 */
namespace Util.c3.EmulInterface
{
	public enum FLASHER_RET_CODE
	{
		FSM_DONE = 1,
		FSM_WORKING = 0,

		/// <summary>
		/// Errors run in sequence from -1 to -18, so any value below zero signals a failure.
		/// </summary>
		ERROR_BAD_PROBE_ANS = -1,
		ERROR_NO_PROBE_ANS = -2,
		ERROR_BAD_RESET_ANS = -3,
		ERROR_NO_RESET_ANS = -4,
		ERROR_BAD_READ_PROD_DESCR_ANS = -5 ,
		ERROR_NO_READ_PROD_DESCR_ANS = -6,
		ERROR_UNSUPPORTED_CPU = -7 ,
		ERROR_FLASH_TMO = -8,
		ERROR_FLASH_BAD_ANS = -9,
		ERROR_FLASH_BAD_ADDR = -10,
		ERROR_FLASH_BAD_ANS2 = -11,
		ERROR_BAD_FLASH_FLAGS = -12,
		ERROR_NO_PDATA_SIZE_MISMATCH = -13,
		ERROR_NO_PDESCR_IN_NEW = -14,
		ERROR_NO_READ_PROD_DATA_ANS = -15,
		ERROR_BAD_READ_PROD_DATA_ANS = -16,
		ERROR_BAD_PDATA_SIZE_2 = -17,
		ERROR_BAD_PDATA_SIZE_3 = -18,

		/// <summary>
		/// The misc errors jump to -91 to -93, the bad state is -100, and the jump-to-memory error
		/// is far below at -1000.
		/// </summary>
		ERROR_MISC_1 = -91,
		ERROR_MISC_2 = -92,
		ERROR_MISC_3 = -93,

		ERROR_BAD_STATE = -100,

		ERROR_BAD_ANS_JUMP2MEM = -1000

	}

}
