namespace ELROLIA.Common.IO;

/// <summary>
/// Zero is Unspecified so an unset value names no device.
/// </summary>
public enum HilDeviceType
{
    Unspecified = 0,
    SIMPLIFIER_018H = 1,
    SIMPLIFIER_018K = 2,
    PICO_TJ_ID = 3,
    KIPRIM_DC605S = 4,
    RADIO_DONGLE = 5,
    FTDI_FT232 = 6,
    WAVESHARE_485_MODBUS = 7,
}

/// <summary>
/// Unknown is zero so an unset value is not a device kind.
/// </summary>
public enum DeviceType
{
    Unknown = 0,
    SimplifierOld = 1, // Simplifier is present as an old device, when we port it all to Simplifier that this shouldn't be required
    Simplifier = 2, // Simplifier is present in a regular serial port (e.g. this is a virtualized serial port)
    RadioDongle = 3,
    IDPico = 4,
}
