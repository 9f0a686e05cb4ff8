/*
 * Reads and writes two unsigned 16-bit values in a 4-byte record, at bytes 0 and 2 from BytePtr.
 * PrettyPrint shows each on an aligned line, in decimal or as four hex digits.
 */
using System;
using System.Text;
using ELROLIA.Common.Util;
using System.Numerics;
using static global::Util.ByteArrayExtensions;

namespace ELROLIA.Common.Dsg.Generated._main;

public class CombinedMemoryDbg : StructWrapper
{
    public const int SizeBits = 32;
    public const int SizeBytes = 4;
    protected override int SizeBytesLocal => 4;

    public ushort safe_mem
    {
        get => global::Util.ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 0);
        set => global::Util.ByteArrayExtensions.Set<ushort>(Underlying, BytePtr + 0, value);

    }

    public ushort unsafe_mem
    {
        get => global::Util.ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 2);
        set => global::Util.ByteArrayExtensions.Set<ushort>(Underlying, BytePtr + 2, value);

    }

    /// <summary>
    /// No arrays are declared, so this constructor only hands the memory and bit position to the
    /// base.
    /// </summary>
    public CombinedMemoryDbg(Memory<byte> underlying, int bitIdx)
        : base(underlying, bitIdx)
    {
        
    }

    public CombinedMemoryDbg(byte[] data)
        : this(new Memory<byte>(data), 0)
    {
    }

    /// <summary>
    /// A new zeroed 4-byte buffer is allocated, so both values start at 0.
    /// </summary>
    public CombinedMemoryDbg()
        : this(new Memory<byte>(new byte[SizeBytes]), 0)
    {
    }

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        string indentString = new string(' ', indent);

        StringBuilder sb = new StringBuilder();
        sb.AppendFormat(($"{indentString}safe_mem:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{safe_mem:X4}" : safe_mem);
        // The label column is 40 wide and the value column 30. With hex, 4096 prints as 0x1000.
        sb.AppendFormat(($"{indentString}unsafe_mem:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{unsafe_mem:X4}" : unsafe_mem);

        return sb.ToString().Trim('\n');
    }
}
