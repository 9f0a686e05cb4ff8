/*
 * Builds the BBLUpdateFirmware answer packet, command ID 32, whose payload is only a CynotoHeader.
 */
using System.Runtime.CompilerServices;
using Util.Structs;

namespace Util.Garvevex.main_cmds
{
    public class CynotoAnswerBBLUpdateFirmware : CynotoAnsBase
    {
        public const string NAME = "BBLUpdateFirmware";
        public const ushort ID = 32;
        public override string Name => NAME;
        public override ushort Id => ID;

        public CynotoAnswerBBLUpdateFirmware_Data Data { get; set; } = new CynotoAnswerBBLUpdateFirmware_Data();

        public override CynotoHeader Header => Data.header!;
        protected override StructWrapper PktData => Data;

        /// <summary>
        /// Length and cmd are stamped only here, so a Data assigned later keeps whatever its own
        /// header holds.
        /// </summary>
        public CynotoAnswerBBLUpdateFirmware()
        {
            Data.header.length = (byte)Data.Size;
            Data.header.cmd = ID;
        }
    }
}
