/*
 * Binds the GetStatus request layout to ID 8192, which the GetStatus answer reuses. The
 * constructor writes Data.Size, cast to byte, to header.length and the ID to header.cmd.
 */
using System;

namespace ELROLIA.Common.Dsg.Generated._main;

public class CynotoRequestSSP_XFlashGetStatus : CynotoReqBase
{
    public const string NAME = "SSP_XFlashGetStatus";
    public const UInt16 ID = 8192;

    public override string Name => NAME;

    public override UInt16 Id => ID;

    public override CynotoHeader Header => Data.header;

    protected override StructWrapper PktData => Data;


    public CynotoRequestSSP_XFlashGetStatus_Data Data { get; set; } = new();

    public CynotoRequestSSP_XFlashGetStatus()
    {
        Data.header.length = (byte)Data.Size;
        Data.header.cmd = ID;
    }
}
