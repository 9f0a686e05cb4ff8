/*
 * Byte LED indices from 0 to 21. IO_09 takes 7 implicitly and IO_10 is pinned at 9, so index 8 has
 * no name.
 */
namespace Util.c3.EmulInterface
{
	public enum LED_IDX : byte
	{
		IO_01 = 0,
		IO_02,
		IO_03,
		IO_04,
		IO_05,
		IO_06,
		IO_07, //6

		IO_09,
		IO_10 = 9,
		IO_11,
		IO_12,
		IO_13,
		IO_14, //13

		RLY1, //14
		RLY2,
		NODE, //16
		IO, //17
		VOLTAGE, // 18
		MEMORY, //19
		RADIO, // 20
		CAN //21
	}
}
