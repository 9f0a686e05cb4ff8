/*
 * CAN-related enums: a mode, a state, three [Flags] sets and a control packet type.
 * SIMPLE_CAN_MODE gives NON_MASTER 1 and MASTER 2, while SIMPLE_CAN_STATE uses 2 for NON_MASTER
 * and 3 for ACTIVE_MASTER. Casting one to the other by number therefore changes the name.
 */
using System;

namespace Util.c3.EmulInterface
{
	/// <summary>
	/// The uint [Flags] names only 0x40 and 0x80; the lower six bits have no name.
	/// </summary>
	[Flags]
	public enum SIMPLE_CAN_MEMORY_PKT_FLAGS : uint
	{
		None = 0,

		ACTIVE_MASTER = 0x40,
		RESERVED_7 = 0x80
	}

	public enum SIMPLE_CAN_MODE : byte
	{
		DISABLED = 0,
		NON_MASTER,
		MASTER
	}

	[Flags]
	public enum SIMPLECAN_ERROR_FLAGS : uint
	{
		None = 0,

		PRIMARY_MASTER_GOT_SYNC_FROM_OTHER = 0x00000001
	}

	public enum SIMPLE_CAN_STATE : byte
	{
		DISABLED = 0,
		SYNCING, // state=1

		NON_MASTER, //state=2

		ACTIVE_MASTER = 3 //state=3
	}

	/// <summary>
	///     dev.h simple_can_dev_status
	///     [Flags]
	/// </summary>
	[Flags]
	public enum SIMPLECAN_C2C_FLAGS : byte
	{
		None = 0,
		IN_SYNC = 0x01,
		CPU1_TO_2_START_TX = 0x02,
		IS_MASTER = 0x04
	}

	public enum SIMPLE_CAN_CTRL_PKT_TYPE : byte
	{
		SYNC = 0
	}
}
