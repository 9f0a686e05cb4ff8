/*
 * Pairs answer 8212 with its data wrapper; the constructor writes Data.Size and the command number
 * into the wrapper's header, and Header and PktData read through whatever object Data currently
 * holds.
 */
#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member
#nullable enable
namespace Util.Garvevex.main_cmds
{
    // Generated answer class for 'SSP_GetOnlineModeInfo' (command ID: 8212)
    public class CynotoAnswerSSP_GetOnlineModeInfo : Structs.CynotoAnsBase
    {
        public const string NAME = "SSP_GetOnlineModeInfo";
        public const ushort ID = 8212;

        public override string? Name { get; } = NAME;

        /// <summary>
        /// Id repeats the value of ID as a literal, so the two must be kept equal by hand.
        /// </summary>
        public override ushort Id { get; } = 8212;

        public CynotoAnswerSSP_GetOnlineModeInfo_Data Data
        {
            get => _data!;
            set => _data = value;
        }

        public override CynotoHeader Header => Data.header!;

        CynotoAnswerSSP_GetOnlineModeInfo_Data _data = new CynotoAnswerSSP_GetOnlineModeInfo_Data();

        public CynotoAnswerSSP_GetOnlineModeInfo()
        {
            // The (byte) cast keeps only the low eight bits of Data.Size.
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
