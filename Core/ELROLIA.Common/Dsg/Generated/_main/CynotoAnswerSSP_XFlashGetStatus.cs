/*
 * Binds the GetStatus answer layout to ID 8192, the same ID as the GetStatus request. The
 * constructor writes Data.Size, cast to byte, to header.length and the ID to header.cmd.
 */
using System;

namespace ELROLIA.Common.Dsg.Generated._main;

public class CynotoAnswerSSP_XFlashGetStatus : CynotoAnsBase
{
    public const string NAME = "SSP_XFlashGetStatus";
    public const UInt16 ID = 8192;

    public override string Name => NAME;

    public override UInt16 Id => ID;

    public override CynotoHeader Header => Data.header;

    protected override StructWrapper PktData => Data;


    public CynotoAnswerSSP_XFlashGetStatus_Data Data { get; set; } = new();

    public CynotoAnswerSSP_XFlashGetStatus()
    {
        Data.header.length = (byte)Data.Size;
        Data.header.cmd = ID;
    }
}
