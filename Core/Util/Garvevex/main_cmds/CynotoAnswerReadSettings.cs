using System;
using Util.Structs;

namespace Util.Garvevex.main_cmds
{
    // Read settings command answer (0x0033)
    // Response to read settings command
    // C++ code: THE_CLIENTS_EXECUTE(cmd_cynoto_dsu_settings,read_settings,read_settings_params)
    // Contains extended header with status and the requested settings block data
    public class CynotoAnswerReadSettings : CynotoAnsBaseExt
    {
        public const string NAME = "ReadSettings";
        public const ushort ID = 0x0033;  // 51 in decimal, confirmed in Dalsavel.0.doc
        public override string Name => NAME;
        public override UInt16 Id => CynotoAnswerReadSettings.ID;
        /// <summary>
        /// A replacement Data must already carry a correct header, since only the constructor sets
        /// it.
        /// </summary>
        public CynotoAnswerReadSettings_Data Data
        {
            get => this.pn;
            set => this.pn = value ?? throw new ArgumentNullException(nameof(value), "[NullGuard] Cannot set the value of property 'Util.Garvevex.main_cmds.CynotoAnswerReadSettings_Data Util.Garvevex.main_cmds.CynotoAnswerReadSettings::Data()' to null.");
        }

        public override CynotoHeaderAnsExtended Header => this.Data.header;
        protected override StructWrapper PktData => this.Data;

        private CynotoAnswerReadSettings_Data pn = new CynotoAnswerReadSettings_Data();

        /// <summary>
        /// The length is the 9-byte fixed part; the settings block data after it is not counted
        /// here.
        /// </summary>
        public CynotoAnswerReadSettings()
            : base()
        {
            // The cmd field takes only the low byte of 0x0033.
            this.Data.header.length = (byte)this.Data.Size;
            this.Data.header.cmd = (byte)ID;
        }
    }
}
