/*
 * Answer packet for WriteMem with ID 18, one less than the WriteMem request's 19. It carries a
 * header-only CynotoAnswerWriteMem_Data.
 */
using ELROLIA.Common.Util;
using System.Runtime.InteropServices.Marshalling;


namespace ELROLIA.Common.Dsg.Generated._main
{
    /* ********* CynotoAnswerWriteMem ********** */
    /**
     * Write memory
    */
    public class CynotoAnswerWriteMem : CynotoAnsBase
    {
        public const string NAME = "WriteMem";
        public const ushort ID = 18;
        public override string Name => NAME;
        public override ushort Id => ID;
        public override CynotoHeader Header => Data.header;

        public CynotoAnswerWriteMem_Data Data { get; set; } = new();

        public CynotoAnswerWriteMem()
        {
            // Setting length before cmd has no ordering need. Both are plain header writes into
            // the Data buffer.
            Data.header.length = (byte) Data.Size;
            Data.header.cmd = (ushort) ID;
        }

        protected override StructWrapper PktData => Data;
    }
}
