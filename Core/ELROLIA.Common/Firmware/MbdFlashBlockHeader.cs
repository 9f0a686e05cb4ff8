/*
 * Flash block header in field order: three 32-bit words, a 16-bit size and two bytes, 16 bytes in
 * all.
 */
using System.Runtime.InteropServices;

namespace ELROLIA.Common.Firmware;

[StructLayout(LayoutKind.Sequential, Pack = 4)]
public struct MbdFlashBlockHeader
{
    public uint crc;
    public uint start_address;
    public uint flags;
    public ushort bp_size;
    public byte crc_type;
    public byte pad;
};
