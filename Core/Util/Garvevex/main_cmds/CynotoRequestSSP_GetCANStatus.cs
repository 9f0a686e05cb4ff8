using Util.Structs;

namespace Util.Garvevex.main_cmds {
    /// <summary> Request command for SSP_GetCANStatus. </summary>
    public class CynotoRequestSSP_GetCANStatus : CynotoReqBase {
        /// <summary> Name of the command. </summary>
        public const string NAME = "SSP_GetCANStatus";
        /// <summary> ID of the command. </summary>
        public const ushort ID = 9220;

        /// <summary> Name. </summary>
        public override string Name => NAME;
        /// <summary> ID. </summary>
        public override ushort Id => ID;
        /// <summary> Header. </summary>
        public override CynotoHeader Header => Data.header;


        /// <summary>
        /// This status request carries only the header; its data type's size sets the length
        /// written below.
        /// </summary>
        private CynotoRequestSSP_GetCANStatus_Data data = new CynotoRequestSSP_GetCANStatus_Data();

        /// <summary> The command data. </summary>
        public CynotoRequestSSP_GetCANStatus_Data Data { get => data; set { data = value; } }
        /// <inheritdoc />
        protected override StructWrapper PktData => Data;


        /// <summary> Initializes a new instance of the <see cref="CynotoRequestSSP_GetCANStatus"/> class with default parameters. </summary>
        public CynotoRequestSSP_GetCANStatus() {
            // The length is taken from whatever size the data class reports, so it changes if that
            // layout changes.
            Data.header.length = (byte)Data.Size;
            // Both GetCANStatus messages use ID 9220.
            Data.header.cmd = ID;
        }
    } // class
} // ns
