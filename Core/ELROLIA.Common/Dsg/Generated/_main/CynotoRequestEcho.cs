/*
 * Defines the Echo request and answer, which share one layout: a 4-byte CynotoHeader followed by a
 * four-byte array, 8 bytes in total. Each packet owns a data wrapper whose header and data views
 * are built over the same Memory<Byte>, and its constructor writes the size and command 4 into the
 * header. PrettyPrint prints the header and then the array as nested, indented blocks.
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
public class CynotoRequestEcho: CynotoReqBase
{
    public const string NAME = "Echo";
    /// <summary>
    /// Request and answer both use Id 0x4 and cmd 4.
    /// </summary>
    public const UInt16 ID = 0x4;
    public override string Name => NAME;
    public override UInt16 Id => ID;
    public CynotoRequestEcho_Data Data { get; set; } = new CynotoRequestEcho_Data();
    public override CynotoHeader Header =>  this.Data.header;
    override protected StructWrapper PktData => Data;
    public CynotoRequestEcho()
    {
        this.Data.header.length = (byte)Data.Size;
        this.Data.header.cmd = 4;
    }
}
public class CynotoAnswerEcho: CynotoAnsBase
{
    public const string NAME = "Echo";
    public const UInt16 ID = 0x4;
    public override string Name => NAME;
    public override UInt16 Id => ID;
    public CynotoAnswerEcho_Data Data { get; set; } = new CynotoAnswerEcho_Data();
    public override CynotoHeader Header =>  this.Data.header;
    override protected StructWrapper PktData => Data;
    public CynotoAnswerEcho()
    {
        this.Data.header.length = (byte)Data.Size;
        this.Data.header.cmd = 4;
    }
}
public class CynotoRequestEcho_Data: StructWrapper
{
    public const int SizeBits = 0x40;
    public const int SizeBytes = 0x8;
    /// <summary>
    /// SizeBits 0x40 = 64 bits = 8 bytes, which is the header plus the four array bytes.
    /// </summary>
    override protected int SizeBytesLocal => 8;
    public CynotoHeader header {get;}
    public ArrayWrapper<Byte> data {get;}
    public CynotoRequestEcho_Data(Memory<Byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        this.header = new CynotoHeader(underlying, 0 + bitIdx);
        // 0x20 bits is byte 4, immediately after the 4-byte CynotoHeader. The array holds 4
        // one-byte elements, ending at byte 8.
        this.data = new ArrayWrapper<Byte>(0x20 + bitIdx, underlying, [4]);
    }
    public CynotoRequestEcho_Data(Byte[] data) : this(new Memory<Byte>(data), 0)
    {}
    /// <summary>
    /// A default request is eight zero bytes, so all four array entries read 0 after the header.
    /// </summary>
    public CynotoRequestEcho_Data() : this(new Memory<Byte>(new Byte[8]), 0)
    {}
    public override string PrettyPrint(int indent = 0, Boolean hex=false)
    {
        var prefix = new string(' ', indent);
        var sb = new StringBuilder();
        sb.AppendLine($"{prefix}header: # CynotoHeader");
        sb.AppendLine($"{this.header.PrettyPrint(indent + 2, hex)}");
        // The '# byte' tag names the element type, and the array's own dump is indented two spaces
        // deeper than this label.
        sb.AppendLine($"{prefix}data: # byte");
        sb.AppendLine($"{this.data.PrettyPrint(indent + 2, hex)}");
        return sb.ToString().Trim(['\n']);
    }
}
public class CynotoAnswerEcho_Data: StructWrapper
{
    public const int SizeBits = 0x40;
    public const int SizeBytes = 0x8;
    override protected int SizeBytesLocal => 8;
    public CynotoHeader header {get;}
    public ArrayWrapper<Byte> data {get;}
    public CynotoAnswerEcho_Data(Memory<Byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        this.header = new CynotoHeader(underlying, 0 + bitIdx);
        // This uses the same bit placement as the request's array, so the answer's four bytes
        // occupy the same positions, 4 to 7, as the request's.
        this.data = new ArrayWrapper<Byte>(0x20 + bitIdx, underlying, [4]);
    }
    public CynotoAnswerEcho_Data(Byte[] data) : this(new Memory<Byte>(data), 0)
    {}
    public CynotoAnswerEcho_Data() : this(new Memory<Byte>(new Byte[8]), 0)
    {}
    public override string PrettyPrint(int indent = 0, Boolean hex=false)
    {
        var prefix = new string(' ', indent);
        var sb = new StringBuilder();
        sb.AppendLine($"{prefix}header: # CynotoHeader");
        sb.AppendLine($"{this.header.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{prefix}data: # byte");
        sb.AppendLine($"{this.data.PrettyPrint(indent + 2, hex)}");
        // Trimming the trailing newline lets an enclosing PrettyPrint append this text with
        // AppendLine without leaving blank lines.
        return sb.ToString().Trim(['\n']);
    }
}
}
