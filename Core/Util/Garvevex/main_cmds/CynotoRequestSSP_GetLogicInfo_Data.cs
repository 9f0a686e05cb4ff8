/*
 * Wraps the 4-byte request for command 8230, which is nothing but a CynotoHeader laid over the
 * shared buffer at the given bit index; PrettyPrint shows that header indented two spaces deeper.
 */
using System.Text;

#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member
#nullable enable
namespace Util.Garvevex.main_cmds
{
    // Generated request data struct for 'SSP_GetLogicInfo'
    public class CynotoRequestSSP_GetLogicInfo_Data : StructWrapper
    {
        public const int SizeBits = 32;
        public const int SizeBytes = 4;
        protected override int SizeBytesLocal => SizeBytes;

        public Util.Garvevex.main_cmds.CynotoHeader header => _header!;

        /// <summary>
        /// The header is built with the same memory and bit index given to the base, so it views
        /// this wrapper's own bytes.
        /// </summary>
        public CynotoRequestSSP_GetLogicInfo_Data(System.Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            // header.
            _header = new Util.Garvevex.main_cmds.CynotoHeader(underlying, bitIdx);
        }

        /// <summary>
        /// (32 + 7) / 8 = 4, so a new request gets a zeroed 4-byte buffer starting at bit 0.
        /// </summary>
        public CynotoRequestSSP_GetLogicInfo_Data() : this(new byte[(SizeBits + 7) / 8], 0)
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
            // Trim('\n') strips '\n' characters from both ends of the text.
            return sb.ToString().Trim('\n');
        }
    }
}
#nullable disable
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member
