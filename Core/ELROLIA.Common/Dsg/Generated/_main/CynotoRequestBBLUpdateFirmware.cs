/*
 * Describes the BBLUpdateFirmware request and its answer as fixed byte layouts. Each packet class
 * owns a data wrapper whose properties read and write a shared Memory<Byte> at fixed offsets from
 * BytePtr, so setting a property changes the packet bytes themselves. The packet constructors
 * stamp the layout size and command number into the header, and the data classes hold the offsets
 * and a PrettyPrint text dump. The request is a 12-byte extended header plus 19 bytes of update
 * parameters, and the answer is a bare 4-byte header.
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
public class CynotoRequestBBLUpdateFirmware: CynotoReqBaseExt
{
    public const string NAME = "BBLUpdateFirmware";
    /// <summary>
    /// Id 0x21 is 33 in decimal, the value written to header.cmd below; the answer uses 0x20, which
    /// is 32.
    /// </summary>
    public const UInt16 ID = 0x21;
    public override string Name => NAME;
    public override UInt16 Id => ID;
    public CynotoRequestBBLUpdateFirmware_Data Data { get; set; } = new CynotoRequestBBLUpdateFirmware_Data();
    public override CynotoHeaderReqExtended Header =>  this.Data.header;
    override protected StructWrapper PktData => Data;
    /// <summary>
    /// This is the only place length and cmd are set: assigning another object to Data later skips
    /// this step, and Header then reports whatever that object's buffer holds.
    /// </summary>
    public CynotoRequestBBLUpdateFirmware()
    {
        this.Data.header.length = (byte)Data.Size;
        this.Data.header.cmd = 33;
    }
}
public class CynotoAnswerBBLUpdateFirmware: CynotoAnsBase
{
    public const string NAME = "BBLUpdateFirmware";
    public const UInt16 ID = 0x20;
    public override string Name => NAME;
    public override UInt16 Id => ID;
    public CynotoAnswerBBLUpdateFirmware_Data Data { get; set; } = new CynotoAnswerBBLUpdateFirmware_Data();
    public override CynotoHeader Header =>  this.Data.header;
    override protected StructWrapper PktData => Data;
    public CynotoAnswerBBLUpdateFirmware()
    {
        this.Data.header.length = (byte)Data.Size;
        this.Data.header.cmd = 32;
    }
}
public class CynotoRequestBBLUpdateFirmware_Data: StructWrapper
{
    public const int SizeBits = 0xF8;
    public const int SizeBytes = 0x1F;
    override protected int SizeBytesLocal => SizeBytes;
    public CynotoHeaderReqExtended header {get;}
    /// <summary>
    /// Scalar offsets are bytes from BytePtr: cpu 0xC, flags 0xD, pad_val 0xE, then 4-byte words at
    /// 0xF, 0x13, 0x17 and 0x1B with no alignment padding, so data_crc ends at byte 0x1E, the last
    /// of 31 (SizeBits 0xF8 = 31 × 8).
    /// </summary>
    public Byte cpu { get {
        return this.Underlying.Span[0xC + this.BytePtr];
    } set {
        this.Underlying.Span[0xC + this.BytePtr] = value;
    }}
    public BBL_UF_FLAGS flags { get {
        return (BBL_UF_FLAGS)this.Underlying.Get<Byte>(0xD + this.BytePtr);
    } set {
        this.Underlying.Set<Byte>(0xD + this.BytePtr, (Byte)value);
    }}
    public Byte pad_val { get {
        return this.Underlying.Span[0xE + this.BytePtr];
    } set {
        this.Underlying.Span[0xE + this.BytePtr] = value;
    }}
    public RESET_MAGIC_TYPE reset_magic { get {
        return (RESET_MAGIC_TYPE)this.Underlying.Get<UInt32>(0xF + this.BytePtr);
    } set {
        this.Underlying.Set<UInt32>(0xF + this.BytePtr, (UInt32)value);
    }}
    public UInt32 flash_addr { get {
        return this.Underlying.Get<UInt32>(0x13 + this.BytePtr);
    } set {
        this.Underlying.Set<UInt32>(0x13 + this.BytePtr, value);
    }}
    public UInt32 length { get {
        return this.Underlying.Get<UInt32>(0x17 + this.BytePtr);
    } set {
        this.Underlying.Set<UInt32>(0x17 + this.BytePtr, value);
    }}
    public UInt32 data_crc { get {
        return this.Underlying.Get<UInt32>(0x1B + this.BytePtr);
    } set {
        this.Underlying.Set<UInt32>(0x1B + this.BytePtr, value);
    }}
    public CynotoRequestBBLUpdateFirmware_Data(Memory<Byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        // The header is placed by bit index, unlike the byte-offset fields, and it starts at the
        // wrapper's own position in the same underlying memory.
        this.header = new CynotoHeaderReqExtended(underlying, 0 + bitIdx);
    }
    public CynotoRequestBBLUpdateFirmware_Data(Byte[] data) : this(new Memory<Byte>(data), 0)
    {}
    /// <summary>
    /// The parameterless form allocates 31 zero bytes, while the Byte[] form wraps the caller's
    /// array, so property writes change that array.
    /// </summary>
    public CynotoRequestBBLUpdateFirmware_Data() : this(new Memory<Byte>(new Byte[31]), 0)
    {}
    public override string PrettyPrint(int indent = 0, Boolean hex=false)
    {
        var prefix = new string(' ', indent);
        var sb = new StringBuilder();
        sb.AppendLine($"{prefix}header: # CynotoHeaderReqExtended");
        sb.AppendLine($"{this.header.PrettyPrint(indent + 2, hex)}");
        // Labels pad to 40 columns (0x28) and values left-align in 30, followed by the wire type;
        // hex mode uses X2 for bytes and X8 for words, so flash_addr 4096 prints as 0x00001000.
        sb.AppendFormat((prefix + "cpu:").PadRight(0x28) + "{0,-30} # u8\n", hex? $"0x{this.cpu:X2}" : this.cpu);
        sb.AppendFormat((prefix + "flags:").PadRight(0x28) + "{0,-30} # u8\n", hex? $"0x{(Byte)this.flags:X2}" : this.flags);
        sb.AppendFormat((prefix + "pad_val:").PadRight(0x28) + "{0,-30} # u8\n", hex? $"0x{this.pad_val:X2}" : this.pad_val);
        sb.AppendFormat((prefix + "reset_magic:").PadRight(0x28) + "{0,-30} # u32\n", hex? $"0x{(UInt32)this.reset_magic:X8}" : this.reset_magic);
        sb.AppendFormat((prefix + "flash_addr:").PadRight(0x28) + "{0,-30} # u32\n", hex? $"0x{this.flash_addr:X8}" : this.flash_addr);
        sb.AppendFormat((prefix + "length:").PadRight(0x28) + "{0,-30} # u32\n", hex? $"0x{this.length:X8}" : this.length);
        sb.AppendFormat((prefix + "data_crc:").PadRight(0x28) + "{0,-30} # u32\n", hex? $"0x{this.data_crc:X8}" : this.data_crc);
        // Trimming '\n' removes the last line break, so a caller that nests this dump with
        // AppendLine, as done for header above, gets no blank line.
        return sb.ToString().Trim(['\n']);
    }
}
public class CynotoAnswerBBLUpdateFirmware_Data: StructWrapper
{
    public const int SizeBits = 0x20;
    public const int SizeBytes = 0x4;
    override protected int SizeBytesLocal => 4;
    public CynotoHeader header {get;}
    public CynotoAnswerBBLUpdateFirmware_Data(Memory<Byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        this.header = new CynotoHeader(underlying, 0 + bitIdx);
    }
    public CynotoAnswerBBLUpdateFirmware_Data(Byte[] data) : this(new Memory<Byte>(data), 0)
    {}
    public CynotoAnswerBBLUpdateFirmware_Data() : this(new Memory<Byte>(new Byte[4]), 0)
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
