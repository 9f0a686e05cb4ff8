/*
 * Builds the request for command 8212, whose payload is only a header; the constructor sets the
 * header length from Data.Size and its cmd from Id, and Header and PktData hand on whatever
 * wrapper Data holds.
 */
#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member
#nullable enable
namespace Util.Garvevex.main_cmds
{
    // Generated request class for 'SSP_GetOnlineModeInfo' (command ID: 8212)
    public class CynotoRequestSSP_GetOnlineModeInfo : Structs.CynotoReqBase
    {
        public const string NAME = "SSP_GetOnlineModeInfo";
        public const ushort ID = 8212;

        public override string? Name { get; } = NAME;

        /// <summary>
        /// Id repeats ID as a literal, so changing the command number means changing both.
        /// </summary>
        public override ushort Id { get; } = 8212;

        public override CynotoHeader Header => Data.header!;

        public CynotoRequestSSP_GetOnlineModeInfo_Data Data
        {
            get => _data!;
            set => _data = value;
        }

        CynotoRequestSSP_GetOnlineModeInfo_Data _data = new CynotoRequestSSP_GetOnlineModeInfo_Data();

        public CynotoRequestSSP_GetOnlineModeInfo()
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
