/*
 * Defines the BootyFlash request and answer packets as typed views over a byte buffer. The request
 * layout is 30 bytes: a 12-byte extended header, a mode byte, a which_key byte, a 32-bit counter
 * and a three-word nounce array. The answer is a 4-byte header plus one signed result byte.
 * Properties and the array wrapper are built over the same Memory<Byte>, the packet constructors
 * stamp length and cmd into the header, and PrettyPrint dumps every field.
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
public class CynotoRequestBootyFlash: CynotoReqBaseExt
{
    public const string NAME = "BootyFlash";
    /// <summary>
    /// Id 0xF matches the cmd value 15 written below; the answer uses 0xE, which is 14.
    /// </summary>
    public const UInt16 ID = 0xF;
    public override string Name => NAME;
    public override UInt16 Id => ID;
    public CynotoRequestBootyFlash_Data Data { get; set; } = new CynotoRequestBootyFlash_Data();
    public override CynotoHeaderReqExtended Header =>  this.Data.header;
    override protected StructWrapper PktData => Data;
    public CynotoRequestBootyFlash()
    {
        this.Data.header.length = (byte)Data.Size;
        this.Data.header.cmd = 15;
    }
}
public class CynotoAnswerBootyFlash: CynotoAnsBase
{
    public const string NAME = "BootyFlash";
    public const UInt16 ID = 0xE;
    public override string Name => NAME;
    public override UInt16 Id => ID;
    public CynotoAnswerBootyFlash_Data Data { get; set; } = new CynotoAnswerBootyFlash_Data();
    public override CynotoHeader Header =>  this.Data.header;
    override protected StructWrapper PktData => Data;
    public CynotoAnswerBootyFlash()
    {
        this.Data.header.length = (byte)Data.Size;
        this.Data.header.cmd = 14;
    }
}
public class CynotoRequestBootyFlash_Data: StructWrapper
{
    public const int SizeBits = 0xF0;
    public const int SizeBytes = 0x1E;
    override protected int SizeBytesLocal => SizeBytes;
    public CynotoHeaderReqExtended header {get;}
    public BOOTY_FLASH_MODE mode { get {
        return (BOOTY_FLASH_MODE)this.Underlying.Get<Byte>(0xC + this.BytePtr);
    } set {
        this.Underlying.Set<Byte>(0xC + this.BytePtr, (Byte)value);
    }}
    public Byte which_key { get {
        return this.Underlying.Span[0xD + this.BytePtr];
    } set {
        this.Underlying.Span[0xD + this.BytePtr] = value;
    }}
    /// <summary>
    /// counter spans bytes 0xE to 0x11, ending exactly where the nounce array begins.
    /// </summary>
    public UInt32 counter { get {
        return this.Underlying.Get<UInt32>(0xE + this.BytePtr);
    } set {
        this.Underlying.Set<UInt32>(0xE + this.BytePtr, value);
    }}
    public ArrayWrapper<UInt32> nounce {get;}
    public CynotoRequestBootyFlash_Data(Memory<Byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        this.header = new CynotoHeaderReqExtended(underlying, 0 + bitIdx);
        // The array is positioned in bits: 0x90 = 144 bits = byte 18, and three UInt32 elements
        // take bytes 18 to 29. That ends at SizeBytes 0x1E (30), so SizeBits is 0xF0 = 240.
        this.nounce = new ArrayWrapper<UInt32>(0x90 + bitIdx, underlying, [3]);
    }
    public CynotoRequestBootyFlash_Data(Byte[] data) : this(new Memory<Byte>(data), 0)
    {}
    /// <summary>
    /// Default construction gives 30 zero bytes, so counter and all three nounce words read 0.
    /// </summary>
    public CynotoRequestBootyFlash_Data() : this(new Memory<Byte>(new Byte[30]), 0)
    {}
    public override string PrettyPrint(int indent = 0, Boolean hex=false)
    {
        var prefix = new string(' ', indent);
        var sb = new StringBuilder();
        sb.AppendLine($"{prefix}header: # CynotoHeaderReqExtended");
        sb.AppendLine($"{this.header.PrettyPrint(indent + 2, hex)}");
        sb.AppendFormat((prefix + "mode:").PadRight(0x28) + "{0,-30} # u8\n", hex? $"0x{(byte)this.mode:X2}" : this.mode);
        sb.AppendFormat((prefix + "which_key:").PadRight(0x28) + "{0,-30} # u8\n", hex? $"0x{this.which_key:X2}" : this.which_key);
        sb.AppendFormat((prefix + "counter:").PadRight(0x28) + "{0,-30} # u32\n", hex? $"0x{this.counter:X8}" : this.counter);
        // The array gets its own labelled block, and its PrettyPrint is called with two more
        // spaces of indent than this label.
        sb.AppendLine($"{prefix}nounce: # uint");
        sb.AppendLine($"{this.nounce.PrettyPrint(indent + 2, hex)}");
        return sb.ToString().Trim(['\n']);
    }
}
public class CynotoAnswerBootyFlash_Data: StructWrapper
{
    public const int SizeBits = 0x28;
    public const int SizeBytes = 0x5;
    override protected int SizeBytesLocal => 5;
    public CynotoHeader header {get;}
    /// <summary>
    /// ret is a signed byte at offset 4, directly after the header, which makes the answer 5 bytes
    /// (SizeBits 0x28 = 40).
    /// </summary>
    public BOOTY_FLASH_RETURN ret { get {
        return (BOOTY_FLASH_RETURN)this.Underlying.Get<SByte>(0x4 + this.BytePtr);
    } set {
        this.Underlying.Set<SByte>(0x4 + this.BytePtr, (SByte)value);
    }}
    public CynotoAnswerBootyFlash_Data(Memory<Byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        this.header = new CynotoHeader(underlying, 0 + bitIdx);
    }
    public CynotoAnswerBootyFlash_Data(Byte[] data) : this(new Memory<Byte>(data), 0)
    {}
    public CynotoAnswerBootyFlash_Data() : this(new Memory<Byte>(new Byte[5]), 0)
    {}
    public override string PrettyPrint(int indent = 0, Boolean hex=false)
    {
        var prefix = new string(' ', indent);
        var sb = new StringBuilder();
        sb.AppendLine($"{prefix}header: # CynotoHeader");
        sb.AppendLine($"{this.header.PrettyPrint(indent + 2, hex)}");
        // Casting to sbyte before X2 gives a two-digit two's-complement form, so a ret of -1
        // prints as 0xFF and -128 prints as 0x80; decimal mode prints the enum name when one
        // matches.
        sb.AppendFormat((prefix + "ret:").PadRight(0x28) + "{0,-30} # i8\n", hex? $"0x{(sbyte)this.ret:X2}" : this.ret);
        return sb.ToString().Trim(['\n']);
    }
}
}
