/*
 * Maps a 332-byte radio record: a channel byte and padding, three nested wrappers (rd, rs,
 * radio_main_state), two frame-index bytes, more padding, a 32-byte distances_to_master array and
 * a trailing 32-bit calced_chaskey. Single-byte fields index Underlying.Span directly, wider ones
 * go through ByteArrayExtensions, and nested wrappers share the same Memory at a bit offset.
 */
using ELROLIA.Common.Dsg;
using ELROLIA.Common.Util;
using ByteArrayExtensions = Util.ByteArrayExtensions;
using System;
using System.Text;

#nullable disable

namespace ELROLIA.Common.Dsg.Generated._main
{
    public class RadioDataCPU1 : StructWrapper
    {
        public const int SizeBits = 2656;
        public const int SizeBytes = 332;
        protected override int SizeBytesLocal { get; } = SizeBytes;
        public byte radio_channel
        {
            get => Underlying.Span[BytePtr + 0];
            set => Underlying.Span[BytePtr + 0] = value;
        }
        /// <summary>
        /// Fills bytes 1 to 3, so rd starts at byte 4.
        /// </summary>
        public ArrayWrapper<byte> pad1 { get; }
        public RadioDbg rd { get; }
        public RadioStatusCommon rs { get; }
        public RadioMainState radio_main_state { get; }
        public byte index_in_can1_frame
        {
            get => Underlying.Span[BytePtr + 292];
            set => Underlying.Span[BytePtr + 292] = value;
        }
        public byte index_in_can2_frame
        {
            get => Underlying.Span[BytePtr + 293];
            set => Underlying.Span[BytePtr + 293] = value;
        }
        public ArrayWrapper<byte> pad2 { get; }
        /// <summary>
        /// Bytes 296 to 327: 32 one-byte entries that end exactly at calced_chaskey's offset of
        /// 328.
        /// </summary>
        public ArrayWrapper<byte> distances_to_master { get; }
        public uint calced_chaskey
        {
            // Bytes 328 to 331 are the last four of the 332-byte size, so the layout leaves
            // nothing after this field.
            get => ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 328);
            set => ByteArrayExtensions.Set<uint>(Underlying, BytePtr + 328, value);
        }
        public RadioDataCPU1(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            pad1 = new ArrayWrapper<byte>(bitIdx + 8, underlying, [3]);
            // Bit offsets convert to bytes: rd 32 is 4, rs 704 is 88, radio_main_state 2272 is
            // 284; so rd spans 84 bytes, rs 196 and radio_main_state 8, ending at byte 292 where
            // index_in_can1_frame begins.
            rd = new RadioDbg(underlying, bitIdx +32 );
            rs = new RadioStatusCommon(underlying, bitIdx +704 );
            radio_main_state = new RadioMainState(underlying, bitIdx +2272 );
            pad2 = new ArrayWrapper<byte>(bitIdx + 2352, underlying, [2]);
            distances_to_master = new ArrayWrapper<byte>(bitIdx + 2368, underlying, [32]);
        }

        /// <summary>
        /// The array is wrapped, not copied, and this constructor does not check that it holds 332
        /// bytes.
        /// </summary>
        public RadioDataCPU1(byte[] data) : this(data.AsMemory(), 0) { }
        public RadioDataCPU1() : this(new byte[SizeBytes]) { }

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            var indentString = new string(' ', indent);
            var sb = new StringBuilder();
            sb.AppendFormat($"{indentString}radio_channel:".PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{radio_channel:X2}" : radio_channel);
            // Padding arrays are printed like data fields, so a dump shows their raw contents too.
            sb.AppendLine($"{indentString}pad1: # byte");
            sb.AppendLine($"{pad1.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{indentString}rd: # RadioDbg");
            sb.AppendLine($"{rd.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{indentString}rs: # RadioStatusCommon");
            sb.AppendLine($"{rs.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{indentString}radio_main_state: # RadioMainState");
            sb.AppendLine($"{radio_main_state.PrettyPrint(indent + 2, hex)}");
            sb.AppendFormat($"{indentString}index_in_can1_frame:".PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{index_in_can1_frame:X2}" : index_in_can1_frame);
            sb.AppendFormat($"{indentString}index_in_can2_frame:".PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{index_in_can2_frame:X2}" : index_in_can2_frame);
            sb.AppendLine($"{indentString}pad2: # byte");
            sb.AppendLine($"{pad2.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{indentString}distances_to_master: # byte");
            sb.AppendLine($"{distances_to_master.PrettyPrint(indent + 2, hex)}");
            sb.AppendFormat($"{indentString}calced_chaskey:".PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{calced_chaskey:X8}" : calced_chaskey);
            // Leading and trailing '\n' are trimmed so the text nests cleanly inside a parent's
            // dump.
            return sb.ToString().Trim('\n');
        }
    }
}
