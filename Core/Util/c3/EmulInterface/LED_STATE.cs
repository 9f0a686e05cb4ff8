/*
 * Byte LED colour states, from LED_OFF at 0 to LED_ORANGE1 at 4.
 */
namespace Util.c3.EmulInterface
{
	public enum LED_STATE : byte
	{
		LED_OFF = 0,
		LED_RED = 1,
		LED_GREEN = 2,
		LED_RED_DIMMED = 3,
		LED_ORANGE1 = 4
	}
}
