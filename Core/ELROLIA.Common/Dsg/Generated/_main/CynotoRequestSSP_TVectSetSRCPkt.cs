/*
 * Defines the request packet for command 8517, whose answer uses 8516. It derives from
 * CynotoReqBaseExt and exposes the CynotoHeaderReqExtended from Data. The constructor writes the
 * size and command into that header.
 */
using ELROLIA.Common.Util;
using System.Runtime.CompilerServices;

#pragma warning disable 8019

namespace ELROLIA.Common.Dsg.Generated._main;

public partial class CynotoRequestSSP_TVectSetSRC : CynotoReqBaseExt
{
    public const string NAME = "SSP_TVectSetSRC";
    public const ushort ID = 8517;

    public override string Name => NAME;
    public override ushort Id => 8517;
    public override CynotoHeaderReqExtended Header => Data.header;
    protected override StructWrapper PktData => Data;

    public CynotoRequestSSP_TVectSetSRC_Data Data { get; set; } = new();
    

    public CynotoRequestSSP_TVectSetSRC() : base()
    {
        // For this 20-byte layout the byte cast stores 20. Replacing Data later skips these
        // writes.
        Data.header.length = (byte)Data.Size;
        Data.header.cmd = 8517;
    }
}
