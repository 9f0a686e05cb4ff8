/*
 * Declares byte-backed radio packet codes: combinable enter-config flags, reply subtypes, and main
 * packet type codes.
 */
namespace Serial.Dalsavel.Gen;

/// <summary>
/// Enumeration: RADIO_ENTER_CFG_FLAGS
/// </summary>
[Flags]
public enum RADIO_ENTER_CFG_FLAGS : byte
{
    /// <summary>
    /// Each named flag is a distinct bit, so values can be combined with OR; None is zero.
    /// </summary>
    None = 0x0,
    NEW_CHANNEL0 = 0x1,
    NEW_CHANNEL1 = 0x2,
    NEW_CHANNEL2 = 0x4,
    NEW_CHANNEL3 = 0x8,
    NETWORK_ID = 0x10,
}
/// <summary>
/// Enumeration: RADIO_PACKET_SUBTYPE
/// </summary>
public enum RADIO_PACKET_SUBTYPE : byte
{
    ENTER_CFG_REPLY = 0x12,
    CYNOTO_TUNNEL = 0x66,
    CYNOTO_ACK = 0x67,
}
/// <summary>
/// Enumeration: RADIO_PKT_MAIN_TYPE
/// </summary>
public enum RADIO_PKT_MAIN_TYPE : byte
{
    V6_NORMAL = 0x14,
    V6_MISC = 0x15,
    V6_DOWNLOAD = 0x16,
    V7_NORMAL = 0x17,
    V7_SMALL = 0x18,
    V7_ENTER_CFG = 0x19,
    V7_MISC = 0x1a,
}
