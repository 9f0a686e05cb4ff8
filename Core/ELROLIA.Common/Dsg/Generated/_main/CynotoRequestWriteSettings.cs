/*
 * Request packet for WriteSettings with ID 53, using the extended request header. Header always
 * reads from the current Data, including one assigned after construction.
 */
using ELROLIA.Common.Util;
using System.Runtime.InteropServices.Marshalling;


namespace ELROLIA.Common.Dsg.Generated._main
{
    /* ********* CynotoRequestWriteSettings ********** */
    /**
     * Write settings
    */
    public class CynotoRequestWriteSettings : CynotoReqBaseExt
    {
        public const string NAME = "WriteSettings";
        public const ushort ID = 53;
        public override string Name => NAME;
        public override ushort Id => ID;
        public override CynotoHeaderReqExtended Header => Data.header;

        public CynotoRequestWriteSettings_Data Data { get; set; } = new();

        public CynotoRequestWriteSettings()
        {
            // The constructor writes to the header only. settings_collection_idx, flags and
            // block_index stay zero until the caller sets them.
            Data.header.length = (byte) Data.Size;
            Data.header.cmd = (ushort) ID;
        }

        protected override StructWrapper PktData => Data;
    }
}
