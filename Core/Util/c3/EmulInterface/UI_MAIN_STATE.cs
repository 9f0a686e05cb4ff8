/*
 * Byte UI screens numbered 0 to 5. NUM is 6, which equals the count of screens declared before it.
 */
namespace Util.c3.EmulInterface
{
	public enum UI_MAIN_STATE : byte
	{
		NODE,
		IO,
		VOLT,
		MEMORY,
		RADIO,
		CAN,
		NUM
	}
}
