using System;

namespace ELROLIA.Common.Dsg.Generated._main;

/// <summary>
/// The answer uses the extended answer header, so it derives from CynotoAnsBaseExt and has ID 8197,
/// one more than the request.
/// </summary>
public class CynotoAnswerSSP_XFlashGetQlogEntries : CynotoAnsBaseExt
{
    public const string NAME = "SSP_XFlashGetQlogEntries";
    public const UInt16 ID = 8197;

    public override string Name => NAME;

    public override UInt16 Id => ID;

    public override CynotoHeaderAnsExtended Header => Data.header;

    protected override StructWrapper PktData => Data;


    public CynotoAnswerSSP_XFlashGetQlogEntries_Data Data { get; set; } = new();

    /// <summary>
    /// Sets length from Data.Size, which is 8 here, and cmd to 8197.
    /// </summary>
    public CynotoAnswerSSP_XFlashGetQlogEntries()
    {
        Data.header.length = (byte)Data.Size;
        Data.header.cmd = ID;
    }
}
