/*
 * Two byte enums of radio packet sub-types whose values do not overlap. RADIO_PKT_SUB_TYPE groups
 * its codes by the high nibble: 1 to 3, then 16 to 31, 32 to 34, 48 to 52 and 64 to 65.
 */
namespace Util.c3.EmulInterface
{
	/// <summary>
	/// sub pkt type - if MAINTYPE_V7_MISC
	/// </summary>
	public enum RADIO_PACKET_SUBTYPE : byte
	{
		ENTER_CFG_REPLY = 18,
		CYNOTO_TUNNEL = 102,
		CYNOTO_ACK = 103
	}

	public enum RADIO_PKT_SUB_TYPE : byte
	{
		ENUMERATE = 1,
		PING = 2,
		RESTART_NORMAL = 3,

		CYNOTO_OUT = 16,
		CYNOTO_IN = 17,

		CYNOTO_RESET_STATE = 31,

		// radio_can_miic.c
		BBL_PREPARE_FLASH = 32,
		BBL_START_FLASH = 33,
		BBL_GET_FLASH_STATUS = 34,

		// radio_settings.c
		ENTER_FILL_BUFFER_MODE = 48,
		FILL_BUFFER = 49,
		GET_BUFFER_STATUS_LOWER = 50,
		GET_BUFFER_STATUS_UPPER = 51,
		MEMSET_BUFFER = 52,
		WRITE_SETTINGS_BLOCK = 64,
		READ_SETTINGS_BLOCK = 65,
		/// <summary>
		/// NOK is 255, the largest byte value, kept apart from the grouped codes.
		/// </summary>
		NOK = 255 //ret nok
	}
}
