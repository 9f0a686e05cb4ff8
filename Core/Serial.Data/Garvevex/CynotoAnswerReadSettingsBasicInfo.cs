/*
 * Models the ReadSettingsBasicInfo answer, command 48 like its request, over a
 * CynotoAnswerReadSettingsBasicInfo_Data buffer with a plain CynotoHeader rather than the extended
 * one.
 */
namespace Serial.Data.Garvevex;

using Serial.Data.Dsg;
using Serial.Data.Structs;
using Util;

public class CynotoAnswerReadSettingsBasicInfo : CynotoAnsBase
{
    public new const string NAME = "ReadSettingsBasicInfo";
    public new const ushort ID = 48;

    public override string Name => NAME;
    public override ushort Id => ID;

    public CynotoAnswerReadSettingsBasicInfo_Data Data { get; set; } = new();

    public override CynotoHeader Header => Data.header;

    protected override StructWrapper PktData => Data;

    public CynotoAnswerReadSettingsBasicInfo()
    {
        // The byte cast truncates any Size above 255. This layout's SizeBytes is 12.
        Data.header.length = (byte)this.Data.Size;
        Data.header.cmd = ID;
    }
}
