/*
 * Builds the request for command 8226, a header plus a count of logs to read; the constructor sets
 * the header length from Data.Size and its cmd from Id, and Header and PktData read through Data.
 */
#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member
#nullable enable
namespace Util.Garvevex.main_cmds
{
    // Generated request class for 'SSP_GetQLogMsgs' (command ID: 8226)
    public class CynotoRequestSSP_GetQLogMsgs : Structs.CynotoReqBase
    {
        public const string NAME = "SSP_GetQLogMsgs";
        /// <summary>
        /// Requests use 8226 while the matching answer class uses 8227, so the two IDs are not
        /// interchangeable.
        /// </summary>
        public const ushort ID = 8226;

        public override string? Name { get; } = NAME;

        public override ushort Id { get; } = 8226;

        public override CynotoHeader Header => Data.header!;

        public CynotoRequestSSP_GetQLogMsgs_Data Data
        {
            get => _data!;
            set => _data = value;
        }

        CynotoRequestSSP_GetQLogMsgs_Data _data = new CynotoRequestSSP_GetQLogMsgs_Data();

        public CynotoRequestSSP_GetQLogMsgs()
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
