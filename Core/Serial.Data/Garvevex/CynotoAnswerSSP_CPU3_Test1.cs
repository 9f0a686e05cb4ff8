/*
 * Models the SSP_CPU3_Test1 answer, command 8214 like its request, over a
 * CynotoAnswerSSP_CPU3_Test1_Data buffer that holds only a header.
 */
namespace Serial.Data.Garvevex;

using Serial.Data.Dsg;
using Serial.Data.Structs;
using Util;

public class CynotoAnswerSSP_CPU3_Test1 : CynotoAnsBase
{
    public new const string NAME = "SSP_CPU3_Test1";
    public new const ushort ID = 8214;

    public override string Name => NAME;
    public override ushort Id => ID;
    public CynotoAnswerSSP_CPU3_Test1_Data Data { get; set; } = new();

    public override CynotoHeader Header => Data.header;

    protected override StructWrapper PktData => Data;

    public CynotoAnswerSSP_CPU3_Test1()
    {
        // Data is settable, but only the instance present here gets these header values. An
        // instance assigned later keeps the bytes it already holds.
        Data.header.length = (byte)this.Data.Size;
        Data.header.cmd = ID;
    }
}
