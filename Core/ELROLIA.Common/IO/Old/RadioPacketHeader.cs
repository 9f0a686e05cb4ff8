namespace ELROLIA.Common.IO.Old;

/// <summary>
/// What the dongle reported with a received radio packet: the host Stopwatch timestamp and the
/// unwrapped dongle time of its arrival, the RSSI, the 11-based channel, the dongle ID and the
/// packet length.
/// </summary>
public readonly record struct RadioPacketHeader(
    long StopwatchTimestamp, long DongleTimestampMicrosUnwrapped, sbyte RSSI, byte Channel11, byte DongleID, byte Length);
