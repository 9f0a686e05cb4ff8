/*
 * Binds the GetInfo request layout to ID 8200 with the plain request header. The constructor
 * writes Data.Size, cast to byte, to header.length and the ID to header.cmd.
 */
using System;

namespace ELROLIA.Common.Dsg.Generated._main;

public class CynotoRequestSSP_XFlashGetInfo : CynotoReqBase
{
    public const string NAME = "SSP_XFlashGetInfo";
    public const UInt16 ID = 8200;

    public override string Name => NAME;

    public override UInt16 Id => ID;

    public override CynotoHeader Header => Data.header;

    protected override StructWrapper PktData => Data;


    public CynotoRequestSSP_XFlashGetInfo_Data Data { get; set; } = new();

    public CynotoRequestSSP_XFlashGetInfo()
    {
        Data.header.length = (byte)Data.Size;
        Data.header.cmd = ID;
    }
}
