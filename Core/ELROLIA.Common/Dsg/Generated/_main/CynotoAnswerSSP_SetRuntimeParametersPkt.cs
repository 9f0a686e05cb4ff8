/*
 * Defines the answer packet for command 8706. Its Header is read from the current Data object, and
 * the constructor writes the layout's size and the command number into that header.
 */
using ELROLIA.Common.Util;
using System.Runtime.CompilerServices;

#pragma warning disable 8019

namespace ELROLIA.Common.Dsg.Generated._main;

public partial class CynotoAnswerSSP_SetRuntimeParameters : CynotoAnsBase
{
    public const string NAME = "SSP_SetRuntimeParameters";
    public const ushort ID = 8706;

    public override string Name => NAME;
    public override ushort Id => 8706;
    public override CynotoHeader Header => Data.header;
    protected override StructWrapper PktData => Data;

    public CynotoAnswerSSP_SetRuntimeParameters_Data Data { get; set; } = new();
    

    public CynotoAnswerSSP_SetRuntimeParameters() : base()
    {
        // Both header fields are written only here, so assigning a different Data object later
        // keeps whatever header bytes that object already holds. The cast to byte keeps the low 8
        // bits of Size.
        Data.header.length = (byte)Data.Size;
        Data.header.cmd = 8706;
    }
}
