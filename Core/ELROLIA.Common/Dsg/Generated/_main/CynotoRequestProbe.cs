/*
 * Builds the request packet for command 0, writing the payload size into the header length and the
 * id into the header command, with Header and PktData both backed by Data.
 */
using ELROLIA.Common.Util;

namespace ELROLIA.Common.Dsg.Generated._main;
public class CynotoRequestProbe : CynotoReqBase
{
    public const string NAME = "Probe";
    public const ushort ID = 0;

    public override string Name => NAME;
    public override ushort Id => ID;
    public override CynotoHeader Header => Data.header;
    protected override StructWrapper PktData => Data;
    public CynotoRequestProbe_Data Data { get; set; } = new();
    public CynotoRequestProbe() {
        Data.header.length = (byte)Data.Size;
        Data.header.cmd = Id;
    }

}
