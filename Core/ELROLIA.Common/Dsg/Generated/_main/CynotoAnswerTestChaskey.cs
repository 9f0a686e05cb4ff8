/*
 * Answer packet for TestChaskey with ID 12, the same ID the TestChaskey request uses. It owns a
 * freshly zeroed CynotoAnswerTestChaskey_Data.
 */
using ELROLIA.Common.Util;
using System.Runtime.InteropServices.Marshalling;


namespace ELROLIA.Common.Dsg.Generated._main
{
    /* ********* CynotoAnswerTestChaskey ********** */
    /**
     * Just a test
    */
    public class CynotoAnswerTestChaskey : CynotoAnsBase
    {
        public const string NAME = "TestChaskey";
        public const ushort ID = 12;
        public override string Name => NAME;
        public override ushort Id => ID;
        public override CynotoHeader Header => Data.header;

        public CynotoAnswerTestChaskey_Data Data { get; set; } = new();

        public CynotoAnswerTestChaskey()
        {
            // The cast keeps only the low 8 bits of Data.Size. A Data object assigned later is not
            // restamped by this constructor.
            Data.header.length = (byte) Data.Size;
            Data.header.cmd = (ushort) ID;
        }

        protected override StructWrapper PktData => Data;
    }
}
