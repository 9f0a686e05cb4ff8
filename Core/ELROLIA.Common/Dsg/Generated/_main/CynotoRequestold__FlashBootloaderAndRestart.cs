using ELROLIA.Common.Util;
using System.Runtime.InteropServices.Marshalling;


namespace ELROLIA.Common.Dsg.Generated._main
{
    /* ********* CynotoRequestold__FlashBootloaderAndRestart ********** */
    /**
     * Depricated, it was for flashing "full firmware" including BLU. Now instead separate bootloader and app firmwares are flashed directly, using flashing client
    */
    public class CynotoRequestold__FlashBootloaderAndRestart : CynotoReqBase
    {
        public const string NAME = "old__FlashBootloaderAndRestart";
        /// <summary>
        /// Request and answer both use id 4096 and carry only the plain 4-byte header.
        /// </summary>
        public const ushort ID = 4096;
        public override string Name => NAME;
        public override ushort Id => ID;
        public override CynotoHeader Header => Data.header;

        public CynotoRequestold__FlashBootloaderAndRestart_Data Data { get; set; } = new();

        public CynotoRequestold__FlashBootloaderAndRestart()
        {
            // The length becomes the header-only size taken from the data type.
            Data.header.length = (byte) Data.Size;
            Data.header.cmd = (ushort) ID;
        }

        protected override StructWrapper PktData => Data;
    }
}
