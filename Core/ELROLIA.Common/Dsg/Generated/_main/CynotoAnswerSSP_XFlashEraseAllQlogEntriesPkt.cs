/*
 * Defines the answer packet for command 8198, the same number the matching request uses. Header
 * comes from Data, and the constructor writes the layout size and command into it.
 */
using ELROLIA.Common.Util;
using System.Runtime.CompilerServices;

#pragma warning disable 8019

namespace ELROLIA.Common.Dsg.Generated._main;

public partial class CynotoAnswerSSP_XFlashEraseAllQlogEntries : CynotoAnsBase
{
    public const string NAME = "SSP_XFlashEraseAllQlogEntries";
    public const ushort ID = 8198;

    public override string Name => NAME;
    public override ushort Id => 8198;
    public override CynotoHeader Header => Data.header;
    protected override StructWrapper PktData => Data;

    public CynotoAnswerSSP_XFlashEraseAllQlogEntries_Data Data { get; set; } = new();
    

    public CynotoAnswerSSP_XFlashEraseAllQlogEntries() : base()
    {
        // Data.Size is cast to byte, so only the low 8 bits are stored, which gives 4 for this
        // layout. Setting Data later does not refresh these fields.
        Data.header.length = (byte)Data.Size;
        Data.header.cmd = 8198;
    }
}
