/*
 * Two byte enums: flash-state steps numbered 0 to 4, and [Flags] bits 0x01 and 0x02, which combine
 * to 0x03.
 */
using System;

namespace Util.c3.EmulInterface
{
	public enum MISC_BL_FLASH_CPU_STATE : byte
	{
		IDLE,
		READY_TO_START,
		FLASHING,
		FLASHING_DONE,
		FLASHING_ERROR
	}

	[Flags]
	public enum MISC_BBL_UF_FLAGS : byte
	{
		None = 0,

		MERGE_PRODUCTION_DATA = 0x01,
		NO_BOOTLOADER = 0x02,
	}

}
