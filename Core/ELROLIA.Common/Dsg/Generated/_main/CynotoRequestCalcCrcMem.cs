/*
 * Defines the CalcCrcMem request and answer packets, both using the plain 4-byte CynotoHeader
 * rather than the extended one. The request carries a crc_type byte, a 32-bit address and a 16-bit
 * length packed into 11 bytes. The answer returns one 32-bit crc after the header, 8 bytes in all.
 * The packet constructor stamps size and command into the header, and the data wrapper maps each
 * field to a byte offset in a shared Memory<Byte>.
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
/// <summary>
/// This class derives from CynotoReqBase, not the Ext base, so Header is a CynotoHeader and payload
/// fields start at byte 4.
/// </summary>
public class CynotoRequestCalcCrcMem: CynotoReqBase
{
    public const string NAME = "CalcCrcMem";
    public const UInt16 ID = 0x14;
    public override string Name => NAME;
    public override UInt16 Id => ID;
    public CynotoRequestCalcCrcMem_Data Data { get; set; } = new CynotoRequestCalcCrcMem_Data();
    public override CynotoHeader Header =>  this.Data.header;
    override protected StructWrapper PktData => Data;
    public CynotoRequestCalcCrcMem()
    {
        this.Data.header.length = (byte)Data.Size;
        this.Data.header.cmd = 20;
    }
}
public class CynotoAnswerCalcCrcMem: CynotoAnsBase
{
    public const string NAME = "CalcCrcMem";
    /// <summary>
    /// Unlike the firmware and bootloader packets, this request and answer share the same Id 0x14
    /// and the same cmd value 20.
    /// </summary>
    public const UInt16 ID = 0x14;
    public override string Name => NAME;
    public override UInt16 Id => ID;
    public CynotoAnswerCalcCrcMem_Data Data { get; set; } = new CynotoAnswerCalcCrcMem_Data();
    public override CynotoHeader Header =>  this.Data.header;
    override protected StructWrapper PktData => Data;
    public CynotoAnswerCalcCrcMem()
    {
        this.Data.header.length = (byte)Data.Size;
        this.Data.header.cmd = 20;
    }
}
public class CynotoRequestCalcCrcMem_Data: StructWrapper
{
    public const int SizeBits = 0x58;
    public const int SizeBytes = 0xB;
    override protected int SizeBytesLocal => SizeBytes;
    public CynotoHeader header {get;}
    public Byte crc_type { get {
        return this.Underlying.Span[0x4 + this.BytePtr];
    } set {
        this.Underlying.Span[0x4 + this.BytePtr] = value;
    }}
    /// <summary>
    /// addr starts at the odd offset 5 and spans bytes 5 to 8, and length follows at bytes 9 to 10,
    /// so the layout ends at byte 11 (SizeBits 0x58 = 88).
    /// </summary>
    public UInt32 addr { get {
        return this.Underlying.Get<UInt32>(0x5 + this.BytePtr);
    } set {
        this.Underlying.Set<UInt32>(0x5 + this.BytePtr, value);
    }}
    /// <summary>
    /// Being a UInt16, length can express at most 65535.
    /// </summary>
    public UInt16 length { get {
        return this.Underlying.Get<UInt16>(0x9 + this.BytePtr);
    } set {
        this.Underlying.Set<UInt16>(0x9 + this.BytePtr, value);
    }}
    public CynotoRequestCalcCrcMem_Data(Memory<Byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        this.header = new CynotoHeader(underlying, 0 + bitIdx);
    }
    public CynotoRequestCalcCrcMem_Data(Byte[] data) : this(new Memory<Byte>(data), 0)
    {}
    public CynotoRequestCalcCrcMem_Data() : this(new Memory<Byte>(new Byte[11]), 0)
    {}
    public override string PrettyPrint(int indent = 0, Boolean hex=false)
    {
        var prefix = new string(' ', indent);
        var sb = new StringBuilder();
        sb.AppendLine($"{prefix}header: # CynotoHeader");
        sb.AppendLine($"{this.header.PrettyPrint(indent + 2, hex)}");
        sb.AppendFormat((prefix + "crc_type:").PadRight(0x28) + "{0,-30} # u8\n", hex? $"0x{this.crc_type:X2}" : this.crc_type);
        sb.AppendFormat((prefix + "addr:").PadRight(0x28) + "{0,-30} # u32\n", hex? $"0x{this.addr:X8}" : this.addr);
        // length is 16 bits, so hex mode uses X4: a length of 256 prints as 0x0100.
        sb.AppendFormat((prefix + "length:").PadRight(0x28) + "{0,-30} # u16\n", hex? $"0x{this.length:X4}" : this.length);
        return sb.ToString().Trim(['\n']);
    }
}
public class CynotoAnswerCalcCrcMem_Data: StructWrapper
{
    public const int SizeBits = 0x40;
    public const int SizeBytes = 0x8;
    override protected int SizeBytesLocal => 8;
    public CynotoHeader header {get;}
    /// <summary>
    /// crc sits at bytes 4 to 7, right after the header; a default-constructed answer is 8 zero
    /// bytes, so crc reads 0 until the buffer is filled.
    /// </summary>
    public UInt32 crc { get {
        return this.Underlying.Get<UInt32>(0x4 + this.BytePtr);
    } set {
        this.Underlying.Set<UInt32>(0x4 + this.BytePtr, value);
    }}
    public CynotoAnswerCalcCrcMem_Data(Memory<Byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        this.header = new CynotoHeader(underlying, 0 + bitIdx);
    }
    public CynotoAnswerCalcCrcMem_Data(Byte[] data) : this(new Memory<Byte>(data), 0)
    {}
    public CynotoAnswerCalcCrcMem_Data() : this(new Memory<Byte>(new Byte[8]), 0)
    {}
    public override string PrettyPrint(int indent = 0, Boolean hex=false)
    {
        var prefix = new string(' ', indent);
        var sb = new StringBuilder();
        sb.AppendLine($"{prefix}header: # CynotoHeader");
        sb.AppendLine($"{this.header.PrettyPrint(indent + 2, hex)}");
        // Hex mode pads the crc to eight digits, so 0x1234 prints as 0x00001234.
        sb.AppendFormat((prefix + "crc:").PadRight(0x28) + "{0,-30} # u32\n", hex? $"0x{this.crc:X8}" : this.crc);
        return sb.ToString().Trim(['\n']);
    }
}
}
