/*
 * Request packet for WriteMem with ID 19. It derives from CynotoReqBaseExt, so Header is the
 * 12-byte CynotoHeaderReqExtended rather than the plain header.
 */
using ELROLIA.Common.Util;
using System.Runtime.InteropServices.Marshalling;


namespace ELROLIA.Common.Dsg.Generated._main
{
    /* ********* CynotoRequestWriteMem ********** */
    /**
     * Write memory
    */
    public class CynotoRequestWriteMem : CynotoReqBaseExt
    {
        public const string NAME = "WriteMem";
        public const ushort ID = 19;
        public override string Name => NAME;
        public override ushort Id => ID;
        public override CynotoHeaderReqExtended Header => Data.header;

        public CynotoRequestWriteMem_Data Data { get; set; } = new();

        public CynotoRequestWriteMem()
        {
            // The length stored is the 12 bytes of Data, all of which are extended header.
            Data.header.length = (byte) Data.Size;
            Data.header.cmd = (ushort) ID;
        }

        protected override StructWrapper PktData => Data;
    }
}
