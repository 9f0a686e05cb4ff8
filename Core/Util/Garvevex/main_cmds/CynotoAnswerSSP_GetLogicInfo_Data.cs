/*
 * Reads and writes the answer fields of command 8230 directly in a shared byte buffer: a
 * CynotoHeader sits at the wrapper's start and four 32-bit values follow at byte offsets 4, 8, 12
 * and 16 from BytePtr, ending at byte 20, which matches SizeBytes. PrettyPrint renders the header
 * and then each value in aligned columns.
 */
using System.Text;

#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member
#nullable enable
namespace Util.Garvevex.main_cmds
{
    // Generated answer data struct for 'SSP_GetLogicInfo'
    public class CynotoAnswerSSP_GetLogicInfo_Data : StructWrapper
    {
        /// <summary>
        /// SizeBits and SizeBytes must describe the same layout: 160 bits is 20 bytes, the header's
        /// 4 plus four 4-byte values.
        /// </summary>
        public const int SizeBits = 160;
        public const int SizeBytes = 20;
        protected override int SizeBytesLocal => SizeBytes;

        public Util.Garvevex.main_cmds.CynotoHeader header => _header!;

        /// <summary>
        /// Pointer to the beginning of the LogicHeader in flash.
        /// </summary>
        public uint p_logic_header
        {
            get => ByteArrayExtensions.Get<uint>(Underlying, (int)(BytePtr + 4));
            set => ByteArrayExtensions.Set(Underlying, (int)(BytePtr + 4), value);
        }

        /// <summary>
        /// Size of the LogicHeader.
        /// </summary>
        public uint logic_header_size
        {
            get => ByteArrayExtensions.Get<uint>(Underlying, (int)(BytePtr + 8));
            set => ByteArrayExtensions.Set(Underlying, (int)(BytePtr + 8), value);
        }

        /// <summary>
        /// Pointer to the LogicMemmap in flash.
        /// </summary>
        public uint p_logic_memmap
        {
            get => ByteArrayExtensions.Get<uint>(Underlying, (int)(BytePtr + 12));
            set => ByteArrayExtensions.Set(Underlying, (int)(BytePtr + 12), value);
        }

        /// <summary>
        /// Size of the LogicMemmap.
        /// </summary>
        public uint logic_memmap_size
        {
            get => ByteArrayExtensions.Get<uint>(Underlying, (int)(BytePtr + 16));
            set => ByteArrayExtensions.Set(Underlying, (int)(BytePtr + 16), value);
        }

        /// <summary>
        /// The header is built on the same memory and bit index as the wrapper itself, so the
        /// header's bytes and the four values below live in one buffer.
        /// </summary>
        public CynotoAnswerSSP_GetLogicInfo_Data(System.Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            // header.
            _header = new Util.Garvevex.main_cmds.CynotoHeader(underlying, bitIdx);
        }

        /// <summary>
        /// Rounds the bit count up to whole bytes: (160 + 7) / 8 = 20, so a fresh answer owns a
        /// zeroed 20-byte array starting at bit 0.
        /// </summary>
        public CynotoAnswerSSP_GetLogicInfo_Data() : this(new byte[(SizeBits + 7) / 8], 0)
        {
        }

        readonly Util.Garvevex.main_cmds.CynotoHeader _header;

        /// <summary>
        /// Each scalar line pads the indented name to 40 characters, left-aligns the value in 30,
        /// then appends its type tag; with hex set, a u32 such as 4096 prints as 0x00001000,
        /// otherwise as 4096.
        /// </summary>
        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            var sb = new StringBuilder();

            var indentStr = new string(' ', indent);

            // Member 'header': 'CynotoHeader'
            sb.AppendLine($"{indentStr}header: # CynotoHeader");
            sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");

            // Member 'p_logic_header': 'u32'
            sb.AppendFormat((indentStr + "p_logic_header:").PadRight(40) + "{0,-30}" + " # u32\n", hex ? $"0x{p_logic_header:X8}" : p_logic_header);

            // Member 'logic_header_size': 'u32'
            sb.AppendFormat((indentStr + "logic_header_size:").PadRight(40) + "{0,-30}" + " # u32\n", hex ? $"0x{logic_header_size:X8}" : logic_header_size);

            // Member 'p_logic_memmap': 'u32'
            sb.AppendFormat((indentStr + "p_logic_memmap:").PadRight(40) + "{0,-30}" + " # u32\n", hex ? $"0x{p_logic_memmap:X8}" : p_logic_memmap);

            // Member 'logic_memmap_size': 'u32'
            sb.AppendFormat((indentStr + "logic_memmap_size:").PadRight(40) + "{0,-30}" + " # u32\n", hex ? $"0x{logic_memmap_size:X8}" : logic_memmap_size);
            // Trim('\n') strips newline characters from both ends of the text, so a caller nesting
            // this output adds its own line breaks.
            return sb.ToString().Trim('\n');
        }
    }
}
#nullable disable
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member
