/*
 * Request packet for UartStreamRx with ID 12300. It owns a zeroed 20-byte
 * CynotoRequestUartStreamRx_Data.
 */
using ELROLIA.Common.Util;
using System.Runtime.InteropServices.Marshalling;


namespace ELROLIA.Common.Dsg.Generated._main
{
    /* ********* CynotoRequestUartStreamRx ********** */
    /**
     * UART stream RX
    */
    public class CynotoRequestUartStreamRx : CynotoReqBase
    {
        public const string NAME = "UartStreamRx";
        public const ushort ID = 12300;
        public override string Name => NAME;
        public override ushort Id => ID;
        public override CynotoHeader Header => Data.header;

        public CynotoRequestUartStreamRx_Data Data { get; set; } = new();

        public CynotoRequestUartStreamRx()
        {
            // Data.Size is cast to byte before it is stored in the header's length field.
            Data.header.length = (byte) Data.Size;
            Data.header.cmd = (ushort) ID;
        }

        protected override StructWrapper PktData => Data;
    }
}
