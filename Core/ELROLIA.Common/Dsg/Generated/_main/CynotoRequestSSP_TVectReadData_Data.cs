/*
 * Gives a view of the 6-byte request for command 8518: a 4-byte CynotoHeader followed by a 16-bit
 * max_samples. The value is read and written in place at BytePtr + 4. PrettyPrint prints the
 * nested header and then one padded line for the field.
 */
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;
using System;
using System.Runtime.CompilerServices;
using System.Text;

#pragma warning disable 8019

namespace ELROLIA.Common.Dsg.Generated._main;

public partial class CynotoRequestSSP_TVectReadData_Data : StructWrapper
{
    public const int SizeBits  = 48;
    public const int SizeBytes = 6;
    protected override int SizeBytesLocal => SizeBytes;

    public CynotoHeader header { get; }
    /// <summary>
    /// Takes bytes 4 and 5, ending exactly at SizeBytes 6. The byte order is whatever
    /// Underlying.Get and Set use. A fresh instance reads 0 here until the field is set.
    /// </summary>
    public ushort max_samples { get => Underlying.Get<ushort>(BytePtr + 4); set => Underlying.Set<ushort>(BytePtr + 4, value); }

    public CynotoRequestSSP_TVectReadData_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        header = new CynotoHeader(underlying, bitIdx);
    }

    public CynotoRequestSSP_TVectReadData_Data(byte[] data) : this(new Memory<byte>(data), 0) { }
    /// <summary>
    /// Allocates exactly SizeBytes (6) zeroed bytes at offset 0.
    /// </summary>
    public CynotoRequestSSP_TVectReadData_Data() : this(new Memory<byte>(new byte[SizeBytes]), 0) { }

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        var indentStr = new string(' ', indent);
        StringBuilder sb = new();
        
        sb.AppendLine($"{indentStr}header: # CynotoHeader");
        sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");
        // The label is padded to 40 columns and the value left-aligned in 30. In hex mode X4 gives
        // four digits, so 300 prints as 0x012C.
        sb.AppendFormat($"{indentStr}max_samples:".PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{max_samples:X4}" : max_samples);

        var text = sb.ToString().Trim('\n');
        // Removes the trailing line feed.
        return text;
    }
}
