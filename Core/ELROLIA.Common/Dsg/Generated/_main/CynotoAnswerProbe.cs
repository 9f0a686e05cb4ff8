/*
 * Wraps the answer packet for command 0, exposing its header and payload through the base-class
 * members and stamping the header length and command id on construction.
 */
using ELROLIA.Common.Util;

namespace ELROLIA.Common.Dsg.Generated._main;
/// <summary>
/// The answer to command 0; its layout is CynotoAnswerProbe_Data.
/// </summary>
public class CynotoAnswerProbe : CynotoAnsBase
{
    public const string NAME = "Probe";
    public const ushort ID = 0;

    public override string Name => NAME;
    public override ushort Id => ID;
    public override CynotoHeader Header => Data.header;
    protected override StructWrapper PktData => Data;
    public CynotoAnswerProbe_Data Data { get; set; } = new();

    public CynotoAnswerProbe() {
        // The byte cast keeps only the low 8 bits of Data.Size.
        Data.header.length = (byte)Data.Size;
        Data.header.cmd = Id;
    }
}
