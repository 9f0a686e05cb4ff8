/*
 * A byte packing four 2-bit fields, from SR1A in bits 0 and 1 up to SR2B in bits 6 and 7. In each
 * field ABNORMAL equals ON | OFF; for example, 12 is 4 | 8.
 */
namespace Util.c3.EmulInterface
{
	public enum SAFE_RLY_STATUS : byte
	{
		RESEARVE = 0,
		SR1A_ON = 1,
		SR1A_OFF = 2,
		SR1A_ABNORMAL = 3,

		SR1B_ON = 4,
		SR1B_OFF = 8,
		SR1B_ABNORMAL = 12,

		SR2A_ON = 16,
		SR2A_OFF = 32,
		SR2A_ABNORMAL = 48,

		SR2B_ON = 64,
		SR2B_OFF = 128,
		SR2B_ABNORMAL = 192
	}
}
