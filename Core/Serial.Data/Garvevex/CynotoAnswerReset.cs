/*
 * Models the Reset answer over a CynotoAnswerReset_Data buffer. It uses command 8, the same as the
 * request, and stamps its size and command ID into the plain header on construction.
 */
namespace Serial.Data.Garvevex;

using Serial.Data.Dsg;
using Serial.Data.Structs;
using Util;

public class CynotoAnswerReset : CynotoAnsBase
{
    public new const string NAME = "Reset";
    public new const ushort ID = 8;

    public override string Name => NAME;
    public override ushort Id => ID;
    public CynotoAnswerReset_Data Data { get; set; } = new();

    public override CynotoHeader Header => Data.header;

    protected override StructWrapper PktData => Data;

    public CynotoAnswerReset()
    {
        Data.header.length = (byte)this.Data.Size;
        Data.header.cmd = ID;
    }
}
