/*
 * Answer packet for WriteYaml with ID 12290, one below the request's 12291. It holds a header-only
 * CynotoAnswerWriteYaml_Data.
 */
using ELROLIA.Common.Util;
using System.Runtime.InteropServices.Marshalling;


namespace ELROLIA.Common.Dsg.Generated._main
{
    /* ********* CynotoAnswerWriteYaml ********** */
    /**
     * Write a YAML config file to MCU flash
    */
    public class CynotoAnswerWriteYaml : CynotoAnsBase
    {
        public const string NAME = "WriteYaml";
        public const ushort ID = 12290;
        public override string Name => NAME;
        public override ushort Id => ID;
        public override CynotoHeader Header => Data.header;

        public CynotoAnswerWriteYaml_Data Data { get; set; } = new();

        public CynotoAnswerWriteYaml()
        {
            // The (byte) cast is unchecked, so only sizes up to 255 survive intact; this one is 4.
            Data.header.length = (byte) Data.Size;
            Data.header.cmd = (ushort) ID;
        }

        protected override StructWrapper PktData => Data;
    }
}
