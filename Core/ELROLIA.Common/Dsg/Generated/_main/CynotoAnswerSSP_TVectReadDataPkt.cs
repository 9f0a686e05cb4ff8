/*
 * Defines the answer packet for command 8519, one above the request's 8518. It derives from
 * CynotoAnsBaseExt and exposes a CynotoHeaderAnsExtended read from Data. The constructor writes
 * the size and command into that header.
 */
using ELROLIA.Common.Util;
using System.Runtime.CompilerServices;

#pragma warning disable 8019

namespace ELROLIA.Common.Dsg.Generated._main;

public partial class CynotoAnswerSSP_TVectReadData : CynotoAnsBaseExt
{
    public const string NAME = "SSP_TVectReadData";
    public const ushort ID = 8519;

    public override string Name => NAME;
    public override ushort Id => 8519;
    public override CynotoHeaderAnsExtended Header => Data.header;
    protected override StructWrapper PktData => Data;

    public CynotoAnswerSSP_TVectReadData_Data Data { get; set; } = new();
    

    public CynotoAnswerSSP_TVectReadData() : base()
    {
        // For this 12-byte layout the byte cast stores 12. Assigning a new Data later does not
        // repeat these writes.
        Data.header.length = (byte)Data.Size;
        Data.header.cmd = 8519;
    }
}
