/*
 * Views the 16-byte Probe answer in place over a buffer: a header at the start, a CPU number at
 * byte 4, a 16-bit flags enum at bytes 5 and 6, and a nested constant-data block from byte 7. The
 * header and cdata are child wrappers over the same memory, and PrettyPrint nests their output.
 */
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;
using System;
using System.Text;

namespace ELROLIA.Common.Dsg.Generated._main;
/// <summary>
/// Probe
/// </summary>
public class CynotoAnswerProbe_Data : StructWrapper
{
    public const int SizeBits = 8*16;
    public const int SizeBytes = SizeBits / 8;
    protected override int SizeBytesLocal => SizeBytes;
    public CynotoHeader header { get; }
    public byte main_cpu_nr { get => this.Underlying.Span[BytePtr + 4]; set => this.Underlying.Span[BytePtr + 4] = value; }
    /// <summary>
    /// op_flags is a ushort at an odd offset; hex mode casts it back to ushort to get a 4-digit
    /// value.
    /// </summary>
    public PROBE_OP_FLAGS op_flags { get => (PROBE_OP_FLAGS)this.Underlying.Get<ushort>(BytePtr + 5); set => this.Underlying.Set<ushort>(BytePtr + 5, (ushort)value); }
    public ProbeConstantData cdata { get; }
    public CynotoAnswerProbe_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        header = new CynotoHeader(underlying, bitIdx);
        // bitIdx + 56 is a bit offset 7 bytes in, right after op_flags; the 16-byte total leaves
        // bytes 7 to 15 for cdata.
        cdata = new ProbeConstantData(underlying, bitIdx + 56);
    }
    public CynotoAnswerProbe_Data(byte[] data): this(new Memory<byte>(data),0) {}
    public CynotoAnswerProbe_Data(): this(new Memory<byte>(new byte[SizeBytes]),0) {}

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        string spc = new string(' ', indent);
        System.Text.StringBuilder sb = new ();
        sb.AppendLine($"{spc}header: # CynotoHeader");
        sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");
        sb.Append(($"{spc}main_cpu_nr:").PadRight(40) + $"{((hex)?$"0x{main_cpu_nr:X2}" : $"{main_cpu_nr}"),-30} # u8\n");
        sb.Append(($"{spc}op_flags:").PadRight(40) + $"{((hex)?$"0x{(ushort)op_flags:X4}" : $"{op_flags}"),-30} # u16\n");
        sb.AppendLine($"{spc}cdata: # ProbeConstantData");
        sb.AppendLine($"{cdata.PrettyPrint(indent + 2, hex)}");
        return sb.ToString().Trim('\n');
    }
}
