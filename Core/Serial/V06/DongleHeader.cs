/*
 * With Pack = 1 the header is six bytes with no padding: a signed RSSI byte, a status byte, then a
 * 32-bit timestamp.
 */
using System.Runtime.InteropServices;

namespace Serial.V06;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct DongleHeader
{
    public sbyte RSSI;
    public byte Status;
    public uint TimeStamp;
}
