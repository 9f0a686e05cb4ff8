/*
 * Defines the request and answer for command 4096 (0x1000), each as a packet class that owns a
 * data wrapper over a byte buffer. The 20-byte request carries a header followed by a 32-bit
 * address, a 32-bit size, two 16-bit product-data values and 32-bit flags, all at fixed byte
 * offsets from BytePtr. The 4-byte answer carries only the header. Each packet's constructor
 * writes the payload size into the header length and the command id into the header, and exposes
 * the same Data object through Header and PktData.
 */
using System;
using System.Text;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;
namespace ELROLIA.Common.Dsg.Generated._main;
/// <summary>
/// __FlashBootloaderAndRestart_Old
/// </summary>
public class CynotoRequestold__FlashBootloaderAndRestart_Data : StructWrapper
{
    /// <summary>
    /// 8*20 = 160 bits, so SizeBytes is 20: header in bytes 0 to 3, addr 4 to 7, size 8 to 11,
    /// proddata_ptr 12 to 13, proddata_size 14 to 15 and flags 16 to 19.
    /// </summary>
    public const int SizeBits = 8*20;
    public const int SizeBytes = SizeBits / 8;
    protected override int SizeBytesLocal => SizeBytes;
    public CynotoHeader header { get; }
    public uint addr { get => this.Underlying.Get<uint>(BytePtr + 4); set => this.Underlying.Set<uint>(BytePtr + 4, value); }
    public uint size { get => this.Underlying.Get<uint>(BytePtr + 8); set => this.Underlying.Set<uint>(BytePtr + 8, value); }
    /// <summary>
    /// proddata_ptr is only 16 bits wide, so unlike addr it cannot hold values above 0xFFFF.
    /// </summary>
    public ushort proddata_ptr { get => this.Underlying.Get<ushort>(BytePtr + 12); set => this.Underlying.Set<ushort>(BytePtr + 12, value); }
    public ushort proddata_size { get => this.Underlying.Get<ushort>(BytePtr + 14); set => this.Underlying.Set<ushort>(BytePtr + 14, value); }
    public uint flags { get => this.Underlying.Get<uint>(BytePtr + 16); set => this.Underlying.Set<uint>(BytePtr + 16, value); }
    public CynotoRequestold__FlashBootloaderAndRestart_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        header = new CynotoHeader(underlying, bitIdx);
    }
    public CynotoRequestold__FlashBootloaderAndRestart_Data(byte[] data): this(new Memory<byte>(data),0) {}
    public CynotoRequestold__FlashBootloaderAndRestart_Data(): this(new Memory<byte>(new byte[SizeBytes]),0) {}

    /// <summary>
    /// Each scalar line pads the label to 40 columns and the value to 30 before the type note; hex
    /// widths follow field size, X8 for u32 and X4 for u16.
    /// </summary>
    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        string spc = new string(' ', indent);
        System.Text.StringBuilder sb = new ();
        sb.AppendLine($"{spc}header: # CynotoHeader");
        sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");
        sb.Append(($"{spc}addr:").PadRight(40) + $"{((hex)?$"0x{addr:X8}" : $"{addr}"),-30} # u32\n");
        sb.Append(($"{spc}size:").PadRight(40) + $"{((hex)?$"0x{size:X8}" : $"{size}"),-30} # u32\n");
        sb.Append(($"{spc}proddata_ptr:").PadRight(40) + $"{((hex)?$"0x{proddata_ptr:X4}" : $"{proddata_ptr}"),-30} # u16\n");
        sb.Append(($"{spc}proddata_size:").PadRight(40) + $"{((hex)?$"0x{proddata_size:X4}" : $"{proddata_size}"),-30} # u16\n");
        sb.Append(($"{spc}flags:").PadRight(40) + $"{((hex)?$"0x{flags:X8}" : $"{flags}"),-30} # u32\n");
        return sb.ToString().Trim('\n');
    }
}
/// <summary>
/// __FlashBootloaderAndRestart_Old
/// </summary>
public class CynotoAnswerold__FlashBootloaderAndRestart_Data : StructWrapper
{
    /// <summary>
    /// The answer payload is the header alone, 4 bytes, matching SizeBytesLocal.
    /// </summary>
    public const int SizeBits = 8*4;
    public const int SizeBytes = SizeBits / 8;
    protected override int SizeBytesLocal => 4;
    public CynotoHeader header { get; }
    public CynotoAnswerold__FlashBootloaderAndRestart_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        header = new CynotoHeader(underlying, bitIdx);
    }
    public CynotoAnswerold__FlashBootloaderAndRestart_Data(byte[] data): this(new Memory<byte>(data),0) {}
    public CynotoAnswerold__FlashBootloaderAndRestart_Data(): this(new Memory<byte>(new byte[SizeBytes]),0) {}

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        string spc = new string(' ', indent);
        System.Text.StringBuilder sb = new ();
        sb.AppendLine($"{spc}header: # CynotoHeader");
        sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");
        return sb.ToString().Trim('\n');
    }
}
public class CynotoRequestold__FlashBootloaderAndRestart : CynotoReqBase
{
    public const string NAME = "__FlashBootloaderAndRestart_Old";
    public const ushort ID = 4096;
    public override string Name => NAME;
    public override ushort Id => ID;
    public override CynotoHeader Header => Data.header;
    protected override StructWrapper PktData => Data;
    public CynotoRequestold__FlashBootloaderAndRestart_Data Data { get; set; } = new CynotoRequestold__FlashBootloaderAndRestart_Data();
    public CynotoRequestold__FlashBootloaderAndRestart()
    {
        // Both steps run on the default Data only; a Data assigned later through the setter keeps
        // whatever header bytes it already holds.
        Data.header.length = (byte)Data.Size; Data.header.cmd = Id;
    }

}
public class CynotoAnswerold__FlashBootloaderAndRestart : CynotoAnsBase
{
    public const string NAME = "__FlashBootloaderAndRestart_Old";
    /// <summary>
    /// The answer shares ID 4096 with the request, and SSPCynotoAnsFactory maps cmd 4096 to this
    /// class.
    /// </summary>
    public const ushort ID = 4096;
    public override string Name => NAME;
    public override ushort Id => ID;
    public override CynotoHeader Header => Data.header;
    protected override StructWrapper PktData => Data;
    public CynotoAnswerold__FlashBootloaderAndRestart_Data Data { get; set; } = new CynotoAnswerold__FlashBootloaderAndRestart_Data();
    public CynotoAnswerold__FlashBootloaderAndRestart()
    {
        // The byte cast keeps only the low 8 bits of Data.Size.
        Data.header.length = (byte)Data.Size; Data.header.cmd = Id;
    }

}
