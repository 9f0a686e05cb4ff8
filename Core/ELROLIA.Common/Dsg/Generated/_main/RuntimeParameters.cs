/*
 * Maps a 48-byte block of runtime settings onto a shared buffer. It holds scalar settings at fixed
 * byte offsets from BytePtr, a three-byte pad, and a table of 32 RadioDropProbability entries
 * wrapped by a CompoundArrayWrapper over the same memory. Every access goes to the buffer, so the
 * block is edited in place. PrettyPrint prints the fields in layout order, nesting pad and the
 * table two spaces deeper.
 */
using System;
using System.Text;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;
namespace ELROLIA.Common.Dsg.Generated._main
{
    public class RuntimeParameters : StructWrapper
    {
        public const int SizeBits = 384;
        public const int SizeBytes = 48;
        protected override int SizeBytesLocal => SizeBytes;
        public uint error_inject
        {
            get => Underlying.Get<uint>(BytePtr);
            set => Underlying.Set<uint>(BytePtr, value);
        }
        public ushort aux_inputs
        {
            get => Underlying.Get<ushort>(BytePtr + 4);
            set => Underlying.Set<ushort>(BytePtr + 4, value);
        }
        public ushort aux_inputs_tmo_ms
        {
            get => Underlying.Get<ushort>(BytePtr + 6);
            set => Underlying.Set<ushort>(BytePtr + 6, value);
        }
        /// <summary>
        /// disable_can is one byte at offset 8. pad (bytes 9–11) fills the gap so that noisy_qlogs
        /// lands on the 4-byte boundary at offset 12.
        /// </summary>
        public byte disable_can
        {
            get => Underlying.Span[BytePtr + 8];
            set => Underlying.Span[BytePtr + 8] = value;
        }
        public ArrayWrapper<byte> pad { get; }
        /// <summary>
        /// The enum is stored as a uint, and the getter casts the raw value. Values with no named
        /// member therefore come back with their number intact.
        /// </summary>
        public NOISY_QLOGS noisy_qlogs
        {
            get => (NOISY_QLOGS)Underlying.Get<uint>(BytePtr + 12);
            set => Underlying.Set<uint>(BytePtr + 12, (uint)value);
        }
        public CompoundArrayWrapper<RadioDropProbability> radio_drop_probabilities { get; }
        /// <summary>
        /// radio_drop_probabilities starts at bit 128 (byte 16), right after noisy_qlogs at bytes
        /// 12–15. 32 entries of 8 bits each run to bit 384, exactly SizeBits, so the table fills
        /// the rest of the record.
        /// </summary>
        public RuntimeParameters(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            pad = new ArrayWrapper<byte>(72 + bitIdx, underlying, 3);
            radio_drop_probabilities = new CompoundArrayWrapper<RadioDropProbability>(128 + bitIdx, 8, underlying, 32);
        }
        public RuntimeParameters(byte[] data) : this(new Memory<byte>(data), 0) { }
        public RuntimeParameters() : this(new Memory<byte>(new byte[SizeBytes]), 0) { }
        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            var sIndt = new string(' ', indent);
            var sb = new StringBuilder();
            sb.AppendFormat((sIndt + "error_inject:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{this.error_inject:X8}" : this.error_inject);
            sb.AppendFormat((sIndt + "aux_inputs:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{this.aux_inputs:X4}" : this.aux_inputs);
            sb.AppendFormat((sIndt + "aux_inputs_tmo_ms:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{this.aux_inputs_tmo_ms:X4}" : this.aux_inputs_tmo_ms);
            sb.AppendFormat((sIndt + "disable_can:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{this.disable_can:X2}" : this.disable_can);
            sb.AppendLine($"{sIndt}pad: # byte");
            sb.AppendLine($"{this.pad.PrettyPrint(indent + 2, hex)}");
            // Hex mode casts the enum to uint so it prints as eight hex digits. Otherwise the
            // enum's own text form is printed.
            sb.AppendFormat((sIndt + "noisy_qlogs:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{(uint)this.noisy_qlogs:X8}" : this.noisy_qlogs);
            sb.AppendLine($"{sIndt}radio_drop_probabilities: # RadioDropProbability");
            sb.AppendLine($"{this.radio_drop_probabilities.PrettyPrint(indent + 2, hex)}");
            return sb.ToString().Trim('\n');
        }
    }
}
