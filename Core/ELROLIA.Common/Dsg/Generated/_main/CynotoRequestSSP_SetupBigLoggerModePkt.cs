/*
 * Defines the request packet for command 8210 and derives from CynotoReqBase. Header is read from
 * Data, and the constructor writes the size and command into that header.
 */
using ELROLIA.Common.Util;
using System.Runtime.CompilerServices;

#pragma warning disable 8019

namespace ELROLIA.Common.Dsg.Generated._main;

public partial class CynotoRequestSSP_SetupBigLoggerMode : CynotoReqBase
{
    public const string NAME = "SSP_SetupBigLoggerMode";
    public const ushort ID = 8210;

    public override string Name => NAME;
    public override ushort Id => 8210;
    public override CynotoHeader Header => Data.header;
    protected override StructWrapper PktData => Data;

    public CynotoRequestSSP_SetupBigLoggerMode_Data Data { get; set; } = new();
    

    public CynotoRequestSSP_SetupBigLoggerMode() : base()
    {
        // For this 10-byte layout the byte cast stores 10. If Data is replaced later, these values
        // are not written again.
        Data.header.length = (byte)Data.Size;
        Data.header.cmd = 8210;
    }
}
