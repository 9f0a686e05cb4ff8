using Util.Structs;

namespace Util.Garvevex.main_cmds {
    /// <summary> Request command for SSP_CPU3_Test1. </summary>
    public class CynotoRequestSSP_CPU3_Test1 : CynotoReqBase {
        /// <summary> Name of the command. </summary>
        public const string NAME = "SSP_CPU3_Test1";
        /// <summary> ID of the command. </summary>
        public const ushort ID = 8214;

        /// <summary> Name. </summary>
        public override string Name => NAME;
        /// <summary> ID. </summary>
        public override ushort Id => ID;
        /// <summary> Header. </summary>
        public override CynotoHeader Header => Data.header;


        /// <summary>
        /// Each instance starts with its own zeroed buffer sized to the data class.
        /// </summary>
        private CynotoRequestSSP_CPU3_Test1_Data data = new CynotoRequestSSP_CPU3_Test1_Data();

        /// <summary> The command data. </summary>
        public CynotoRequestSSP_CPU3_Test1_Data Data { get => data; set { data = value; } }
        /// <inheritdoc />
        protected override StructWrapper PktData => Data;


        /// <summary> Initializes a new instance of the <see cref="CynotoRequestSSP_CPU3_Test1"/> class with default parameters. </summary>
        public CynotoRequestSSP_CPU3_Test1() {
            // Size is 4 here, which fits in a byte; the header length counts the header itself as
            // well as the body.
            Data.header.length = (byte)Data.Size;
            // Stamps the command ID so a receiver can match the packet to this type; replacing
            // Data later drops both stamps.
            Data.header.cmd = ID;
        }
    } // class
} // ns
