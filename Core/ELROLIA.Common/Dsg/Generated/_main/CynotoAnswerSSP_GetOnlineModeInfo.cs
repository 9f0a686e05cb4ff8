/*
 * Defines the request and answer packets for the SSP_GetOnlineModeInfo command; both carry command
 * ID 8212. Each builds its Data payload through a field initializer. Its constructor then writes
 * the payload size and the ID into that payload's header, and Header and PktData hand the header
 * and payload to the base class.
 */
using ELROLIA.Common.Util;

namespace ELROLIA.Common.Dsg.Generated._main
{
    #region Request
    public class CynotoRequestSSP_GetOnlineModeInfo : CynotoReqBase
    {
        public const string NAME = "SSP_GetOnlineModeInfo";
        public const ushort ID = 8212;
        public override string Name => NAME;
        public override ushort Id => ID;

        public override CynotoHeader Header => Data.header;
        protected override StructWrapper PktData => Data;

        public CynotoRequestSSP_GetOnlineModeInfo_Data Data { get; set; } = new CynotoRequestSSP_GetOnlineModeInfo_Data();

        public CynotoRequestSSP_GetOnlineModeInfo()
        {
            Data.header.length = (byte)Data.Size;
            Data.header.cmd = CynotoRequestSSP_GetOnlineModeInfo.ID;
        }
    }
    #endregion

    #region Answer
    public class CynotoAnswerSSP_GetOnlineModeInfo : CynotoAnsBase
    {
        public const string NAME = "SSP_GetOnlineModeInfo";
        public const ushort ID = 8212;
        public override string Name => NAME;
        public override ushort Id => ID;

        public override CynotoHeader Header => Data.header;
        protected override StructWrapper PktData => Data;

        public CynotoAnswerSSP_GetOnlineModeInfo_Data Data { get; set; } = new CynotoAnswerSSP_GetOnlineModeInfo_Data();

        /// <summary>
        /// Stamped the same way as the request: length from the (byte) cast of Data.Size and cmd
        /// from ID 8212.
        /// </summary>
        public CynotoAnswerSSP_GetOnlineModeInfo()
        {
            Data.header.length = (byte)Data.Size;
            Data.header.cmd = CynotoAnswerSSP_GetOnlineModeInfo.ID;
        }
    }
    #endregion
}
