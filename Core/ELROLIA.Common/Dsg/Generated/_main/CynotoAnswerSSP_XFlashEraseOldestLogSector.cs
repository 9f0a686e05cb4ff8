/*
 * Defines the answer packet for command 8216, which uses a plain CynotoHeader. Header is always
 * read from whichever Data object is current, and the constructor writes the layout size and
 * command into that header.
 */
using ELROLIA.Common.Util;
using System.Runtime.CompilerServices;

#pragma warning disable 8019

namespace ELROLIA.Common.Dsg.Generated._main;

public partial class CynotoAnswerSSP_XFlashEraseOldestLogSector : CynotoAnsBase
{
    public const string NAME = "SSP_XFlashEraseOldestLogSector";
    public const ushort ID = 8216;

    public override string Name => NAME;
    public override ushort Id => 8216;
    public override CynotoHeader Header => Data.header;
    protected override StructWrapper PktData => Data;

    public CynotoAnswerSSP_XFlashEraseOldestLogSector_Data Data { get; set; } = new();
    

    public CynotoAnswerSSP_XFlashEraseOldestLogSector() : base()
    {
        // Data.Size is cast to byte, so only its low 8 bits are stored. These writes run only in
        // this constructor, so a Data object assigned later keeps its own header values.
        Data.header.length = (byte)Data.Size;
        Data.header.cmd = 8216;
    }
}
