/*
 * Defines the BigBootloaderBootyPrg request and answer packets on top of byte-offset wrappers over
 * a shared Memory<Byte>. The request layout is 14 bytes: a 12-byte extended header, then a cpu
 * byte and a mode byte. The answer layout is only a 4-byte header. Each packet constructor writes
 * the layout size and command number into its header, and PrettyPrint renders the fields as
 * indented text.
 */
#pragma warning disable
#nullable enable
using System;
using System.Text;
using System.Dynamic;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;
using ELROLIA.Common.Dsg;
using ELROLIA.Common.Dsg.Generated._main;
namespace ELROLIA.Common.Dsg.Generated._main
{
public class CynotoRequestBigBootloaderBootyPrg: CynotoReqBaseExt
{
    public const string NAME = "BigBootloaderBootyPrg";
    /// <summary>
    /// Request Id 0x23 is 35 in decimal, the value the constructor writes to header.cmd; the answer
    /// pairs with 0x22, which is 34.
    /// </summary>
    public const UInt16 ID = 0x23;
    public override string Name => NAME;
    public override UInt16 Id => ID;
    public CynotoRequestBigBootloaderBootyPrg_Data Data { get; set; } = new CynotoRequestBigBootloaderBootyPrg_Data();
    public override CynotoHeaderReqExtended Header =>  this.Data.header;
    override protected StructWrapper PktData => Data;
    public CynotoRequestBigBootloaderBootyPrg()
    {
        // header.length receives the 14-byte layout size cast to a byte; replacing Data afterwards
        // leaves the new object's header unstamped.
        this.Data.header.length = (byte)Data.Size;
        this.Data.header.cmd = 35;
    }
}
public class CynotoAnswerBigBootloaderBootyPrg: CynotoAnsBase
{
    public const string NAME = "BigBootloaderBootyPrg";
    public const UInt16 ID = 0x22;
    public override string Name => NAME;
    public override UInt16 Id => ID;
    public CynotoAnswerBigBootloaderBootyPrg_Data Data { get; set; } = new CynotoAnswerBigBootloaderBootyPrg_Data();
    public override CynotoHeader Header =>  this.Data.header;
    override protected StructWrapper PktData => Data;
    public CynotoAnswerBigBootloaderBootyPrg()
    {
        this.Data.header.length = (byte)Data.Size;
        this.Data.header.cmd = 34;
    }
}
public class CynotoRequestBigBootloaderBootyPrg_Data: StructWrapper
{
    public const int SizeBits = 0x70;
    public const int SizeBytes = 0xE;
    override protected int SizeBytesLocal => SizeBytes;
    public CynotoHeaderReqExtended header {get;}
    public Byte cpu { get {
        return this.Underlying.Span[0xC + this.BytePtr];
    } set {
        this.Underlying.Span[0xC + this.BytePtr] = value;
    }}
    /// <summary>
    /// mode is read through Get&lt;Byte&gt; and then cast, so a byte value the enum does not name
    /// still reads back as an enum holding that number.
    /// </summary>
    public BBLBP_MODE mode { get {
        return (BBLBP_MODE)this.Underlying.Get<Byte>(0xD + this.BytePtr);
    } set {
        this.Underlying.Set<Byte>(0xD + this.BytePtr, (Byte)value);
    }}
    public CynotoRequestBigBootloaderBootyPrg_Data(Memory<Byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        // The header sits at bit offset 0 relative to bitIdx, and cpu and mode then take byte
        // offsets 0xC and 0xD from BytePtr, bytes 12 and 13, which gives SizeBits 0x70 = 112 = 14
        // × 8.
        this.header = new CynotoHeaderReqExtended(underlying, 0 + bitIdx);
    }
    public CynotoRequestBigBootloaderBootyPrg_Data(Byte[] data) : this(new Memory<Byte>(data), 0)
    {}
    /// <summary>
    /// A fresh request starts as 14 zero bytes, so cpu and mode read 0 until they are set.
    /// </summary>
    public CynotoRequestBigBootloaderBootyPrg_Data() : this(new Memory<Byte>(new Byte[14]), 0)
    {}
    public override string PrettyPrint(int indent = 0, Boolean hex=false)
    {
        var prefix = new string(' ', indent);
        var sb = new StringBuilder();
        sb.AppendLine($"{prefix}header: # CynotoHeaderReqExtended");
        sb.AppendLine($"{this.header.PrettyPrint(indent + 2, hex)}");
        sb.AppendFormat((prefix + "cpu:").PadRight(0x28) + "{0,-30} # u8\n", hex? $"0x{this.cpu:X2}" : this.cpu);
        // For an enum, its byte value is formatted with X2 in hex, while decimal mode prints the member
        // name.
        sb.AppendFormat((prefix + "mode:").PadRight(0x28) + "{0,-30} # u8\n", hex? $"0x{(Byte)this.mode:X2}" : this.mode);
        return sb.ToString().Trim(['\n']);
    }
}
public class CynotoAnswerBigBootloaderBootyPrg_Data: StructWrapper
{
    public const int SizeBits = 0x20;
    public const int SizeBytes = 0x4;
    /// <summary>
    /// The answer data is the 4-byte CynotoHeader alone: the parameterless constructor allocates
    /// exactly that, and PrettyPrint prints only the nested header.
    /// </summary>
    override protected int SizeBytesLocal => 4;
    public CynotoHeader header {get;}
    public CynotoAnswerBigBootloaderBootyPrg_Data(Memory<Byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        this.header = new CynotoHeader(underlying, 0 + bitIdx);
    }
    public CynotoAnswerBigBootloaderBootyPrg_Data(Byte[] data) : this(new Memory<Byte>(data), 0)
    {}
    public CynotoAnswerBigBootloaderBootyPrg_Data() : this(new Memory<Byte>(new Byte[4]), 0)
    {}
    public override string PrettyPrint(int indent = 0, Boolean hex=false)
    {
        var prefix = new string(' ', indent);
        var sb = new StringBuilder();
        sb.AppendLine($"{prefix}header: # CynotoHeader");
        sb.AppendLine($"{this.header.PrettyPrint(indent + 2, hex)}");
        return sb.ToString().Trim(['\n']);
    }
}
}
