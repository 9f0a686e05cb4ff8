/*
 * Views a 6-byte packed record in place over a byte buffer: a CPU number byte, a program type enum
 * stored in one byte, and a 32-bit size. Each accessor reads or writes at a fixed offset from
 * BytePtr, so a wrapper built on a slice of a larger buffer edits that buffer directly. The
 * parameterless constructor owns a fresh zeroed array instead, and PrettyPrint renders the fields
 * as aligned text.
 */
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;
using System;
using System.Text;


namespace ELROLIA.Common.Dsg.Generated.V06;
public class CmdPrgBufferData : StructWrapper
{
    /// <summary>
    /// 8 + 8 + 32 = 48 bits, so SizeBytes is 6, the same value SizeBytesLocal returns.
    /// </summary>
    public const int SizeBits = 8 + 8 + 32;
    public const int SizeBytes = SizeBits / 8;
    protected override int SizeBytesLocal => 6;
    public byte cpu { get => this.Underlying.Span[BytePtr + 0]; set => this.Underlying.Span[BytePtr + 0] = value; }
    public CMD_PRG_TYPE prg_type { get => (CMD_PRG_TYPE)this.Underlying.Get<byte>(BytePtr + 1); set => this.Underlying.Set<byte>(BytePtr + 1, (byte)value); }
    /// <summary>
    /// No alignment padding: size starts at byte 2 and spans bytes 2 to 5.
    /// </summary>
    public uint size { get => this.Underlying.Get<uint>(BytePtr + 2); set => this.Underlying.Set<uint>(BytePtr + 2, value); }
    public CmdPrgBufferData(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
    }
    public CmdPrgBufferData(byte[] data): this(new Memory<byte>(data),0) {}
    public CmdPrgBufferData(): this(new Memory<byte>(new byte[SizeBytes]),0) {}

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        string spc = new string(' ', indent);
        System.Text.StringBuilder sb = new ();
        sb.Append(($"{spc}cpu:").PadRight(40) + $"{((hex)?$"0x{cpu:X2}" : $"{cpu}"),-30} # u8\n");
        sb.Append(($"{spc}prg_type:").PadRight(40) + $"{((hex)?$"0x{(byte)prg_type:X2}" : $"{prg_type}"),-30} # u8\n");
        sb.Append(($"{spc}size:").PadRight(40) + $"{((hex)?$"0x{size:X8}" : $"{size}"),-30} # u32\n");
        return sb.ToString().Trim('\n');
    }
}
