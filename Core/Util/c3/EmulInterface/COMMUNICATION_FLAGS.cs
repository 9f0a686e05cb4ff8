/*
 * Holds a 16-bit set of communication switches and an ordered byte list of CPU2 flasher states.
 */
using System;

using elrolia.Util.Annotations;
using Util.Garvevex.main_cmds;

namespace Util.c3.EmulInterface
{
	#region [Flags] public enum COMMUNICATION_FLAGS : UInt16
	/// <summary>
	/// Only bits 0 to 7 are named, so every combination fits in the low byte, up to 0xFF with all
	/// set.
	/// </summary>
	[Flags]
	public enum COMMUNICATION_FLAGS : UInt16
	{
		None                                         = 0,
		DISABLE_CAN                                  = 1 << 0,
		DISABLE_RADIO                                = 1 << 1,
		ENABLE_DONGLE                                = 1 << 2,
		ENABLE_REPEATE                               = 1 << 3,
		DBG_SKP_DIR_PKT                              = 1 << 4,
		DBG_ONLY_ALW_LAST_NODE_PACKT                 = 1 << 5,
		ENABLE_MEMORY                                = 1 << 6,
		ENABLE_UPDATE_SW_FROM_MEMORY                 = 1 << 7,
	}
	#endregion
	#region CPU2_FLASHER_STATE
	/// <summary>
	/// States run 0 to 9 in declared order, and each numbered repeat such as CHECK_READ_PROD_DESCR2
	/// to 4 gets its own value.
	/// </summary>
	public enum CPU2_FLASHER_STATE : Byte
	{
		INIT = 0,
		CHECK_PROBE,
		REBOOT_IN_BOOTLOADER,
		REBOOT_IN_BOOTLOADER2,
		CHECK_READ_PROD_DESCR,
		CHECK_READ_PROD_DESCR2,
		CHECK_READ_PROD_DESCR3,
		CHECK_READ_PROD_DESCR4,
		FLASH_CHUNK,
		FLASH_EXT1,
	}
	#endregion
}
