/*
 * Views a 4-byte packed record of two 16-bit values, index at byte 0 and length at byte 2,
 * directly in an underlying buffer, so every set writes through to it. The parameterless
 * constructor backs it with a fresh zeroed 4-byte array, and PrettyPrint lists both values as
 * aligned text.
 */
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;
using System;
using System.Text;


namespace ELROLIA.Common.Dsg.Generated.V06;
public class CmdReadBufferData : StructWrapper
{
    public const int SizeBits = 16 + 16;
    public const int SizeBytes = SizeBits / 8;
    protected override int SizeBytesLocal => 4;
    public ushort index { get => this.Underlying.Get<ushort>(BytePtr + 0); set => this.Underlying.Set<ushort>(BytePtr + 0, value); }
    public ushort length { get => this.Underlying.Get<ushort>(BytePtr + 2); set => this.Underlying.Set<ushort>(BytePtr + 2, value); }
    public CmdReadBufferData(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
    }
    public CmdReadBufferData(byte[] data): this(new Memory<byte>(data),0) {}
    public CmdReadBufferData(): this(new Memory<byte>(new byte[SizeBytes]),0) {}

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        string spc = new string(' ', indent);
        System.Text.StringBuilder sb = new ();
        sb.Append(($"{spc}index:").PadRight(40) + $"{((hex)?$"0x{index:X4}" : $"{index}"),-30} # u16\n");
        sb.Append(($"{spc}length:").PadRight(40) + $"{((hex)?$"0x{length:X4}" : $"{length}"),-30} # u16\n");
        // Trim drops the final newline so a parent can append this block with AppendLine.
        return sb.ToString().Trim('\n');
    }
}
