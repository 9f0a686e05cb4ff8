/*
 * Byte radio operating modes with the values 0 to 2, then 10, 20 and 30.
 */
namespace Util.c3.EmulInterface
{
	public enum RADIO_MAIN_OP_MODE : byte
	{
		DISABLED = 0,
		FRQ_SCANNING = 1,
		OPERATIONAL = 2,

		CONFIG_BASIC = 10, // not used?

		DONGLE = 20,

		RADIO_DISABLED = 30
	}
}
