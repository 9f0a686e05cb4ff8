/*
 * Binds the ReadMemoryArea answer, command 0x001B, to its 8-byte data wrapper and exposes that
 * wrapper's extended header to the base class.
 */
using System;
using Util.Structs;

namespace Util.Garvevex.main_cmds
{
    // Read memory area command answer (0x001B)
    // Response to read memory area command
    // Contains extended header with status
    public class CynotoAnswerReadMemoryArea : CynotoAnsBaseExt
    {
        public const string NAME = "ReadMemoryArea";
        public const ushort ID = 0x001B;  // 27 in decimal, confirmed in Dalsavel.0.doc
        public override string Name => NAME;
        public override UInt16 Id => CynotoAnswerReadMemoryArea.ID;
        public CynotoAnswerReadMemoryArea_Data Data
        {
            get => this.pi;
            // Data can be replaced but never set to null, since Header and PktData both read
            // through it.
            set => this.pi = value ?? throw new ArgumentNullException(nameof(value), "[NullGuard] Cannot set the value of property 'Util.Garvevex.main_cmds.CynotoAnswerReadMemoryArea_Data Util.Garvevex.main_cmds.CynotoAnswerReadMemoryArea::Data()' to null.");
        }
        public override CynotoHeaderAnsExtended Header => this.Data.header;
        protected override StructWrapper PktData => this.Data;

        private CynotoAnswerReadMemoryArea_Data pi = new CynotoAnswerReadMemoryArea_Data();

        public CynotoAnswerReadMemoryArea()
            : base()
        {
            // Stamps the header with the data size, narrowed to one byte, and with the command ID,
            // which as a byte is 27.
            this.Data.header.length = (byte)this.Data.Size;
            this.Data.header.cmd = (byte)ID;
        }
    }
}
