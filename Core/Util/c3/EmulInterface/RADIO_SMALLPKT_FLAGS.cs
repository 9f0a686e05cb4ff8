/*
 * A [Flags] byte for small packets. PAYLOAD_TYP_0 and PAYLOAD_TYP_1 are bits 0 and 1, SYSTEM_IDX_0
 * and SYSTEM_IDX_1 are bits 6 and 7, and bit 0x20 is unnamed.
 */
using System;

namespace Util.c3.EmulInterface
{
	[Flags]
	public enum RADIO_SMALLPKT_FLAGS : byte
	{
		None = 0,

		PAYLOAD_TYP_0 = 1,
		PAYLOAD_TYP_1 = 2,

		HEARD_CLOSE_NODES_LAST_FRAME = 0x04,
		HEARD_CLOSE_NODES_LAST_FRAMES = 0x08,
		UNSAFE_DATA_IS_RPT_DATA = 0x10,
		SYSTEM_IDX_0 = 0x40,
		SYSTEM_IDX_1 = 0x80
	}
}
