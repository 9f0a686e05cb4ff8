/*
 * Views a 24-byte packed product record in place over a byte buffer: four 16-bit ids, a 2-byte
 * version array, a CPU count, a hardware version, a 32-bit serial number, a CPU type and 7 bytes
 * of padding. Scalar fields use fixed offsets from BytePtr. The two byte arrays are ArrayWrapper
 * views that the constructor places at bit positions over the same underlying memory. PrettyPrint
 * writes the scalars as aligned lines and nests each array's own output two spaces deeper.
 */
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;
using System;
using System.Text;


namespace ELROLIA.Common.Dsg.Generated.V06;
public class ProdData : StructWrapper
{
    /// <summary>
    /// 16×5 + 8 + 8 + 32 + 8 + 56 = 192 bits, so SizeBytes is 24; the fifth 16 is sw_version and
    /// the 56 is pad.
    /// </summary>
    public const int SizeBits = 16 + 16 + 16 + 16 + 16 + 8 + 8 + 32 + 8 + 56;
    public const int SizeBytes = SizeBits / 8;
    protected override int SizeBytesLocal => SizeBytes;
    public ushort sw_id1 { get => this.Underlying.Get<ushort>(BytePtr + 0); set => this.Underlying.Set<ushort>(BytePtr + 0, value); }
    public ushort sw_id2 { get => this.Underlying.Get<ushort>(BytePtr + 2); set => this.Underlying.Set<ushort>(BytePtr + 2, value); }
    public ushort prod_id1 { get => this.Underlying.Get<ushort>(BytePtr + 4); set => this.Underlying.Set<ushort>(BytePtr + 4, value); }
    public ushort prod_id2 { get => this.Underlying.Get<ushort>(BytePtr + 6); set => this.Underlying.Set<ushort>(BytePtr + 6, value); }
    public ArrayWrapper<byte> sw_version { get; }
    public byte num_cpus { get => Underlying.Span[BytePtr + 10]; set => Underlying.Span[BytePtr + 10] = value; }
    public byte hw_version { get => Underlying.Span[BytePtr + 11]; set => Underlying.Span[BytePtr + 11] = value; }
    public uint serial_number { get => this.Underlying.Get<uint>(BytePtr + 12); set => this.Underlying.Set<uint>(BytePtr + 12, value); }
    public byte cpu_type { get => Underlying.Span[BytePtr + 16]; set => Underlying.Span[BytePtr + 16] = value; }
    public ArrayWrapper<byte> pad { get; }
    public ProdData(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        // Bit position 8*8 puts sw_version at byte 8, with two elements covering bytes 8 and 9
        // just before num_cpus. These positions are bits counted from bitIdx, unlike the byte
        // offsets the scalar accessors use.
        sw_version = new(bitIdx + 8*8, underlying, [2]);
        // pad starts at byte 17, after cpu_type, and its 7 bytes run to byte 23, the end of the
        // 24-byte record.
        pad = new(bitIdx + 8*17, underlying, [7]);
    }
    public ProdData(byte[] data): this(new Memory<byte>(data),0) {}
    public ProdData(): this(new Memory<byte>(new byte[SizeBytes]),0) {}

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        string spc = new string(' ', indent);
        System.Text.StringBuilder sb = new ();
        sb.Append(($"{spc}sw_id1:").PadRight(40) + $"{((hex)?$"0x{sw_id1:X4}" : $"{sw_id1}"),-30} # u16\n");
        sb.Append(($"{spc}sw_id2:").PadRight(40) + $"{((hex)?$"0x{sw_id2:X4}" : $"{sw_id2}"),-30} # u16\n");
        sb.Append(($"{spc}prod_id1:").PadRight(40) + $"{((hex)?$"0x{prod_id1:X4}" : $"{prod_id1}"),-30} # u16\n");
        sb.Append(($"{spc}prod_id2:").PadRight(40) + $"{((hex)?$"0x{prod_id2:X4}" : $"{prod_id2}"),-30} # u16\n");
        sb.AppendLine($"{spc}sw_version: # byte");
        sb.AppendLine($"{sw_version.PrettyPrint(indent + 2, hex)}");
        sb.Append(($"{spc}num_cpus:").PadRight(40) + $"{((hex)?$"0x{num_cpus:X2}" : $"{num_cpus}"),-30} # u8\n");
        sb.Append(($"{spc}hw_version:").PadRight(40) + $"{((hex)?$"0x{hw_version:X2}" : $"{hw_version}"),-30} # u8\n");
        sb.Append(($"{spc}serial_number:").PadRight(40) + $"{((hex)?$"0x{serial_number:X8}" : $"{serial_number}"),-30} # u32\n");
        sb.Append(($"{spc}cpu_type:").PadRight(40) + $"{((hex)?$"0x{cpu_type:X2}" : $"{cpu_type}"),-30} # u8\n");
        sb.AppendLine($"{spc}pad: # byte");
        sb.AppendLine($"{pad.PrettyPrint(indent + 2, hex)}");
        return sb.ToString().Trim('\n');
    }
}
