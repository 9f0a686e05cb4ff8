/*
 * A [Flags] byte of product options whose bits 2, 4, 32, 64 and 128 combine; for example, WITH_CAN
 * | WITH_RLY1 is 132.
 */
using System;

namespace Util.c3.EmulInterface
{
	[Flags]
	public enum PRD_SUB_NR : byte
	{
		None = 0,

		WITH_DISPLAY = 2,
		WITH_CAN = 4,
		WITH_RADIO = 32,
		WITH_RLY2 = 64,
		WITH_RLY1 = 128,
	}
}
