// Generated file for structure Req_BBL_PrepareFlash from namespace RadioMisc
using System;
using System.Linq;
using System.Text;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;

namespace ELROLIA.Common.Dsg.Generated._main {
    /// <summary>
    /// A 28-byte layout: six uints at offsets 0, 4, 8, 12, 16 and 20, then four single bytes at
    /// offsets 24–27, one of which is an enum. Every accessor reads or writes the underlying memory
    /// at BytePtr plus a fixed offset, and nothing checks one field against another.
    /// </summary>
    public class RadioMisc_Req_BBL_PrepareFlash : StructWrapper
    {
        public const int SizeBits = 224;
        public const int SizeBytes = 28;

        protected override int SizeBytesLocal => SizeBytes;
        
        /// <summary>
        /// Stored exactly as given; nothing in this class compares it with any expected value.
        /// </summary>
        public uint reset_magic
        {
            get => Underlying.Get<uint>(BytePtr);
            set => Underlying.Set<uint>(BytePtr, value);
        }
        public uint flash_dst_addr
        {
            get => Underlying.Get<uint>(BytePtr + 4);
            set => Underlying.Set<uint>(BytePtr + 4, value);
        }
        public uint data_addr
        {
            // data_addr and data_len are independent fields; this wrapper does not check that they
            // describe a valid range.
            get => Underlying.Get<uint>(BytePtr + 8);
            set => Underlying.Set<uint>(BytePtr + 8, value);
        }
        public uint data_len
        {
            get => Underlying.Get<uint>(BytePtr + 12);
            set => Underlying.Set<uint>(BytePtr + 12, value);
        }
        public uint pad_tot_len
        {
            // pad_tot_len and pad_val are stored as given; nothing here relates pad_tot_len to
            // data_len.
            get => Underlying.Get<uint>(BytePtr + 16);
            set => Underlying.Set<uint>(BytePtr + 16, value);
        }
        public uint data_crc
        {
            // Only stored; this class neither computes nor checks a checksum.
            get => Underlying.Get<uint>(BytePtr + 20);
            set => Underlying.Set<uint>(BytePtr + 20, value);
        }
        public byte cpu
        {
            // cpu at byte 24 is the first field after the six 4-byte values (6 × 4 = 24).
            get => Underlying.Span[BytePtr + 24];
            set => Underlying.Span[BytePtr + 24] = value;
        }
        public byte pad_val
        {
            get => Underlying.Span[BytePtr + 25];
            set => Underlying.Span[BytePtr + 25] = value;
        }
        public MISC_BBL_UF_FLAGS flags
        {
            // The enum is stored as a single byte at offset 26, so a flag combination survives a
            // write only if its value is at most 255.
            get => (MISC_BBL_UF_FLAGS)Underlying.Get<byte>(BytePtr + 26);
            set => Underlying.Set<byte>(BytePtr + 26, (byte)value);
        }
        public byte reply_for_ms
        {
            // The last field: 27 + 1 = 28 = SizeBytes.
            get => Underlying.Span[BytePtr + 27];
            set => Underlying.Span[BytePtr + 27] = value;
        }

        public RadioMisc_Req_BBL_PrepareFlash(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) {}
        public RadioMisc_Req_BBL_PrepareFlash(byte[] data) : this(new Memory<byte>(data), 0) {}
        /// <summary>
        /// A zeroed 28-byte buffer, so every address, length and flag reads as 0 until it is set.
        /// </summary>
        public RadioMisc_Req_BBL_PrepareFlash() : this(new Memory<byte>(new byte[SizeBytes]), 0) {}

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            string ind = new string(' ', indent);
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat((ind + "reset_magic:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{reset_magic:X8}" : (object)reset_magic );
            // X8 prints all eight hex digits, so flash_dst_addr = 0x8000 prints as 0x00008000,
            // while decimal mode prints 32768.
            sb.AppendFormat((ind + "flash_dst_addr:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{flash_dst_addr:X8}" : (object)flash_dst_addr );
            sb.AppendFormat((ind + "data_addr:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{data_addr:X8}" : (object)data_addr );
            sb.AppendFormat((ind + "data_len:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{data_len:X8}" : (object)data_len );
            sb.AppendFormat((ind + "pad_tot_len:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{pad_tot_len:X8}" : (object)pad_tot_len );
            sb.AppendFormat((ind + "data_crc:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{data_crc:X8}" : (object)data_crc );
            sb.AppendFormat((ind + "cpu:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{cpu:X2}" : (object)cpu );
            sb.AppendFormat((ind + "pad_val:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{pad_val:X2}" : (object)pad_val );
            sb.AppendFormat((ind + "flags:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{(byte)flags:X2}" : (object)flags );
            sb.AppendFormat((ind + "reply_for_ms:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{reply_for_ms:X2}" : (object)reply_for_ms );
            return sb.ToString().Trim('\n');
        }
    }
}
