using System;
using System.Linq;
using Util.Structs;

namespace Util.Garvevex.main_cmds
{
    /* Command ID: 0x0011 = 17
     * Description: Response to ReadMem command with extended header
     *
     * Structure from C++ (Dalsavel.0.doc):
     *   header: cynoto_header_ext_t (5 bytes)
     *   Total: 5 bytes minimum, with payload up to SMALL_BUF_SIZE_BYTES
     */
    public class CynotoAnswerReadMem : CynotoAnsBaseExt
    {
        public const string NAME = "ReadMem";
        public const UInt16 ID = 0x0011;  // 17 in decimal
        public override string Name => NAME;
        public override UInt16 Id => CynotoAnswerReadMem.ID;
        /// <summary>
        /// Setting a new Data does not refresh the header length or cmd, so the replacement must
        /// already carry them.
        /// </summary>
        public CynotoAnswerReadMem_Data Data
        {
            get => this.pe;
            set => this.pe = value ?? throw new ArgumentNullException(nameof(value), "[NullGuard] Cannot set the value of property 'Util.Garvevex.main_cmds.CynotoAnswerReadMem_Data Util.Garvevex.main_cmds.CynotoAnswerReadMem::Data()' to null.");
        }      
        /// <summary>
        /// Header reads through Data, so it always reflects whichever Data instance is currently
        /// set.
        /// </summary>
        public override CynotoHeaderAnsExtended Header => this.Data.header;
        protected override StructWrapper PktData => this.Data;

        private CynotoAnswerReadMem_Data pe = new CynotoAnswerReadMem_Data();

        public CynotoAnswerReadMem()
            : base()
        {
            // The length comes from the wrapper size (8), not from any payload that may follow.
            this.Data.header.length = (byte)this.Data.Size;
            // The cmd field holds only the low byte of ID.
            this.Data.header.cmd = (byte)ID;
        }        
    }
}
