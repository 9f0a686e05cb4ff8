/*
 * Byte board-version codes. The values are not consecutive, so a raw byte such as 2 has no name.
 */
namespace Util.c3.EmulInterface
{
	public enum PCB_BOARD_VER : byte
	{
		B = 0x1,
		C = 0x5,
		D = 0x6,
		E = 0xA,
		F = 0xB,
		G = 0xC,
		H_OLD = 0xD,
		H_NEW = 0xE,
		I = 0x14
	}
}
