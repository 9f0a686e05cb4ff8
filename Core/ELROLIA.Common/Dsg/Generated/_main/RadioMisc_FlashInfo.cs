/*
 * Maps a 44-byte flasher information record onto a shared buffer. Scalar fields are read and
 * written in place at byte offsets from BytePtr. The two hash arrays and the nested
 * RadioMisc_FlasherStatus are views created in the constructor at bit offsets within the same
 * memory. PrettyPrint emits the fields in layout order and hands the hashes and status to their
 * own PrettyPrint at two more spaces of indent.
 */
using System;
using System.Text;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;
namespace ELROLIA.Common.Dsg.Generated._main
{
    public class RadioMisc_FlashInfo : StructWrapper
    {
        public const int SizeBits = 352;
        public const int SizeBytes = 44;
        protected override int SizeBytesLocal => SizeBytes;
        public uint flasher_magic_val
        {
            get => Underlying.Get<uint>(BytePtr);
            set => Underlying.Set<uint>(BytePtr, value);
        }
        /// <summary>
        /// Stored as one byte at offset 4. The getter casts whatever byte is stored, so a byte that
        /// matches no named member still comes back as its number.
        /// </summary>
        public BBLBP_MODE bblbp_mode
        {
            get => (BBLBP_MODE)Underlying.Get<byte>(BytePtr + 4);
            set => Underlying.Set<byte>(BytePtr + 4, (byte)value);
        }
        public byte cpu
        {
            get => Underlying.Span[BytePtr + 5];
            set => Underlying.Span[BytePtr + 5] = value;
        }
        /// <summary>
        /// reset_into_fw_after ends at byte 6. Byte 7 has no accessor, which puts src_address on a
        /// 4-byte boundary at offset 8.
        /// </summary>
        public byte reset_into_fw_after
        {
            get => Underlying.Span[BytePtr + 6];
            set => Underlying.Span[BytePtr + 6] = value;
        }
        /// <summary>
        /// Held as a signed int even though PrettyPrint tags it ptr32. Hex mode formats the int
        /// with X8, so an address of 0x80000000 or above, which reads back as negative, still
        /// prints as eight hex digits.
        /// </summary>
        public int src_address
        {
            get => Underlying.Get<int>(BytePtr + 8);
            set => Underlying.Set<int>(BytePtr + 8, value);
        }
        public uint src_length
        {
            get => Underlying.Get<uint>(BytePtr + 12);
            set => Underlying.Set<uint>(BytePtr + 12, value);
        }
        public ArrayWrapper<uint> fw_hash { get; }
        public ArrayWrapper<uint> bl_hash { get; }
        public int flasher_fsm
        {
            get => Underlying.Get<int>(BytePtr + 32);
            set => Underlying.Set<int>(BytePtr + 32, value);
        }
        public RadioMisc_FlasherStatus status { get; }
        /// <summary>
        /// fw_hash starts at bit 128 (byte 16) and holds two uints in bytes 16–23. bl_hash follows
        /// at bit 192, in bytes 24–31, and flasher_fsm fills bytes 32–35. status starts at bit 288
        /// (byte 36), which leaves it 8 bytes up to SizeBytes.
        /// </summary>
        public RadioMisc_FlashInfo(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            fw_hash = new ArrayWrapper<uint>(128 + bitIdx, underlying, 2);
            bl_hash = new ArrayWrapper<uint>(192 + bitIdx, underlying, 2);
            status = new RadioMisc_FlasherStatus(underlying, 288 + bitIdx);
        }
        /// <summary>
        /// Uses the caller's array as the backing store without copying it. The record starts at
        /// its first byte.
        /// </summary>
        public RadioMisc_FlashInfo(byte[] data) : this(new Memory<byte>(data), 0) { }
        /// <summary>
        /// Starts from a zero-filled SizeBytes buffer, so every field begins at 0.
        /// </summary>
        public RadioMisc_FlashInfo() : this(new Memory<byte>(new byte[SizeBytes]), 0) { }
        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            var sIndt = new string(' ', indent);
            var sb = new StringBuilder();
            sb.AppendFormat((sIndt + "flasher_magic_val:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{this.flasher_magic_val:X8}" : this.flasher_magic_val);
            // In hex mode the enum is cast to its byte value and formatted with X2, so undefined values still
            // print as numbers.
            sb.AppendFormat((sIndt + "bblbp_mode:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{(byte)this.bblbp_mode:X2}" : this.bblbp_mode);
            sb.AppendFormat((sIndt + "cpu:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{this.cpu:X2}" : this.cpu);
            sb.AppendFormat((sIndt + "reset_into_fw_after:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{this.reset_into_fw_after:X2}" : this.reset_into_fw_after);
            sb.AppendFormat((sIndt + "src_address:").PadRight(40) + "{0,-30} # ptr32\n", hex ? $"0x{this.src_address:X8}" : this.src_address);
            sb.AppendFormat((sIndt + "src_length:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{this.src_length:X8}" : this.src_length);
            sb.AppendLine($"{sIndt}fw_hash: # uint");
            sb.AppendLine($"{this.fw_hash.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{sIndt}bl_hash: # uint");
            sb.AppendLine($"{this.bl_hash.PrettyPrint(indent + 2, hex)}");
            // flasher_fsm is an int tagged fptr32. Like src_address, it prints as eight hex digits
            // in hex mode whatever its sign.
            sb.AppendFormat((sIndt + "flasher_fsm:").PadRight(40) + "{0,-30} # fptr32\n", hex ? $"0x{this.flasher_fsm:X8}" : this.flasher_fsm);
            sb.AppendLine($"{sIndt}status: # RadioMisc_FlasherStatus");
            sb.AppendLine($"{this.status.PrettyPrint(indent + 2, hex)}");
            return sb.ToString().Trim('\n');
        }
    }
}
