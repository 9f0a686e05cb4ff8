using Util.Structs;

namespace Util.Garvevex.main_cmds {
    /// <summary> Answer command for SSP_GetCANStatus. </summary>
    public class CynotoAnswerSSP_GetCANStatus : CynotoAnsBase {
        /// <summary> Name of the command. </summary>
        public const string NAME = "SSP_GetCANStatus";
        /// <summary> ID of the command. </summary>
        public const ushort ID = 9220;

        /// <summary> Name of the command. </summary>
        public override string Name => NAME;
        /// <summary> ID of the command. </summary>
        public override ushort Id => ID;



        /// <summary>
        /// The answer body is whatever its data class defines; the header always sits at its start.
        /// </summary>
        private CynotoAnswerSSP_GetCANStatus_Data data = new CynotoAnswerSSP_GetCANStatus_Data();
        /// <summary> The command data. </summary>
        public CynotoAnswerSSP_GetCANStatus_Data Data { get => data; set { data = value; } }
        /// <inheritdoc />
        public override CynotoHeader Header => Data.header;
        /// <inheritdoc />
        protected override StructWrapper PktData => Data;


        /// <summary> Initializes a new instance of the <see cref="CynotoAnswerSSP_GetCANStatus"/> class with default parameters. </summary>
        public CynotoAnswerSSP_GetCANStatus() {
            // Writes the data size into the header length, counting the header bytes as well.
            Data.header.length = (byte)Data.Size;
            // Stamps ID 9220; assigning a new Data afterwards loses this stamp.
            Data.header.cmd = ID;
        }
    } // class
} // ns
