/*
 * Ushort logic-configuration failure codes. Zero means no error, 0xA0 to 0xA5 follow implicitly,
 * and then come 0xA9 and 0xAA.
 */
namespace Util.c3.EmulInterface
{
	public enum FATAL_ERROR_GENERAL : ushort
	{
		LOGIC_CFG_NO_ERROR = 0,
		LOGIC_CFG_0_MAGIC = 0xA0,
		LOGIC_CFG_1_HEADER_CRC,
		LOGIC_CFG_2_FLASH_SIZE,

		LOGIC_CFG_3_STAGE1_FAILED,
		LOGIC_CFG_4_INIT_FUNC,

		LOGIC_CFG_5,


		LOGIC_CFG_FAILED_IN_MAIN = 0xa9,
		LOGIC_CFG_AN_INIT_FAILED, // 0xaa
	}
}
