using Util.Structs;

namespace Util.Garvevex.main_cmds {
    /// <summary> Request command for SSP_ErrorInject. </summary>
    public class CynotoRequestSSP_ErrorInject : CynotoReqBase {
        /// <summary> Name of the command. </summary>
        public const string NAME = "SSP_ErrorInject";
        /// <summary> ID of the command. </summary>
        public const ushort ID = 8704;

        /// <summary> Name. </summary>
        public override string Name => NAME;
        /// <summary> ID. </summary>
        public override ushort Id => ID;
        /// <summary> Header. </summary>
        public override CynotoHeader Header => Data.header;


        /// <summary>
        /// The body is 8 bytes: the header plus two u16 fields.
        /// </summary>
        private CynotoRequestSSP_ErrorInject_Data data = new CynotoRequestSSP_ErrorInject_Data();

        /// <summary> The command data. </summary>
        public CynotoRequestSSP_ErrorInject_Data Data { get => data; set { data = value; } }
        /// <inheritdoc />
        protected override StructWrapper PktData => Data;


        /// <summary> Initializes a new instance of the <see cref="CynotoRequestSSP_ErrorInject"/> class with default parameters. </summary>
        public CynotoRequestSSP_ErrorInject() {
            // Writes 8 into the header length, counting the header bytes as well.
            Data.header.length = (byte)Data.Size;
            // Request and answer share ID 8704 and have the same layout.
            Data.header.cmd = ID;
        }
    } // class
} // ns
