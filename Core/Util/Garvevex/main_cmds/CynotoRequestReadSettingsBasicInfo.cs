/*
 * Builds the ReadSettingsBasicInfo request, command 0x0030, which carries no parameters beyond its
 * header; the base class reaches the data through PktData and Header.
 */
using System;
using Util.Structs;

namespace Util.Garvevex.main_cmds
{
    // Read settings basic info command request (0x0030)
    // No request parameters - request structure is just the 4-byte header
    public class CynotoRequestReadSettingsBasicInfo : CynotoReqBase
    {
        public const string NAME = "ReadSettingsBasicInfo";
        public const ushort ID = 0x0030;  // 48 in decimal, confirmed in Dalsavel.0.doc
        public override string Name => NAME;
        public override UInt16 Id => CynotoRequestReadSettingsBasicInfo.ID;
        public override CynotoHeader Header => this.Data.header;

        public CynotoRequestReadSettingsBasicInfo_Data Data
        {
            get => this.pq;
            // Null is refused because Header and PktData both dereference Data.
            set => this.pq = value ?? throw new ArgumentNullException(nameof(value), "[NullGuard] Cannot set the value of property 'Util.Garvevex.main_cmds.CynotoRequestReadSettingsBasicInfo_Data Util.Garvevex.main_cmds.CynotoRequestReadSettingsBasicInfo::Data()' to null.");
        }
        protected override StructWrapper PktData => this.Data;

        private CynotoRequestReadSettingsBasicInfo_Data pq = new CynotoRequestReadSettingsBasicInfo_Data();

        public CynotoRequestReadSettingsBasicInfo()
            : base()
        {
            // A new request comes out already stamped: the header's length holds the data size and
            // its cmd byte holds 48.
            this.Data.header.length = (byte)this.Data.Size;
            this.Data.header.cmd = (byte)ID;
        }
    }
}
