/*
 * Four 32-bit words in sequential layout, making 16 bytes with no padding.
 */
using System.Runtime.InteropServices;

namespace ELROLIA.Common.Firmware;

[StructLayout(LayoutKind.Sequential, Pack = 4)]
public struct ChaskeyBlock
{
    public uint d0;
    public uint d1;
    public uint d2;
    public uint d3;
}
