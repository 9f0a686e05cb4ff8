namespace Util.c3.EmulInterface
{
	public enum RADIO_PKT_MAIN_TYPE : byte
	{
		/// <summary>
		/// Values start at 20, so a byte below 20 is not a main type.
		/// </summary>
		V6_NORMAL = 20,	// protobuf with sequence
		V6_MISC = 21,	// sub-cmds
		V6_DOWNLOAD = 22,	//used?

		V7_NORMAL = 23,	// protobuf without sequence
		V7_SMALL = 24,	// stat less protobuf (3 settings and system memory map bytes

		/// <summary>
		/// Per the existing note, this type carries a 256-byte password.
		/// </summary>
		V7_ENTER_CFG = 25,	// for programming. Special to support 256b password
		V7_MISC = 26,	// misc commands
	}
}
