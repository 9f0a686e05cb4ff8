using System;

namespace ELROLIA.Common.Dsg.Generated._main;

/// <summary>
/// Store request. It uses the extended request header, so it derives from CynotoReqBaseExt; its ID
/// is 8195.
/// </summary>
public class CynotoRequestSSP_XFlashStoreQlogEntries : CynotoReqBaseExt
{
    public const string NAME = "SSP_XFlashStoreQlogEntries";
    public const UInt16 ID = 8195;

    public override string Name => NAME;

    public override UInt16 Id => ID;

    public override CynotoHeaderReqExtended Header => Data.header;

    protected override StructWrapper PktData => Data;


    public CynotoRequestSSP_XFlashStoreQlogEntries_Data Data { get; set; } = new();

    /// <summary>
    /// Sets length to 13 and cmd to 8195.
    /// </summary>
    public CynotoRequestSSP_XFlashStoreQlogEntries()
    {
        Data.header.length = (byte)Data.Size;
        Data.header.cmd = ID;
    }
}
