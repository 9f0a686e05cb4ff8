/*
 * Models the SSP_CPU3_Test1 request, command 8214, and on construction fills in the length and cmd
 * of its CynotoRequestSSP_CPU3_Test1_Data buffer's header.
 */
namespace Serial.Data.Garvevex;

using Serial.Data.Dsg;
using Serial.Data.Structs;
using Util;

/// <summary>Request with just a header</summary>
public class CynotoRequestSSP_CPU3_Test1 : CynotoReqBase
{
    public new const string NAME = "SSP_CPU3_Test1";
    public new const ushort ID = 8214;

    public override string Name => NAME;
    public override ushort Id => ID;
    public override CynotoHeader Header => Data.header;
    public CynotoRequestSSP_CPU3_Test1_Data Data { get; set; } = new();

    protected override StructWrapper PktData => Data;

    public CynotoRequestSSP_CPU3_Test1()
    {
        // Data is assigned by its initializer before this body runs, so Data.header is already
        // built here.
        Data.header.length = (byte)this.Data.Size;
        Data.header.cmd = ID;
    }
}
