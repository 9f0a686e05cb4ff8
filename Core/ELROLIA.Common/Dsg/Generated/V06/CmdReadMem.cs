/*
 * Views a 7-byte packed record of a CPU number, a 32-bit address and a 16-bit length in an
 * underlying buffer, reading and writing each field in place at a fixed offset from BytePtr.
 * PrettyPrint renders the three fields as aligned text, either in decimal or as zero-padded hex.
 */
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;
using System;
using System.Text;


namespace ELROLIA.Common.Dsg.Generated.V06;
public class CmdReadMem : StructWrapper
{
    /// <summary>
    /// 8 + 32 + 16 = 56 bits, so SizeBytes is 7, the value SizeBytesLocal returns directly.
    /// </summary>
    public const int SizeBits = 8 + 32 + 16;
    public const int SizeBytes = SizeBits / 8;
    protected override int SizeBytesLocal => 7;
    public byte cpu { get => this.Underlying.Span[BytePtr + 0]; set => this.Underlying.Span[BytePtr + 0] = value; }
    /// <summary>
    /// No padding: addr fills bytes 1 to 4, and len follows at bytes 5 and 6.
    /// </summary>
    public uint addr { get => this.Underlying.Get<uint>(BytePtr + 1); set => this.Underlying.Set<uint>(BytePtr + 1, value); }
    public ushort len { get => this.Underlying.Get<ushort>(BytePtr + 5); set => this.Underlying.Set<ushort>(BytePtr + 5, value); }
    public CmdReadMem(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
    }
    public CmdReadMem(byte[] data): this(new Memory<byte>(data),0) {}
    public CmdReadMem(): this(new Memory<byte>(new byte[SizeBytes]),0) {}

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        string spc = new string(' ', indent);
        System.Text.StringBuilder sb = new ();
        sb.Append(($"{spc}cpu:").PadRight(40) + $"{((hex)?$"0x{cpu:X2}" : $"{cpu}"),-30} # u8\n");
        sb.Append(($"{spc}addr:").PadRight(40) + $"{((hex)?$"0x{addr:X8}" : $"{addr}"),-30} # u32\n");
        sb.Append(($"{spc}len:").PadRight(40) + $"{((hex)?$"0x{len:X4}" : $"{len}"),-30} # u16\n");
        return sb.ToString().Trim('\n');
    }
}
