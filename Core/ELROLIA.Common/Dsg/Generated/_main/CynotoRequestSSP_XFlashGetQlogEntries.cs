/*
 * Binds the GetQlogEntries request layout to ID 8196 under the plain request header. The
 * constructor writes Data.Size, cast to byte, to header.length and the ID to header.cmd.
 */
using System;

namespace ELROLIA.Common.Dsg.Generated._main;

public class CynotoRequestSSP_XFlashGetQlogEntries : CynotoReqBase
{
    public const string NAME = "SSP_XFlashGetQlogEntries";
    public const UInt16 ID = 8196;

    public override string Name => NAME;

    public override UInt16 Id => ID;

    public override CynotoHeader Header => Data.header;

    protected override StructWrapper PktData => Data;


    public CynotoRequestSSP_XFlashGetQlogEntries_Data Data { get; set; } = new();

    public CynotoRequestSSP_XFlashGetQlogEntries()
    {
        Data.header.length = (byte)Data.Size;
        Data.header.cmd = ID;
    }
}
