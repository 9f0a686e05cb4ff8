using System;
using System.Linq;
using Util.Structs;

namespace Util.Garvevex.main_cmds
{
    // Read memory area command request (0x001A)
    // Used to read specific memory areas from DSU
    // Request structure (9 bytes total):
    //   4 bytes: cynoto_header_t
    //   1 byte:  which_area
    //   2 bytes: offset
    //   2 bytes: length
    public class CynotoRequestReadMemoryArea : CynotoReqBase
    {
        /// <summary>
        /// The request is 9 bytes and is not word-aligned, so offset and length sit on odd byte
        /// positions.
        /// </summary>
        public const string NAME = "ReadMemoryArea";
        public const ushort ID = 0x001A;  // 26 in decimal, confirmed in Dalsavel.0.doc
        public override string Name => NAME;
        public override UInt16 Id => CynotoRequestReadMemoryArea.ID;
        public override CynotoHeader Header => this.Data.header;

        public CynotoRequestReadMemoryArea_Data Data
        {
            get => this.ph;
            set => this.ph = value ?? throw new ArgumentNullException(nameof(value), "[NullGuard] Cannot set the value of property 'Util.Garvevex.main_cmds.CynotoRequestReadMemoryArea_Data Util.Garvevex.main_cmds.CynotoRequestReadMemoryArea::Data()' to null.");
        }
        protected override StructWrapper PktData => this.Data;

        private CynotoRequestReadMemoryArea_Data ph = new CynotoRequestReadMemoryArea_Data();

        /// <summary>
        /// Runs after the default Data is created, so its header gets length 9 and cmd 0x1A.
        /// </summary>
        public CynotoRequestReadMemoryArea()
            : base()
        {
            // The byte cast truncates; 9 fits.
            this.Data.header.length = (byte)this.Data.Size;
            this.Data.header.cmd = (byte)ID;
        }
    }
}
