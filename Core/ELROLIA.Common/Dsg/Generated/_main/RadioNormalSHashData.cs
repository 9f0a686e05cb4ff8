/*
 * Maps a 46-byte record in one shared buffer: a 32-bit radio_frame_upper, the radio_frame and
 * node_idx_rpt_info bytes, then a nested RadioNormalPacketMaxSafePayload. All fields are read and
 * written in place. PrettyPrint prints them in that order, with pl two spaces deeper.
 */
using System;
using System.Text;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;
namespace ELROLIA.Common.Dsg.Generated._main
{
    public class RadioNormalSHashData : StructWrapper
    {
        public const int SizeBits = 368;
        public const int SizeBytes = 46;
        protected override int SizeBytesLocal => SizeBytes;
        public uint radio_frame_upper
        {
            get => Underlying.Get<uint>(BytePtr);
            set => Underlying.Set<uint>(BytePtr, value);
        }
        public byte radio_frame
        {
            get => Underlying.Span[BytePtr + 4];
            set => Underlying.Span[BytePtr + 4] = value;
        }
        public byte node_idx_rpt_info
        {
            get => Underlying.Span[BytePtr + 5];
            set => Underlying.Span[BytePtr + 5] = value;
        }
        public RadioNormalPacketMaxSafePayload pl { get; }
        /// <summary>
        /// pl starts at bit 48 (byte 6), right after node_idx_rpt_info at byte 5. That leaves it 40
        /// bytes up to SizeBytes 46.
        /// </summary>
        public RadioNormalSHashData(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            pl = new RadioNormalPacketMaxSafePayload(underlying, 48 + bitIdx);
        }
        public RadioNormalSHashData(byte[] data) : this(new Memory<byte>(data), 0) { }
        public RadioNormalSHashData() : this(new Memory<byte>(new byte[SizeBytes]), 0) { }
        /// <summary>
        /// Hex mode pads each scalar to its width, so radio_frame = 7 prints as 0x07 and
        /// radio_frame_upper = 7 prints as 0x00000007.
        /// </summary>
        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            var sIndt = new string(' ', indent);
            var sb = new StringBuilder();
            sb.AppendFormat((sIndt + "radio_frame_upper:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{this.radio_frame_upper:X8}" : this.radio_frame_upper);
            sb.AppendFormat((sIndt + "radio_frame:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{this.radio_frame:X2}" : this.radio_frame);
            sb.AppendFormat((sIndt + "node_idx_rpt_info:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{this.node_idx_rpt_info:X2}" : this.node_idx_rpt_info);
            sb.AppendLine($"{sIndt}pl: # RadioNormalPacketMaxSafePayload");
            sb.AppendLine($"{this.pl.PrettyPrint(indent + 2, hex)}");
            return sb.ToString().Trim('\n');
        }
    }
}
