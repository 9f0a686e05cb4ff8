namespace Serial.Radio;

/// <summary>
/// Bit 0x1 is not assigned; the flags start at 2.
/// </summary>
[Flags]
public enum DongleSettingFlags : byte
{
    None = 0x0,
    /// <summary>Keep packets with wrong CRC</summary>
    KeepBadCRC = 2,
    /// <summary>Enable idle timeout</summary>
    EnableIdleTimeout = 4,
    RSSI = 8,
    RSSI2 = 16,
    RSSIRaw = 32,
    RSSIRawButAlsoWhat = 64,
}
