/*
 * Pairs answer 8227 with its data wrapper; unlike the other answers it derives from
 * CynotoAnsBaseExt, so Header is typed as CynotoHeaderAnsExtended, and the constructor still
 * writes Data.Size and the command number into that header.
 */
#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member
#nullable enable
namespace Util.Garvevex.main_cmds
{
    // Generated answer class for 'SSP_GetQLogMsgs' (command ID: 8227)
    public class CynotoAnswerSSP_GetQLogMsgs : Structs.CynotoAnsBaseExt
    {
        public const string NAME = "SSP_GetQLogMsgs";
        /// <summary>
        /// 8227 is one above the request number 8226 used by CynotoRequestSSP_GetQLogMsgs, whereas
        /// the other commands here share one number for request and answer.
        /// </summary>
        public const ushort ID = 8227;

        public override string? Name { get; } = NAME;

        public override ushort Id { get; } = 8227;

        public CynotoAnswerSSP_GetQLogMsgs_Data Data
        {
            get => _data!;
            set => _data = value;
        }

        /// <summary>
        /// This answer uses the extended header type, CynotoHeaderAnsExtended, and derives from
        /// CynotoAnsBaseExt instead of CynotoAnsBase.
        /// </summary>
        public override CynotoHeaderAnsExtended Header => Data.header!;

        CynotoAnswerSSP_GetQLogMsgs_Data _data = new CynotoAnswerSSP_GetQLogMsgs_Data();

        public CynotoAnswerSSP_GetQLogMsgs()
        {
            Data.header.length = (byte)Data.Size;
            Data.header.cmd = (ushort)Id;
        }

        protected override StructWrapper PktData
        {
            get => Data;
        }
    }
}
#nullable disable
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member
