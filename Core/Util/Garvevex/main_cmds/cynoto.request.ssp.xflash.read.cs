/*
 * Read request for command 0x2008 with one data object holding the header, address and length.
 * Header and PktData read through Data. The constructor writes the size and the ID into the
 * header, so only the address and length remain for the caller to fill in.
 */
using System;

namespace Util.Garvevex.main_cmds
{
    using static Util.ByteArrayExtensions;

    public class CynotoRequestSSP_XFlashRead
        : Util.Structs.CynotoReqBase
    {
        public const String NAME = "SSP_XFlashRead";
        /// <summary>
        /// The read answer class uses 0x2009, one above this value.
        /// </summary>
        public const UInt16 ID = 0x2008;

        CynotoRequestSSP_XFlashRead_Data Data_ = new CynotoRequestSSP_XFlashRead_Data();

        public override String Name => NAME;
        public override UInt16 Id => ID;
        public override CynotoHeader Header { get { return Data.header ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.Garvevex.main_cmds.CynotoHeader Util.Garvevex.main_cmds.CynotoRequestSSP_XFlashRead::Header()' is null."); } }
        /// <summary>
        /// Replacing Data changes what Header and PktData see. The new object's length and command
        /// are not rewritten here.
        /// </summary>
        public CynotoRequestSSP_XFlashRead_Data Data { get { return Data_ ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.Garvevex.main_cmds.CynotoRequestSSP_XFlashRead_Data Util.Garvevex.main_cmds.CynotoRequestSSP_XFlashRead::Data()' is null."); } set { (Data_) = value ?? throw new System.ArgumentNullException(nameof(value), "[NullGuard] Cannot set the value of property 'Util.Garvevex.main_cmds.CynotoRequestSSP_XFlashRead_Data Util.Garvevex.main_cmds.CynotoRequestSSP_XFlashRead::Data()' to null."); } }
        protected override Util.StructWrapper PktData { get { return Data; } }

        public CynotoRequestSSP_XFlashRead()
        {
            // The Byte cast truncates sizes above 255. This request's data is 12 bytes.
            this.Data.header.length = (Byte) this.Data.Size;
            this.Data.header.cmd = ID;
        }
    }
}
