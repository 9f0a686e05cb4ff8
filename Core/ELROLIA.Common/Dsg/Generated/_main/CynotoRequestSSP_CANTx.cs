/*
 * Defines the SSP_CANTx request and answer packet classes. The request derives from
 * CynotoReqBaseExt and exposes a CynotoHeaderReqExtended as Header, while the answer uses the
 * plain CynotoHeader through CynotoAnsBase. Here the answer id 9222 is one below the request id
 * 9223. Both constructors write the byte-cast Data.Size into header.length and the id into
 * header.cmd.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Text.Json.Serialization;

using ELROLIA.Common.Util;
using ELROLIA.Common.Dsg.Generated._main;


namespace ELROLIA.Common.Dsg.Generated._main {
    public class CynotoRequestSSP_CANTx : CynotoReqBaseExt
    {
        public const string NAME = "SSP_CANTx";
        public const ushort ID = 9223;
        public override string Name => NAME;
        public override ushort Id => ID;
        public override CynotoHeaderReqExtended Header => Data.header;
        public CynotoRequestSSP_CANTx_Data Data { get; set; } = new();
        protected override StructWrapper PktData => Data;
        public CynotoRequestSSP_CANTx() {
            Data.header.length = (byte)Data.Size;
            Data.header.cmd = ID;
        }
    }
    public class CynotoAnswerSSP_CANTx : CynotoAnsBase
    {
        public const string NAME = "SSP_CANTx";
        public const ushort ID = 9222;
        public override string Name => NAME;
        public override ushort Id => ID;
        public override CynotoHeader Header => Data.header;
        public CynotoAnswerSSP_CANTx_Data Data { get; set; } = new();
        protected override StructWrapper PktData => Data;
        public CynotoAnswerSSP_CANTx() {
            Data.header.length = (byte)Data.Size;
            Data.header.cmd = ID;
        }
    }
}
