/*
 * Ushort fatal error codes numbered 666 to 668, with no member for zero.
 */
namespace Util.c3.EmulInterface
{
	public enum FATAL_ERROR_CPU1 : ushort
	{
		INVALID_FLASH_CRC = 666,
		BAD_SPECIAL_MODE_ARG = 667,
		BAD_CONFIG_RADIO_PACKET = 668,
	}
}
