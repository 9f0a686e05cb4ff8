using Util.Structs;

namespace Util.Garvevex.main_cmds {
    /// <summary> Answer command for SSP_ConfigureCAN. </summary>
    public class CynotoAnswerSSP_ConfigureCAN : CynotoAnsBase {
        /// <summary> Name of the command. </summary>
        public const string NAME = "SSP_ConfigureCAN";
        /// <summary> ID of the command. </summary>
        public const ushort ID = 9216;

        /// <summary> Name of the command. </summary>
        public override string Name => NAME;
        /// <summary> ID of the command. </summary>
        public override ushort Id => ID;



        /// <summary>
        /// The 10-byte answer body holds the header, an i32 result and a u16 baud.
        /// </summary>
        private CynotoAnswerSSP_ConfigureCAN_Data data = new CynotoAnswerSSP_ConfigureCAN_Data();
        /// <summary> The command data. </summary>
        public CynotoAnswerSSP_ConfigureCAN_Data Data { get => data; set { data = value; } }
        /// <inheritdoc />
        public override CynotoHeader Header => Data.header;
        /// <inheritdoc />
        protected override StructWrapper PktData => Data;


        /// <summary> Initializes a new instance of the <see cref="CynotoAnswerSSP_ConfigureCAN"/> class with default parameters. </summary>
        public CynotoAnswerSSP_ConfigureCAN() {
            // Writes 10 into the header length, counting the 4 header bytes.
            Data.header.length = (byte)Data.Size;
            // Stamps the shared ID 9216; assigning a new Data afterwards loses this stamp.
            Data.header.cmd = ID;
        }
    } // class
} // ns
