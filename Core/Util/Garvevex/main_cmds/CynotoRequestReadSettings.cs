using System;
using Util.Structs;

namespace Util.Garvevex.main_cmds
{
    // Read settings command request (0x0032)
    // Requests to read a specific settings block by collection index and block index
    // Request structure:
    //   4 bytes: cynoto_header_t
    //   1 byte:  settings_collection_idx
    //   1 byte:  block_index
    public class CynotoRequestReadSettings : CynotoReqBase
    {
        /// <summary>
        /// The request body is two single bytes after the 4-byte header, 6 bytes in total.
        /// </summary>
        public const string NAME = "ReadSettings";
        public const ushort ID = 0x0032;  // 50 in decimal, confirmed in Dalsavel.0.doc
        public override string Name => NAME;
        public override UInt16 Id => CynotoRequestReadSettings.ID;
        public override CynotoHeader Header => this.Data.header;

        public CynotoRequestReadSettings_Data Data
        {
            get => this.pm;
            set => this.pm = value ?? throw new ArgumentNullException(nameof(value), "[NullGuard] Cannot set the value of property 'Util.Garvevex.main_cmds.CynotoRequestReadSettings_Data Util.Garvevex.main_cmds.CynotoRequestReadSettings::Data()' to null.");
        }
        protected override StructWrapper PktData => this.Data;

        private CynotoRequestReadSettings_Data pm = new CynotoRequestReadSettings_Data();

        /// <summary>
        /// Fills the header of the default Data with length 6 and cmd 0x32.
        /// </summary>
        public CynotoRequestReadSettings()
            : base()
        {
            // Size is cast to byte, so the length field holds it modulo 256.
            this.Data.header.length = (byte)this.Data.Size;
            this.Data.header.cmd = (byte)ID;
        }
    }
}
