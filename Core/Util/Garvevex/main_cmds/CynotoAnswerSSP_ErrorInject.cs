using Util.Structs;

namespace Util.Garvevex.main_cmds {
    /// <summary> Answer command for SSP_ErrorInject. </summary>
    public class CynotoAnswerSSP_ErrorInject : CynotoAnsBase {
        /// <summary> Name of the command. </summary>
        public const string NAME = "SSP_ErrorInject";
        /// <summary> ID of the command. </summary>
        public const ushort ID = 8704;

        /// <summary> Name of the command. </summary>
        public override string Name => NAME;
        /// <summary> ID of the command. </summary>
        public override ushort Id => ID;



        /// <summary>
        /// The answer has the same 8-byte layout as the request: header, inject_type,
        /// fatal_error_code.
        /// </summary>
        private CynotoAnswerSSP_ErrorInject_Data data = new CynotoAnswerSSP_ErrorInject_Data();
        /// <summary> The command data. </summary>
        public CynotoAnswerSSP_ErrorInject_Data Data { get => data; set { data = value; } }
        /// <inheritdoc />
        public override CynotoHeader Header => Data.header;
        /// <inheritdoc />
        protected override StructWrapper PktData => Data;


        /// <summary> Initializes a new instance of the <see cref="CynotoAnswerSSP_ErrorInject"/> class with default parameters. </summary>
        public CynotoAnswerSSP_ErrorInject() {
            // Writes 8 into the header length, counting the header bytes as well.
            Data.header.length = (byte)Data.Size;
            // Stamps ID 8704; replacing Data afterwards drops this stamp.
            Data.header.cmd = ID;
        }
    } // class
} // ns
