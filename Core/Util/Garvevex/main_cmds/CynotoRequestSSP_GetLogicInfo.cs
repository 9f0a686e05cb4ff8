/*
 * Builds the request for command 8230, which carries only a header; the constructor fills that
 * header's length from Data.Size and its cmd from Id, and Header and PktData both read through
 * Data.
 */
#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member
#nullable enable
namespace Util.Garvevex.main_cmds
{
    // Generated request class for 'SSP_GetLogicInfo' (command ID: 8230)
    public class CynotoRequestSSP_GetLogicInfo : Structs.CynotoReqBase
    {
        public const string NAME = "SSP_GetLogicInfo";
        public const ushort ID = 8230;

        public override string? Name { get; } = NAME;

        public override ushort Id { get; } = 8230;

        public override CynotoHeader Header => Data.header!;

        public CynotoRequestSSP_GetLogicInfo_Data Data
        {
            get => _data!;
            set => _data = value;
        }

        CynotoRequestSSP_GetLogicInfo_Data _data = new CynotoRequestSSP_GetLogicInfo_Data();

        public CynotoRequestSSP_GetLogicInfo()
        {
            // A Data object assigned later through the setter skips these writes and keeps its own
            // header values.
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
