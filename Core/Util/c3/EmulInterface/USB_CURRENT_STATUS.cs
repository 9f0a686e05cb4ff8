/*
 * Ushort USB device states. DeviceInit is 7 although it is declared second, and the remaining
 * states run from 0 to 6.
 */
namespace Util.c3.EmulInterface
{
	public enum USB_CURRENT_STATUS : ushort
	{
		USBD_USER_DeviceReserver = 0,

		USBD_USER_DeviceInit = 7,
		USBD_USER_DeviceReset = 1,
		USBD_USER_DeviceConfigured = 2,
		USBD_USER_DeviceConnected = 3,
		USBD_USER_DeviceDisconnected = 4,
		USBD_USER_DeviceSuspended = 5,
		USBD_USER_DeviceResumed = 6
	}
}
