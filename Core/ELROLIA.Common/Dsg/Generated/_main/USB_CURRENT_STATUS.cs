/*
 * 16-bit USB device states with distinct values 0 to 7.
 */
#pragma warning disable CS8981
namespace ELROLIA.Common.Dsg.Generated._main;

public enum USB_CURRENT_STATUS : ushort
{
    USBD_USER_DeviceReserver = 0,
    /// <summary>
    /// DeviceInit is declared second but numbered 7, so declaration order differs from numeric
    /// order.
    /// </summary>
    USBD_USER_DeviceInit = 7,
    USBD_USER_DeviceReset = 1,
    USBD_USER_DeviceConfigured = 2,
    USBD_USER_DeviceConnected = 3,
    USBD_USER_DeviceDisconnected = 4,
    USBD_USER_DeviceSuspended = 5,
    USBD_USER_DeviceResumed = 6
}
