/*
 * Defines the request packet for command 8218, shared with its answer. Header is read from the
 * current Data, and the constructor writes the size and command into that header once.
 */
using ELROLIA.Common.Util;
using System.Runtime.CompilerServices;

#pragma warning disable 8019

namespace ELROLIA.Common.Dsg.Generated._main;

public partial class CynotoRequestSSP_XFlashEraseChip : CynotoReqBase
{
    public const string NAME = "SSP_XFlashEraseChip";
    public const ushort ID = 8218;

    public override string Name => NAME;
    public override ushort Id => 8218;
    public override CynotoHeader Header => Data.header;
    protected override StructWrapper PktData => Data;

    public CynotoRequestSSP_XFlashEraseChip_Data Data { get; set; } = new();
    

    public CynotoRequestSSP_XFlashEraseChip() : base()
    {
        // With a 4-byte layout the byte cast stores 4. A Data object assigned afterwards keeps its
        // own header bytes.
        Data.header.length = (byte)Data.Size;
        Data.header.cmd = 8218;
    }
}
