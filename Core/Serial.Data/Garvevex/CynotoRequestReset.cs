/*
 * Models the Reset request, command 8, over a CynotoRequestReset_Data buffer. The constructor
 * writes its size and command into the plain header and leaves magic and reset_magic at zero.
 */
namespace Serial.Data.Garvevex;

using Serial.Data.Dsg;
using Serial.Data.Structs;
using Util;

public class CynotoRequestReset : CynotoReqBase
{
    public new const string NAME = "Reset";
    public new const ushort ID = 8;

    public override string Name => NAME;
    public override ushort Id => ID;

    public override CynotoHeader Header => Data.header;
    public CynotoRequestReset_Data Data { get; set; } = new();

    protected override StructWrapper PktData => Data;

    public CynotoRequestReset()
    {
        Data.header.length = (byte)this.Data.Size;
        Data.header.cmd = ID;
    }
}
