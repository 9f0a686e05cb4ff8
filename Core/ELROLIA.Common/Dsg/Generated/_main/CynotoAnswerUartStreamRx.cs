/*
 * Answer packet for UartStreamRx with ID 12300, the same ID as the matching request. It uses the
 * plain CynotoHeader, and Header always reads from the current Data object.
 */
using ELROLIA.Common.Util;
using System.Runtime.InteropServices.Marshalling;


namespace ELROLIA.Common.Dsg.Generated._main
{
    /* ********* CynotoAnswerUartStreamRx ********** */
    /**
     * UART stream RX
    */
    public class CynotoAnswerUartStreamRx : CynotoAnsBase
    {
        public const string NAME = "UartStreamRx";
        public const ushort ID = 12300;
        public override string Name => NAME;
        public override ushort Id => ID;
        public override CynotoHeader Header => Data.header;

        public CynotoAnswerUartStreamRx_Data Data { get; set; } = new();

        public CynotoAnswerUartStreamRx()
        {
            // Length and command are written into the new Data's header here, so a
            // default-constructed answer already carries its own size and ID.
            Data.header.length = (byte) Data.Size;
            Data.header.cmd = (ushort) ID;
        }

        protected override StructWrapper PktData => Data;
    }
}
