using System;
using System.Linq;
using Util.Structs;

namespace Util.Garvevex.main_cmds
{
    /* Command ID: 0x0010 = 16
     * Description: Request to read memory from DSU
     *
     * Structure from C++ (Dalsavel.0.doc):
     *   Address: uint32_t (4 bytes, 0x00-0x03)
     *   Length: uint16_t (2 bytes, 0x04-0x05)
     *   Total: 6 bytes
     *   BIN Size: min=10 (4 addr + 2 len + 4 header), max=SMALL_BUF_SIZE_BYTES
     */
    public class CynotoRequestReadMem : CynotoReqBase
    {
        public const string NAME = "ReadMem";
        public const UInt16 ID = 0x0010;  // 16 in decimal
        public override string Name => NAME;
        public override UInt16 Id => CynotoRequestReadMem.ID;
        public override CynotoHeader Header => this.Data.header;

        /// <summary>
        /// Rejecting null keeps Header and PktData, which read through Data, from failing later.
        /// </summary>
        public CynotoRequestReadMem_Data Data
        {
            get => this.pd;
            set => this.pd = value ?? throw new ArgumentNullException(nameof(value), "[NullGuard] Cannot set the value of property 'Util.Garvevex.main_cmds.CynotoRequestReadMem_Data Util.Garvevex.main_cmds.CynotoRequestReadMem::Data()' to null.");
        }
        protected override StructWrapper PktData => this.Data;

        private CynotoRequestReadMem_Data pd = new CynotoRequestReadMem_Data();

        /// <summary>
        /// The base constructor runs first, so these header values are written to the freshly built
        /// default Data.
        /// </summary>
        public CynotoRequestReadMem()
            : base()
        {
            // Size is cast to byte, so the length field holds the wrapper size modulo 256; here 10
            // fits.
            this.Data.header.length = (byte)this.Data.Size;
            // Only the low byte of the 16-bit ID goes into the header's cmd field.
            this.Data.header.cmd = (byte)ID;
        }
    }
}
