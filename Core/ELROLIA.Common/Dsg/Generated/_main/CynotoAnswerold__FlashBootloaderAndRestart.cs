using ELROLIA.Common.Util;
using System.Runtime.InteropServices.Marshalling;


namespace ELROLIA.Common.Dsg.Generated._main
{
    /* ********* CynotoAnswerold__FlashBootloaderAndRestart ********** */
    /**
     * Depricated, it was for flashing "full firmware" including BLU. Now instead separate bootloader and app firmwares are flashed directly, using flashing client
    */
    public class CynotoAnswerold__FlashBootloaderAndRestart : CynotoAnsBase
    {
        public const string NAME = "old__FlashBootloaderAndRestart";
        /// <summary>
        /// The same id 4096 as the request, with a plain answer header.
        /// </summary>
        public const ushort ID = 4096;
        public override string Name => NAME;
        public override ushort Id => ID;
        public override CynotoHeader Header => Data.header;

        public CynotoAnswerold__FlashBootloaderAndRestart_Data Data { get; set; } = new();

        public CynotoAnswerold__FlashBootloaderAndRestart()
        {
            // The length comes from the data size, set before the command id.
            Data.header.length = (byte) Data.Size;
            Data.header.cmd = (ushort) ID;
        }

        protected override StructWrapper PktData => Data;
    }
}
