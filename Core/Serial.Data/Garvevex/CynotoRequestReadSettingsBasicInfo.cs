/*
 * Models the ReadSettingsBasicInfo request, command 48, over a
 * CynotoRequestReadSettingsBasicInfo_Data buffer whose SizeBytes is 5. It stamps the size and
 * command into that buffer's header when built.
 */
namespace Serial.Data.Garvevex;

using Serial.Data.Dsg;
using Serial.Data.Structs;
using Util;

public class CynotoRequestReadSettingsBasicInfo : CynotoReqBase
{
    public new const string NAME = "ReadSettingsBasicInfo";
    public new const ushort ID = 48;

    public override string Name => NAME;
    public override ushort Id => ID;

    public override CynotoHeader Header => Data.header;

    public CynotoRequestReadSettingsBasicInfo_Data Data { get; set; } = new();

    protected override StructWrapper PktData => Data;

    public CynotoRequestReadSettingsBasicInfo()
    {
        Data.header.length = (byte)this.Data.Size;
        Data.header.cmd = ID;
    }
}
