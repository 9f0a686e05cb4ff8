namespace GarviZa.Modules.OnlineMode;

/// <summary>
/// Modes of operation.
/// </summary>
public enum OnlineModeType
{
    /// <summary>
    /// Logic emulator
    /// </summary>
    Emulator,

    /// <summary>
    /// The program is connected die to Radio
    /// </summary>
    RadioOnline,

    /// <summary>
    /// The program is connected via USB
    /// </summary>
    UsbOnline
}

/// <summary>
/// Input or output state shown in online mode.
/// </summary>
public enum OnlineModeIoState
{
    Unknown,
    On,
    Off,
    Error
}

/// <summary>
/// Pin state shown in online mode.
/// </summary>
public enum OnlinePinState
{
    Off,
    On,
    Error,
    Unknown
}
