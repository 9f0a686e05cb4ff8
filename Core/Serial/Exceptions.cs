/*
 * Lists result and option codes for serial port opening, connecting and buffer programming.
 */
namespace Serial;

public enum OpenPortFailedExceptionType
{
    Exception = 1,
    AccessDenied = 2,
    NoDeviceFound = 3,
    NoSuchPortName = 4,
    OtherError = 5,
}

public enum PrgBufType : byte
{
    Configuration = 16,
    Firmware = 1,
    /// <summary>
    /// Firmware and FirmwareSlice_1 share the value 1, so converting 1 back to a name can yield
    /// either one.
    /// </summary>
    FirmwareSlice_1 = 1,
    FirmwareSlice_2 = 2,
    FirmwareSlice_3 = 3,
    FirmwareSlice_4 = 4,
}

public enum SerialConnectResult
{
    Success = 0,
    UnknownError = 1,
    AccessDenied = 2,
    NoDeviceFound = 3,
    CouldNotOpenPort = 4,
    GetProdInfoFailed = 5,
    InvalidProductID = 6,
}
