/*
 * Builds the BBLUpdateFirmware request packet, command ID 33, and exposes the payload's extended
 * header to the base class through Header.
 */
using System.Runtime.CompilerServices;
using Util.Structs;

namespace Util.Garvevex.main_cmds
{
    public class CynotoRequestBBLUpdateFirmware : CynotoReqBaseExt
    {
        public const string NAME = "BBLUpdateFirmware";
        public const ushort ID = 33;
        public override string Name => NAME;
        public override ushort Id => ID;

        public CynotoRequestBBLUpdateFirmware_Data Data { get; set; } = new CynotoRequestBBLUpdateFirmware_Data();

        public override CynotoHeaderReqExtended Header => Data.header!;
        protected override StructWrapper PktData => Data;

        public CynotoRequestBBLUpdateFirmware()
        {
            // The (byte) cast keeps only the low 8 bits of Data.Size, so sizes up to 255 are
            // stored unchanged.
            Data.header.length = (byte)Data.Size;
            Data.header.cmd = ID;
        }
    }
}
