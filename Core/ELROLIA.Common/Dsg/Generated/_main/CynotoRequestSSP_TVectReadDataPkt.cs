/*
 * Defines the request packet for command 8518, whose answer uses 8519. It derives from
 * CynotoReqBase, and the constructor writes the size and command into Data's header.
 */
using ELROLIA.Common.Util;
using System.Runtime.CompilerServices;

#pragma warning disable 8019

namespace ELROLIA.Common.Dsg.Generated._main;

public partial class CynotoRequestSSP_TVectReadData : CynotoReqBase
{
    public const string NAME = "SSP_TVectReadData";
    public const ushort ID = 8518;

    public override string Name => NAME;
    public override ushort Id => 8518;
    public override CynotoHeader Header => Data.header;
    protected override StructWrapper PktData => Data;

    public CynotoRequestSSP_TVectReadData_Data Data { get; set; } = new();
    

    public CynotoRequestSSP_TVectReadData() : base()
    {
        // For this 6-byte layout the byte cast stores 6. Assigning a new Data later does not
        // repeat these writes.
        Data.header.length = (byte)Data.Size;
        Data.header.cmd = 8518;
    }
}
