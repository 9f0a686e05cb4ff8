using Util.Structs;

namespace Util.Garvevex.main_cmds {
    /// <summary> Request command for SSP_ConfigureCAN. </summary>
    public class CynotoRequestSSP_ConfigureCAN : CynotoReqBase {
        /// <summary> Name of the command. </summary>
        public const string NAME = "SSP_ConfigureCAN";
        /// <summary> ID of the command. </summary>
        public const ushort ID = 9216;

        /// <summary> Name. </summary>
        public override string Name => NAME;
        /// <summary> ID. </summary>
        public override ushort Id => ID;
        /// <summary> Header. </summary>
        public override CynotoHeader Header => Data.header;


        /// <summary>
        /// The body is 10 bytes: a 4-byte header, flags, baud, interface id and a reserved byte.
        /// </summary>
        private CynotoRequestSSP_ConfigureCAN_Data data = new CynotoRequestSSP_ConfigureCAN_Data();

        /// <summary> The command data. </summary>
        public CynotoRequestSSP_ConfigureCAN_Data Data { get => data; set { data = value; } }
        /// <inheritdoc />
        protected override StructWrapper PktData => Data;


        /// <summary> Initializes a new instance of the <see cref="CynotoRequestSSP_ConfigureCAN"/> class with default parameters. </summary>
        public CynotoRequestSSP_ConfigureCAN() {
            // Data.Size is 10 here; the cast to byte would lose bits only for bodies over 255
            // bytes.
            Data.header.length = (byte)Data.Size;
            // Both ConfigureCAN messages use ID 9216, so pairing a request with its answer depends
            // on the ID alone.
            Data.header.cmd = ID;
        }
    } // class
} // ns
