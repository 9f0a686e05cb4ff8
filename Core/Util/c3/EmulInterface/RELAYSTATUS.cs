/*
 * A [Flags] byte with four relay status bits, 0x1 to 0x8; with all of them set the value is 0x0F.
 */
using System;

namespace Util.c3.EmulInterface
{
	[Flags]
	public enum RELAYSTATUS : byte
	{
		None = 0,

		RLY_STATUS_15A = 0x1, // bit0
		RLY_STATUS_15B = 0x2,
		RLY_STATUS_16A = 0x4, // bit2
		RLY_STATUS_16B = 0x8
	}
}
