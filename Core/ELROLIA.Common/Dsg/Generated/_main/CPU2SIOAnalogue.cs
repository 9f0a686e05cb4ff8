/*
 * Reads and writes two unsigned 16-bit values in a 4-byte record, straight in the wrapped memory:
 * min_mv at byte 0 from BytePtr and max_mv at byte 2. PrettyPrint renders both as aligned text
 * lines.
 */
using System;
using System.Text;
using ELROLIA.Common.Util;
using System.Numerics;
using static global::Util.ByteArrayExtensions;

namespace ELROLIA.Common.Dsg.Generated._main;

public class CPU2SIOAnalogue : StructWrapper
{
    public const int SizeBits = 32;
    public const int SizeBytes = 4;
    protected override int SizeBytesLocal => 4;

    public ushort min_mv
    {
        get => global::Util.ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 0);
        set => global::Util.ByteArrayExtensions.Set<ushort>(Underlying, BytePtr + 0, value);

    }

    public ushort max_mv
    {
        get => global::Util.ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 2);
        set => global::Util.ByteArrayExtensions.Set<ushort>(Underlying, BytePtr + 2, value);

    }

    public CPU2SIOAnalogue(Memory<byte> underlying, int bitIdx)
        : base(underlying, bitIdx)
    {
        
    }

    public CPU2SIOAnalogue(byte[] data)
        : this(new Memory<byte>(data), 0)
    {
    }

    /// <summary>
    /// With no arguments a new zero-filled buffer of SizeBytes is allocated, so both values read as
    /// 0 until they are set.
    /// </summary>
    public CPU2SIOAnalogue()
        : this(new Memory<byte>(new byte[SizeBytes]), 0)
    {
    }

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        string indentString = new string(' ', indent);

        StringBuilder sb = new StringBuilder();
        // The label is padded to 40 characters and the value to 30, followed by a type tag. With
        // hex a u16 always shows four digits, so 1500 prints as 0x05DC.
        sb.AppendFormat(($"{indentString}min_mv:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{min_mv:X4}" : min_mv);
        sb.AppendFormat(($"{indentString}max_mv:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{max_mv:X4}" : max_mv);

        return sb.ToString().Trim('\n');
    }
}
