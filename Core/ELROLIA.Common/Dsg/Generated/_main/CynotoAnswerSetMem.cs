/*
 * Binds the SetMem answer layout to ID 24, which the SetMem request shares. The constructor writes
 * Data.Size, cast to byte, to header.length and the ID to header.cmd.
 */
using System;

namespace ELROLIA.Common.Dsg.Generated._main;

public class CynotoAnswerSetMem : CynotoAnsBase
{
    public const string NAME = "SetMem";
    public const UInt16 ID = 24;

    public override string Name => NAME;

    public override UInt16 Id => ID;

    public override CynotoHeader Header => Data.header;

    protected override StructWrapper PktData => Data;


    public CynotoAnswerSetMem_Data Data { get; set; } = new();

    public CynotoAnswerSetMem()
    {
        Data.header.length = (byte)Data.Size;
        Data.header.cmd = ID;
    }
}
