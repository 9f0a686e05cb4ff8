/*
 * Maps an 8-byte header in a shared buffer: a 16-bit unsigned value, two single bytes and a 32-bit
 * unsigned value. Each field is read and written in place, and PrettyPrint gives a text dump of
 * all four.
 */
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;
using System;

namespace ELROLIA.Common.Dsg.Generated._main;

public class C2CHeader : StructWrapper
{
    public new const int SizeBits = 64;
    public new const int SizeBytes = 8;
    protected override int SizeBytesLocal => 8;

    public ushort preamble
    {
        get { return Underlying.Get<ushort>(BytePtr); }
        set { Underlying.Set<ushort>(BytePtr, value); }
    }
    /// <summary>
    /// Kept as a raw byte that nothing here checks or derives, so it holds whatever was last
    /// written at offset 2.
    /// </summary>
    public byte packet_is_ok
    {
        get { return Underlying.Span[BytePtr + 2]; }
        set { Underlying.Span[BytePtr + 2] = value; }
    }
    public byte pad
    {
        get { return Underlying.Span[BytePtr + 3]; }
        set { Underlying.Span[BytePtr + 3] = value; }
    }
    /// <summary>
    /// Occupies the last four bytes of the header. The accessors only store and fetch the value;
    /// they compute nothing.
    /// </summary>
    public uint crc32
    {
        get { return Underlying.Get<uint>(BytePtr + 4); }
        set { Underlying.Set<uint>(BytePtr + 4, value); }
    }

    public C2CHeader(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
    }

    /// <summary>
    /// Wraps the given array without copying, starting at bit 0, so the header is read from the
    /// array's first eight bytes.
    /// </summary>
    public C2CHeader(byte[] data) : this(new Memory<byte>(data), 0)
    {
    }

    public C2CHeader() : this(new Memory<byte>(new byte[SizeBytes]), 0)
    {
    }


    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        var pad = new string(' ', indent);
        var sb = new System.Text.StringBuilder();
        sb.AppendFormat((pad + "preamble:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{this.preamble:X4}" : this.preamble);
        sb.AppendFormat((pad + "packet_is_ok:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{this.packet_is_ok:X2}" : this.packet_is_ok);
        sb.AppendFormat((pad + "pad:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{this.pad:X2}" : this.pad);
        sb.AppendFormat((pad + "crc32:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{this.crc32:X8}" : this.crc32);
        return sb.ToString().Trim('\n');
    }
}
