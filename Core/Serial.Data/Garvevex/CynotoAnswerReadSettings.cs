/*
 * Models the ReadSettings answer, command 51, over a CynotoAnswerReadSettings_Data buffer. The
 * constructor writes the buffer size and the command ID into its extended header.
 */
namespace Serial.Data.Garvevex;

using Serial.Data.Dsg;
using Serial.Data.Structs;
using Util;

public class CynotoAnswerReadSettings : CynotoAnsBaseExt
{
    public new const string NAME = "ReadSettings";
    public new const ushort ID = 51;

    public override string Name => NAME;
    public override ushort Id => ID;
    public CynotoAnswerReadSettings_Data Data { get; set; } = new();

    public override CynotoHeaderAnsExtended Header => Data.header;

    protected override StructWrapper PktData => Data;

    public CynotoAnswerReadSettings()
    {
        // The Data initializer runs before this body, so the header already exists here.
        Data.header.length = (byte)this.Data.Size;
        Data.header.cmd = ID;
    }
}
