/*
 * Models the ReadMem answer (command 17) as a view over a CynotoAnswerReadMem_Data buffer,
 * exposing that buffer's extended header and packet data to the base class.
 */
namespace Serial.Data.Garvevex;

using Serial.Data.Dsg;
using Serial.Data.Structs;
using Util;

public class CynotoAnswerReadMem : CynotoAnsBaseExt
{
    public new const string NAME = "ReadMem";
    public new const ushort ID = 17;

    public override string Name => NAME;
    public override ushort Id => ID;
    public CynotoAnswerReadMem_Data Data { get; set; } = new();

    public override CynotoHeaderAnsExtended Header => Data.header;

    protected override StructWrapper PktData => Data;

    public CynotoAnswerReadMem()
    {
        Data.header.length = (byte)this.Data.Size;
        Data.header.cmd = ID;
    }
}
