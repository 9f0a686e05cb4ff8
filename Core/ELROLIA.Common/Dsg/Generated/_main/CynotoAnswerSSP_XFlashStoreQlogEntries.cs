/*
 * Binds the StoreQlogEntries answer layout to ID 8194, using the plain answer header. The
 * constructor writes Data.Size, cast to byte, to header.length and the ID to header.cmd.
 */
using System;

namespace ELROLIA.Common.Dsg.Generated._main;

public class CynotoAnswerSSP_XFlashStoreQlogEntries : CynotoAnsBase
{
    public const string NAME = "SSP_XFlashStoreQlogEntries";
    public const UInt16 ID = 8194;

    public override string Name => NAME;

    public override UInt16 Id => ID;

    public override CynotoHeader Header => Data.header;

    protected override StructWrapper PktData => Data;


    public CynotoAnswerSSP_XFlashStoreQlogEntries_Data Data { get; set; } = new();

    public CynotoAnswerSSP_XFlashStoreQlogEntries()
    {
        Data.header.length = (byte)Data.Size;
        Data.header.cmd = ID;
    }
}
