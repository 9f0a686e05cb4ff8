/*
 * Binds the GetSector request layout to ID 8214, one below its answer's 8215. The constructor
 * writes Data.Size, cast to byte, to header.length and the ID to header.cmd.
 */
using System;

namespace ELROLIA.Common.Dsg.Generated._main;

public class CynotoRequestSSP_XFlashGetSector : CynotoReqBase
{
    public const string NAME = "SSP_XFlashGetSector";
    public const UInt16 ID = 8214;

    public override string Name => NAME;

    public override UInt16 Id => ID;

    public override CynotoHeader Header => Data.header;

    protected override StructWrapper PktData => Data;


    public CynotoRequestSSP_XFlashGetSector_Data Data { get; set; } = new();

    public CynotoRequestSSP_XFlashGetSector()
    {
        Data.header.length = (byte)Data.Size;
        Data.header.cmd = ID;
    }
}
