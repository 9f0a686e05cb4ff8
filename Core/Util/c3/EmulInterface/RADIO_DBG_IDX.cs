/*
 * Byte debug indices 3, 6 and 7; no other value is named.
 */
namespace Util.c3.EmulInterface
{
	public enum RADIO_DBG_IDX : byte
	{
		DTM_INFO = 3,

		CHANNEL_INFO = 6,

		FRAME_COUNTER_UPPER = 7
	}
}
