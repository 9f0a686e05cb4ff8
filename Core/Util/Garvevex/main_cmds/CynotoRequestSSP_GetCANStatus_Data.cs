/*
 * Lays an 8-byte CAN-status request record over a shared Memory<byte>. A CynotoHeader view covers
 * bytes 0 to 3, a one-byte field sits at byte 4, and a three-byte array view fills bytes 5 to 7.
 */
using System;
using System.Text;
using Util;

namespace Util.Garvevex.main_cmds;

public class CynotoRequestSSP_GetCANStatus_Data : StructWrapper
{
    public const int SizeBits = 64;
    public const int SizeBytes = 8;
    protected override int SizeBytesLocal => SizeBytes;

    private readonly CynotoHeader header_ = null!;

    public CynotoHeader header => header_!;
    public byte which_interface { get => Underlying.Span[BytePtr + 4]; set => Underlying.Span[BytePtr + 4] = value; }
    private readonly ArrayWrapper<byte> reserved_ = null!;

    public ArrayWrapper<byte> reserved => reserved_!;

    public CynotoRequestSSP_GetCANStatus_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        header_ = new(underlying, bitIdx);
        // Bit 40 + bitIdx is byte 5 of the record, and 3 bytes there end at byte 8, the record's
        // SizeBytes.
        reserved_ = new ArrayWrapper<byte>(40 + bitIdx, underlying, 3);
    }

    public CynotoRequestSSP_GetCANStatus_Data() : this(new byte[SizeBytes], 0) {}

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        string spaces = new string(' ', indent);
        var builder = new StringBuilder();

        builder.AppendLine($"{spaces}header: # CynotoHeader");
        builder.AppendLine($"{header.PrettyPrint(indent+2, hex)}");
        builder.AppendFormat("{0,-40}{1,-30} # u8\n", spaces+"which_interface:", hex ? $"0x{which_interface:X2}" : which_interface);
        builder.AppendLine($"{spaces}reserved: # byte");
        // The array prints its own elements, indented two more spaces.
        builder.AppendLine($"{reserved.PrettyPrint(indent+2, hex)}");

        return builder.ToString().Trim('\n')!;
    }
}
