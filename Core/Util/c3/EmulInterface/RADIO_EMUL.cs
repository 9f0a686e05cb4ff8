/*
 * A byte receive state that steps 0, 10 and 20, and a [Flags] byte whose two bits combine to 0x03.
 */
using System;

namespace Util.c3.EmulInterface
{
	public enum RADIO_EMUL_RX_STATE : byte
	{
		NONE = 0,
		GOT_SFD = 10,
		GOT_PACKET = 20
	}

	[Flags]
	public enum RADIO_ENTER_CFG_FLAGS : byte
	{
		None = 0,

		NETWORK_ID = 0x01,
		IGNORE_PASSWORD = 0x02
	}
}
