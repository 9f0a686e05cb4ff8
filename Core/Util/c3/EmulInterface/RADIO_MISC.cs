/*
 * A byte main-loop state (0 or 1) and a [Flags] byte with the bits 0x01, 0x02 and 0x40.
 */
using System;

namespace Util.c3.EmulInterface
{
	public enum RADIO_MISC_MAINLOOP_STATE : byte
	{
		IDLE = 0,
		RUN_FSM
	}


	[Flags]
	public enum RADIO_MISC_FLAGS : byte
	{
		None = 0,

		REPLY = 0x01,
		REQUEST = 0x02,

		ALREADY_ACKED = 0x40
	}
}
