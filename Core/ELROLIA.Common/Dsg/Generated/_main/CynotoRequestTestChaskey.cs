/*
 * Request packet for TestChaskey with ID 12, the same ID as its answer. It derives from
 * CynotoReqBase and uses the plain CynotoHeader.
 */
using ELROLIA.Common.Util;
using System.Runtime.InteropServices.Marshalling;


namespace ELROLIA.Common.Dsg.Generated._main
{
    /* ********* CynotoRequestTestChaskey ********** */
    /**
     * Just a test
    */
    public class CynotoRequestTestChaskey : CynotoReqBase
    {
        public const string NAME = "TestChaskey";
        public const ushort ID = 12;
        public override string Name => NAME;
        public override ushort Id => ID;
        public override CynotoHeader Header => Data.header;

        public CynotoRequestTestChaskey_Data Data { get; set; } = new();

        public CynotoRequestTestChaskey()
        {
            // The length written here is the full 36-byte struct, including the header itself.
            Data.header.length = (byte) Data.Size;
            Data.header.cmd = (ushort) ID;
        }

        protected override StructWrapper PktData => Data;
    }
}
