/*
 * Defines the answer packet for command 8210, the same number its request counterpart uses. Header
 * is read from the current Data, and the constructor writes the size and command into it.
 */
using ELROLIA.Common.Util;
using System.Runtime.CompilerServices;

#pragma warning disable 8019

namespace ELROLIA.Common.Dsg.Generated._main;

public partial class CynotoAnswerSSP_SetupBigLoggerMode : CynotoAnsBase
{
    public const string NAME = "SSP_SetupBigLoggerMode";
    public const ushort ID = 8210;

    public override string Name => NAME;
    public override ushort Id => 8210;
    public override CynotoHeader Header => Data.header;
    protected override StructWrapper PktData => Data;

    public CynotoAnswerSSP_SetupBigLoggerMode_Data Data { get; set; } = new();
    

    public CynotoAnswerSSP_SetupBigLoggerMode() : base()
    {
        // Data.Size is cast to byte, so only its low 8 bits are stored. These writes happen once,
        // and replacing Data afterwards does not redo them.
        Data.header.length = (byte)Data.Size;
        Data.header.cmd = 8210;
    }
}
