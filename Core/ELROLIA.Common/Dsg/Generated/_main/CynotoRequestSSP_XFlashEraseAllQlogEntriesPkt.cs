/*
 * Defines the request packet for command 8198, the same number its answer uses. Header is read
 * from Data, and the constructor writes the layout size and command into that header.
 */
using ELROLIA.Common.Util;
using System.Runtime.CompilerServices;

#pragma warning disable 8019

namespace ELROLIA.Common.Dsg.Generated._main;

public partial class CynotoRequestSSP_XFlashEraseAllQlogEntries : CynotoReqBase
{
    public const string NAME = "SSP_XFlashEraseAllQlogEntries";
    public const ushort ID = 8198;

    public override string Name => NAME;
    public override ushort Id => 8198;
    public override CynotoHeader Header => Data.header;
    protected override StructWrapper PktData => Data;

    public CynotoRequestSSP_XFlashEraseAllQlogEntries_Data Data { get; set; } = new();
    

    public CynotoRequestSSP_XFlashEraseAllQlogEntries() : base()
    {
        // Data.Size is cast to byte, so only its low 8 bits are stored, which gives 4 for this
        // layout. These values are not written again if Data is replaced.
        Data.header.length = (byte)Data.Size;
        Data.header.cmd = 8198;
    }
}
