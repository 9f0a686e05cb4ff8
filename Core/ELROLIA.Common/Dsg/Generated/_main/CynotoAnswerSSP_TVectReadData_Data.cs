/*
 * Gives a view of a 12-byte answer that starts with a CynotoHeaderAnsExtended and then holds a
 * 32-bit last_ntick. Every field is read and written directly in the underlying memory at fixed
 * offsets from BytePtr. PrettyPrint prints the nested header first and then each field on a padded
 * line.
 */
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;
using System;
using System.Runtime.CompilerServices;
using System.Text;

#pragma warning disable 8019

namespace ELROLIA.Common.Dsg.Generated._main;

public partial class CynotoAnswerSSP_TVectReadData_Data : StructWrapper
{
    public const int SizeBits  = 96;
    public const int SizeBytes = 12;
    protected override int SizeBytesLocal => SizeBytes;

    public CynotoHeaderAnsExtended header { get; }
    /// <summary>
    /// Takes bytes 8 to 11 after BytePtr, the first offset used after the extended header. Because
    /// 8 + 4 = 12 = SizeBytes, a buffer shorter than BytePtr + 12 cannot hold this field. The byte
    /// order is whatever Underlying.Get and Set use.
    /// </summary>
    public uint last_ntick { get => Underlying.Get<uint>(BytePtr + 8); set => Underlying.Set<uint>(BytePtr + 8, value); }

    public CynotoAnswerSSP_TVectReadData_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        // CynotoHeaderAnsExtended is built over the same memory at bitIdx.
        header = new CynotoHeaderAnsExtended(underlying, bitIdx);
    }

    public CynotoAnswerSSP_TVectReadData_Data(byte[] data) : this(new Memory<byte>(data), 0) { }
    /// <summary>
    /// Allocates exactly SizeBytes (12) zeroed bytes, so last_ntick reads 0 until it is set.
    /// </summary>
    public CynotoAnswerSSP_TVectReadData_Data() : this(new Memory<byte>(new byte[SizeBytes]), 0) { }

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        var indentStr = new string(' ', indent);
        StringBuilder sb = new();
        
        sb.AppendLine($"{indentStr}header: # CynotoHeaderAnsExtended");
        sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");
        // The label is padded to 40 columns and the value is left-aligned in 30. In hex mode X8
        // always gives eight digits, so 4096 prints as 0x00001000. Otherwise the decimal number is
        // printed.
        sb.AppendFormat($"{indentStr}last_ntick:".PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{last_ntick:X8}" : last_ntick);

        var text = sb.ToString().Trim('\n');
        return text;
    }
}
