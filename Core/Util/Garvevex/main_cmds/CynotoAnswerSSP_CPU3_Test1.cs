using Util.Structs;

namespace Util.Garvevex.main_cmds {
    /// <summary> Answer command for SSP_CPU3_Test1. </summary>
    public class CynotoAnswerSSP_CPU3_Test1 : CynotoAnsBase {
        /// <summary> Name of the command. </summary>
        public const string NAME = "SSP_CPU3_Test1";
        /// <summary> ID of the command. </summary>
        public const ushort ID = 8214;

        /// <summary> Name of the command. </summary>
        public override string Name => NAME;
        /// <summary> ID of the command. </summary>
        public override ushort Id => ID;



        /// <summary>
        /// Each instance starts with its own zeroed buffer; replacing Data swaps the buffer, and
        /// the header moves with it.
        /// </summary>
        private CynotoAnswerSSP_CPU3_Test1_Data data = new CynotoAnswerSSP_CPU3_Test1_Data();
        /// <summary> The command data. </summary>
        public CynotoAnswerSSP_CPU3_Test1_Data Data { get => data; set { data = value; } }
        /// <inheritdoc />
        public override CynotoHeader Header => Data.header;
        /// <inheritdoc />
        protected override StructWrapper PktData => Data;


        /// <summary> Initializes a new instance of the <see cref="CynotoAnswerSSP_CPU3_Test1"/> class with default parameters. </summary>
        public CynotoAnswerSSP_CPU3_Test1() {
            // The length is taken from the data size (4), so it includes the 4 header bytes.
            Data.header.length = (byte)Data.Size;
            // Request and answer share ID 8214, so the direction comes from the base class and not
            // from the ID.
            Data.header.cmd = ID;
        }
    } // class
} // ns
