/*
 * Defines the EchoExt packets, the extended-header counterpart of Echo, with no payload fields in
 * either direction. The request layout is exactly its 12-byte CynotoHeaderReqExtended, and the
 * answer layout is exactly its 8-byte CynotoHeaderAnsExtended. Constructors stamp the layout size
 * and command 7 into each header, and PrettyPrint prints only the nested header.
 */
#pragma warning disable
#nullable enable
using System;
using System.Text;
using System.Dynamic;
using ELROLIA.Common.Util;
using ELROLIA.Common.Dsg;
using ELROLIA.Common.Dsg.Generated._main;
namespace ELROLIA.Common.Dsg.Generated._main
{
public class CynotoRequestEchoExt: CynotoReqBaseExt
{
    public const string NAME = "EchoExt";
    /// <summary>
    /// Request and answer both use Id 0x7, and each constructor writes cmd 7.
    /// </summary>
    public const UInt16 ID = 0x7;
    public override string Name => NAME;
    public override UInt16 Id => ID;
    public CynotoRequestEchoExt_Data Data { get; set; } = new CynotoRequestEchoExt_Data();
    public override CynotoHeaderReqExtended Header =>  this.Data.header;
    override protected StructWrapper PktData => Data;
    public CynotoRequestEchoExt()
    {
        // With no payload, the length stamped here is just the size of the extended request
        // header.
        this.Data.header.length = (byte)Data.Size;
        this.Data.header.cmd = 7;
    }
}
/// <summary>
/// The answer derives from CynotoAnsBaseExt and uses CynotoHeaderAnsExtended, which is a different
/// header type from the request's.
/// </summary>
public class CynotoAnswerEchoExt: CynotoAnsBaseExt
{
    public const string NAME = "EchoExt";
    public const UInt16 ID = 0x7;
    public override string Name => NAME;
    public override UInt16 Id => ID;
    public CynotoAnswerEchoExt_Data Data { get; set; } = new CynotoAnswerEchoExt_Data();
    public override CynotoHeaderAnsExtended Header =>  this.Data.header;
    override protected StructWrapper PktData => Data;
    public CynotoAnswerEchoExt()
    {
        this.Data.header.length = (byte)Data.Size;
        this.Data.header.cmd = 7;
    }
}
public class CynotoRequestEchoExt_Data: StructWrapper
{
    public const int SizeBits = 0x60;
    public const int SizeBytes = 0xC;
    /// <summary>
    /// SizeBits 0x60 = 96 bits = 12 bytes, so the request header fills the whole layout; payload
    /// fields in the other extended requests start at offset 0xC for this reason.
    /// </summary>
    override protected int SizeBytesLocal => SizeBytes;
    public CynotoHeaderReqExtended header {get;}
    public CynotoRequestEchoExt_Data(Memory<Byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        this.header = new CynotoHeaderReqExtended(underlying, 0 + bitIdx);
    }
    public CynotoRequestEchoExt_Data(Byte[] data) : this(new Memory<Byte>(data), 0)
    {}
    public CynotoRequestEchoExt_Data() : this(new Memory<Byte>(new Byte[12]), 0)
    {}
    public override string PrettyPrint(int indent = 0, Boolean hex=false)
    {
        var prefix = new string(' ', indent);
        var sb = new StringBuilder();
        sb.AppendLine($"{prefix}header: # CynotoHeaderReqExtended");
        sb.AppendLine($"{this.header.PrettyPrint(indent + 2, hex)}");
        return sb.ToString().Trim(['\n']);
    }
}
public class CynotoAnswerEchoExt_Data: StructWrapper
{
    /// <summary>
    /// SizeBits 0x40 = 64 bits = 8 bytes, the whole of CynotoHeaderAnsExtended, which is 4 bytes
    /// shorter than the request's extended header.
    /// </summary>
    public const int SizeBits = 0x40;
    public const int SizeBytes = 0x8;
    override protected int SizeBytesLocal => 8;
    public CynotoHeaderAnsExtended header {get;}
    public CynotoAnswerEchoExt_Data(Memory<Byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        this.header = new CynotoHeaderAnsExtended(underlying, 0 + bitIdx);
    }
    public CynotoAnswerEchoExt_Data(Byte[] data) : this(new Memory<Byte>(data), 0)
    {}
    public CynotoAnswerEchoExt_Data() : this(new Memory<Byte>(new Byte[8]), 0)
    {}
    public override string PrettyPrint(int indent = 0, Boolean hex=false)
    {
        var prefix = new string(' ', indent);
        var sb = new StringBuilder();
        sb.AppendLine($"{prefix}header: # CynotoHeaderAnsExtended");
        sb.AppendLine($"{this.header.PrettyPrint(indent + 2, hex)}");
        return sb.ToString().Trim(['\n']);
    }
}
}
