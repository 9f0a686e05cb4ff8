/*
 * Defines the answer packet for command 8516, which uses a plain CynotoHeader, while the request
 * for 8517 uses the extended request header. The constructor writes the size and command into
 * Data's header.
 */
using ELROLIA.Common.Util;
using System.Runtime.CompilerServices;

#pragma warning disable 8019

namespace ELROLIA.Common.Dsg.Generated._main;

public partial class CynotoAnswerSSP_TVectSetSRC : CynotoAnsBase
{
    public const string NAME = "SSP_TVectSetSRC";
    public const ushort ID = 8516;

    public override string Name => NAME;
    public override ushort Id => 8516;
    public override CynotoHeader Header => Data.header;
    protected override StructWrapper PktData => Data;

    public CynotoAnswerSSP_TVectSetSRC_Data Data { get; set; } = new();
    

    public CynotoAnswerSSP_TVectSetSRC() : base()
    {
        // For this 7-byte layout the byte cast stores 7. Replacing Data afterwards skips these
        // writes.
        Data.header.length = (byte)Data.Size;
        Data.header.cmd = 8516;
    }
}
