/*
 * Answer packet for WriteSettings with ID 52, paired with the request ID 53. Header is taken from
 * Data each time, so it follows any replacement of Data.
 */
using ELROLIA.Common.Util;
using System.Runtime.InteropServices.Marshalling;


namespace ELROLIA.Common.Dsg.Generated._main
{
    /* ********* CynotoAnswerWriteSettings ********** */
    /**
     * Write settings
    */
    public class CynotoAnswerWriteSettings : CynotoAnsBase
    {
        public const string NAME = "WriteSettings";
        public const ushort ID = 52;
        public override string Name => NAME;
        public override ushort Id => ID;
        public override CynotoHeader Header => Data.header;

        public CynotoAnswerWriteSettings_Data Data { get; set; } = new();

        public CynotoAnswerWriteSettings()
        {
            // The length and ID are written into fresh zeroed bytes, so every other header field
            // starts at zero.
            Data.header.length = (byte) Data.Size;
            Data.header.cmd = (ushort) ID;
        }

        protected override StructWrapper PktData => Data;
    }
}
