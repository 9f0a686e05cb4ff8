/*
 * Binds the GetSector answer layout to ID 8215, one above the 8214 request, under the extended
 * answer header. The constructor fills header.length with Data.Size cast to byte and header.cmd
 * with the ID.
 */
using System;

namespace ELROLIA.Common.Dsg.Generated._main;

public class CynotoAnswerSSP_XFlashGetSector : CynotoAnsBaseExt
{
    public const string NAME = "SSP_XFlashGetSector";
    public const UInt16 ID = 8215;

    public override string Name => NAME;

    public override UInt16 Id => ID;

    public override CynotoHeaderAnsExtended Header => Data.header;

    protected override StructWrapper PktData => Data;


    public CynotoAnswerSSP_XFlashGetSector_Data Data { get; set; } = new();

    public CynotoAnswerSSP_XFlashGetSector()
    {
        Data.header.length = (byte)Data.Size;
        Data.header.cmd = ID;
    }
}
