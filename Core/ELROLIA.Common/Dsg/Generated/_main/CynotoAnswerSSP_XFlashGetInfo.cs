/*
 * Binds the GetInfo answer layout to ID 8200, which the GetInfo request also uses. The constructor
 * writes Data.Size, cast to byte, into header.length and the ID into header.cmd.
 */
using System;

namespace ELROLIA.Common.Dsg.Generated._main;

public class CynotoAnswerSSP_XFlashGetInfo : CynotoAnsBase
{
    public const string NAME = "SSP_XFlashGetInfo";
    public const UInt16 ID = 8200;

    public override string Name => NAME;

    public override UInt16 Id => ID;

    public override CynotoHeader Header => Data.header;

    protected override StructWrapper PktData => Data;


    public CynotoAnswerSSP_XFlashGetInfo_Data Data { get; set; } = new();

    public CynotoAnswerSSP_XFlashGetInfo()
    {
        Data.header.length = (byte)Data.Size;
        Data.header.cmd = ID;
    }
}
