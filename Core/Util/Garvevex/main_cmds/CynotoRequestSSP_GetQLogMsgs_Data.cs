/*
 * Wraps the 6-byte request for command 8226: a CynotoHeader at the wrapper's bit index followed by
 * one 16-bit count at byte offset 4 from BytePtr, ending at byte 6, which matches SizeBytes.
 * PrettyPrint writes the nested header and then the count in aligned columns.
 */
using System.Text;

#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member
#nullable enable
namespace Util.Garvevex.main_cmds
{
    // Generated request data struct for 'SSP_GetQLogMsgs'
    public class CynotoRequestSSP_GetQLogMsgs_Data : StructWrapper
    {
        public const int SizeBits = 48;
        public const int SizeBytes = 6;
        protected override int SizeBytesLocal => SizeBytes;

        public Util.Garvevex.main_cmds.CynotoHeader header => _header!;

        /// <summary>
        /// Maximum quantity of debug logs to be read.
        /// </summary>
        public ushort max_logs_to_read
        {
            // Offset 4 skips the 4-byte header; the value is read and written straight in the
            // shared buffer, with no copy held in this object.
            get => ByteArrayExtensions.Get<ushort>(Underlying, (int)(BytePtr + 4));
            set => ByteArrayExtensions.Set(Underlying, (int)(BytePtr + 4), value);
        }

        public CynotoRequestSSP_GetQLogMsgs_Data(System.Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            // header.
            _header = new Util.Garvevex.main_cmds.CynotoHeader(underlying, bitIdx);
        }

        /// <summary>
        /// (48 + 7) / 8 = 6, so a fresh request gets six zeroed bytes starting at bit 0.
        /// </summary>
        public CynotoRequestSSP_GetQLogMsgs_Data() : this(new byte[(SizeBits + 7) / 8], 0)
        {
        }

        readonly Util.Garvevex.main_cmds.CynotoHeader _header;

        /// <summary>
        /// With hex set, a count of 100 prints as 0x0064 (four hex digits for a u16); otherwise it
        /// prints as 100, padded to 30 characters after a 40-character name column.
        /// </summary>
        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            var sb = new StringBuilder();

            var indentStr = new string(' ', indent);

            // Member 'header': 'CynotoHeader'
            sb.AppendLine($"{indentStr}header: # CynotoHeader");
            sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");

            // Member 'max_logs_to_read': 'u16'
            sb.AppendFormat((indentStr + "max_logs_to_read:").PadRight(40) + "{0,-30}" + " # u16\n", hex ? $"0x{max_logs_to_read:X4}" : max_logs_to_read);
            return sb.ToString().Trim('\n');
        }
    }
}
#nullable disable
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member
