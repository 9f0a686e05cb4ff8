/*
 * Wraps the 4-byte request for command 8212, which consists solely of a CynotoHeader placed at the
 * wrapper's bit index in a shared buffer; PrettyPrint nests the header's own output two spaces
 * deeper.
 */
using System.Text;

#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member
#nullable enable
namespace Util.Garvevex.main_cmds
{
    // Generated request data struct for 'SSP_GetOnlineModeInfo'
    public class CynotoRequestSSP_GetOnlineModeInfo_Data : StructWrapper
    {
        public const int SizeBits = 32;
        public const int SizeBytes = 4;
        protected override int SizeBytesLocal => SizeBytes;

        public Util.Garvevex.main_cmds.CynotoHeader header => _header!;

        /// <summary>
        /// Building the header from the same memory and bit index as the base means header writes
        /// land in this wrapper's bytes.
        /// </summary>
        public CynotoRequestSSP_GetOnlineModeInfo_Data(System.Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            // header.
            _header = new Util.Garvevex.main_cmds.CynotoHeader(underlying, bitIdx);
        }

        /// <summary>
        /// (32 + 7) / 8 = 4 bytes, zero-filled, starting at bit 0.
        /// </summary>
        public CynotoRequestSSP_GetOnlineModeInfo_Data() : this(new byte[(SizeBits + 7) / 8], 0)
        {
        }

        readonly Util.Garvevex.main_cmds.CynotoHeader _header;

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            var sb = new StringBuilder();

            var indentStr = new string(' ', indent);

            // Member 'header': 'CynotoHeader'
            sb.AppendLine($"{indentStr}header: # CynotoHeader");
            sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");
            return sb.ToString().Trim('\n');
        }
    }
}
#nullable disable
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member
