/*
 * Defines the request packet for command 8216, which derives from CynotoReqBase with a plain
 * CynotoHeader. Header is always read from whichever Data object is current, and the constructor
 * writes the size and command into that header.
 */
using ELROLIA.Common.Util;
using System.Runtime.CompilerServices;

#pragma warning disable 8019

namespace ELROLIA.Common.Dsg.Generated._main;

public partial class CynotoRequestSSP_XFlashEraseOldestLogSector : CynotoReqBase
{
    public const string NAME = "SSP_XFlashEraseOldestLogSector";
    public const ushort ID = 8216;

    public override string Name => NAME;
    public override ushort Id => 8216;
    public override CynotoHeader Header => Data.header;
    protected override StructWrapper PktData => Data;

    public CynotoRequestSSP_XFlashEraseOldestLogSector_Data Data { get; set; } = new();
    

    public CynotoRequestSSP_XFlashEraseOldestLogSector() : base()
    {
        // Data.Size is cast to byte, so only its low 8 bits are stored. These fields are set only
        // here, so any Data object assigned later must already carry the right header values.
        Data.header.length = (byte)Data.Size;
        Data.header.cmd = 8216;
    }
}
