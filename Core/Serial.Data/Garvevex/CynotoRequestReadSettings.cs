/*
 * Models the ReadSettings request, command 50 (its answer uses 51), over a
 * CynotoRequestReadSettings_Data buffer. Construction writes the buffer size and the command into
 * the header.
 */
namespace Serial.Data.Garvevex;

using Serial.Data.Dsg;
using Serial.Data.Structs;
using Util;

public class CynotoRequestReadSettings : CynotoReqBase
{
    public new const string NAME = "ReadSettings";
    public new const ushort ID = 50;

    public override string Name => NAME;
    public override ushort Id => ID;
    public override CynotoHeader Header => Data.header;
    public CynotoRequestReadSettings_Data Data { get; set; } = new();

    protected override StructWrapper PktData => Data;

    public CynotoRequestReadSettings()
    {
        Data.header.length = (byte)this.Data.Size;
        Data.header.cmd = ID;
    }
}
