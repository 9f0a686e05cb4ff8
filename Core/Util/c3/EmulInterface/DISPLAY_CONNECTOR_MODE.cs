/*
 * Byte-sized codes for the display connector's modes, numbered 0 to 5 in declaration order.
 */
namespace Util.c3.EmulInterface
{
	public enum DISPLAY_CONNECTOR_MODE : byte
	{
		DISPLAY,
		JALMEVO_BL_CH_AND_CAN,
		GENERAL_DUPLEX_BL_CH_AND_CAN,
		MODBUS_AND_CAN,
		DEBUG_AND_CAN,
		ESP32_AND_CAN,
	}
}
