/*
 * Request packet for WriteYaml with ID 12291, built on CynotoReqBaseExt with the extended request
 * header. It carries a 12-byte CynotoRequestWriteYaml_Data.
 */
using ELROLIA.Common.Util;
using System.Runtime.InteropServices.Marshalling;


namespace ELROLIA.Common.Dsg.Generated._main
{
    /* ********* CynotoRequestWriteYaml ********** */
    /**
     * Write a YAML config file to MCU flash
    */
    public class CynotoRequestWriteYaml : CynotoReqBaseExt
    {
        public const string NAME = "WriteYaml";
        public const ushort ID = 12291;
        public override string Name => NAME;
        public override ushort Id => ID;
        public override CynotoHeaderReqExtended Header => Data.header;

        public CynotoRequestWriteYaml_Data Data { get; set; } = new();

        public CynotoRequestWriteYaml()
        {
            // Writing through Data.header changes the same bytes that Header later returns,
            // because Header is Data.header.
            Data.header.length = (byte) Data.Size;
            Data.header.cmd = (ushort) ID;
        }

        protected override StructWrapper PktData => Data;
    }
}
