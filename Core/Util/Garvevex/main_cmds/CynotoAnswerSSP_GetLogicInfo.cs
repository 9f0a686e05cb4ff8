/*
 * Pairs answer 8230 with its 20-byte data wrapper; the constructor stamps Data.Size and the
 * command number into that wrapper's header, and Header and PktData both read through Data.
 */
#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member
#nullable enable
namespace Util.Garvevex.main_cmds
{
    // Generated answer class for 'SSP_GetLogicInfo' (command ID: 8230)
    public class CynotoAnswerSSP_GetLogicInfo : Structs.CynotoAnsBase
    {
        public const string NAME = "SSP_GetLogicInfo";
        public const ushort ID = 8230;

        public override string? Name { get; } = NAME;

        public override ushort Id { get; } = 8230;

        public CynotoAnswerSSP_GetLogicInfo_Data Data
        {
            get => _data!;
            set => _data = value;
        }

        public override CynotoHeader Header => Data.header!;

        CynotoAnswerSSP_GetLogicInfo_Data _data = new CynotoAnswerSSP_GetLogicInfo_Data();

        public CynotoAnswerSSP_GetLogicInfo()
        {
            // The setter below does not repeat these writes, so a Data object assigned later keeps
            // the length and cmd its own header already holds.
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
