/*
 * Unsolicited UART RX answer with ID 12301. It derives from CynotoAnsBaseExt, so Header is typed
 * as the extended CynotoHeaderAnsExtended rather than CynotoHeader.
 */
using ELROLIA.Common.Util;
using System.Runtime.InteropServices.Marshalling;


namespace ELROLIA.Common.Dsg.Generated._main
{
    /* ********* CynotoAnswerUartStreamRxExt ********** */
    /**
     * UART stream RX unsolicited response
    */
    public class CynotoAnswerUartStreamRxExt : CynotoAnsBaseExt
    {
        public const string NAME = "UartStreamRxExt";
        public const ushort ID = 12301;
        public override string Name => NAME;
        public override ushort Id => ID;
        public override CynotoHeaderAnsExtended Header => Data.header;

        public CynotoAnswerUartStreamRxExt_Data Data { get; set; } = new();

        public CynotoAnswerUartStreamRxExt()
        {
            // The stamping happens once, on the default Data. Replacing Data afterwards keeps
            // whatever length and cmd the new object's bytes hold.
            Data.header.length = (byte) Data.Size;
            Data.header.cmd = (ushort) ID;
        }

        protected override StructWrapper PktData => Data;
    }
}
