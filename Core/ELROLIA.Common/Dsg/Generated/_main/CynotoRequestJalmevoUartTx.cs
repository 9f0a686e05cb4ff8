/*
 * Declares the JalmevoUartTx request packet, command 12299, with an extended request header. Its
 * constructor writes the data view's size, cast to byte, and the command id into that header.
 */
using ELROLIA.Common;
using ELROLIA.Common.Util;
using Serilog;

namespace ELROLIA.Common.Dsg.Generated._main
{
    // Name: CynotoRequestJalmevoUartTx
    // Length: Unknown
    public class CynotoRequestJalmevoUartTx : CynotoReqBaseExt
    {
        public const string NAME = "JalmevoUartTx";
        public const ushort ID = 12299;
        public CynotoRequestJalmevoUartTx_Data Data { get; set; } = new();

        public override string Name => NAME;
        public override ushort Id => ID;

        public CynotoRequestJalmevoUartTx()
        {
            Data.header.length = (byte) Data.Size;
            Data.header.cmd = Id;
        }

        public override CynotoHeaderReqExtended Header => Data.header;
        protected override StructWrapper PktData => Data;
    }
}
