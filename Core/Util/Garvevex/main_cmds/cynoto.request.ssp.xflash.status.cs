/*
 * Status request for command 0x2004 that carries only a header. Header and PktData both resolve
 * through its one data object. The constructor fills in the header's length and command, so the
 * request needs no further setup.
 */
using System;

namespace Util.Garvevex.main_cmds
{
    using static Util.ByteArrayExtensions;

    public class CynotoRequestSSP_XFlashStatus
        : Util.Structs.CynotoReqBase
    {
        public const String NAME = "SSP_XFlashStatus";
        /// <summary>
        /// The status answer class uses this same value, so the class type, not Id, separates
        /// request from answer.
        /// </summary>
        public const UInt16 ID = 0x2004;

        CynotoRequestSSP_XFlashStatus_Data Data_ = new CynotoRequestSSP_XFlashStatus_Data();

        public override String Name => NAME;
        public override UInt16 Id => ID;
        public override CynotoHeader Header { get { return Data.header ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.Garvevex.main_cmds.CynotoHeader Util.Garvevex.main_cmds.CynotoRequestSSP_XFlashStatus::Header()' is null."); } }
        /// <summary>
        /// A replacement data object is picked up by Header and PktData, but its header keeps its
        /// own length and command.
        /// </summary>
        public CynotoRequestSSP_XFlashStatus_Data Data { get { return Data_ ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.Garvevex.main_cmds.CynotoRequestSSP_XFlashStatus_Data Util.Garvevex.main_cmds.CynotoRequestSSP_XFlashStatus::Data()' is null."); } set { (Data_) = value ?? throw new System.ArgumentNullException(nameof(value), "[NullGuard] Cannot set the value of property 'Util.Garvevex.main_cmds.CynotoRequestSSP_XFlashStatus_Data Util.Garvevex.main_cmds.CynotoRequestSSP_XFlashStatus::Data()' to null."); } }
        protected override Util.StructWrapper PktData { get { return Data; } }

        public CynotoRequestSSP_XFlashStatus()
        {
            // The Byte cast drops any size bits above 255. This data is 4 bytes.
            this.Data.header.length = (Byte) this.Data.Size;
            this.Data.header.cmd = ID;
        }
    }
}
