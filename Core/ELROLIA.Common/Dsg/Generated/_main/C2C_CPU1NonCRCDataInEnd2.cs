/*
 * Maps a 4-byte record of single-byte fields onto a shared buffer, each at a fixed byte offset
 * from BytePtr. Two fields are read as flag enums and two as raw bytes. Reads and writes go
 * straight to the underlying memory, and the object holds no copy of the values. PrettyPrint lists
 * each field on its own aligned line, optionally in hex.
 */
using System;
using System.Text;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;

namespace ELROLIA.Common.Dsg.Generated._main
{
    public class C2C_CPU1NonCRCDataInEnd2 : StructWrapper
    {
        /************ Size ************/

        public const int SizeBits = sizeof(byte) * 8 * 4;
        public const int SizeBytes = sizeof(byte) * 4;
        protected override int SizeBytesLocal => C2C_CPU1NonCRCDataInEnd2.SizeBytes;

        /************ Fields ************/


        public C2C_RADIO_INFO_FLAGS radio_flags
        {
            // The stored byte is cast to C2C_RADIO_INFO_FLAGS on read. On write the enum is cast
            // back to byte, so only its low 8 bits are stored.
            get => (C2C_RADIO_INFO_FLAGS) Underlying.Get<byte>(BytePtr + 0);
            set => Underlying.Set<byte>(BytePtr + 0, (byte) value);
        }

        public byte tx_packet_flags
        {
            // Plain byte fields index the span directly instead of going through Get/Set.
            get => Underlying.Span[BytePtr + 1];
            set => Underlying.Span[BytePtr + 1] = value;
        }

        public C2C_GBC_FLAGS gbc_flags
        {
            get => (C2C_GBC_FLAGS) Underlying.Get<byte>(BytePtr + 2);
            set => Underlying.Set<byte>(BytePtr + 2, (byte) value);
        }

        public byte pad
        {
            get => Underlying.Span[BytePtr + 3];
            set => Underlying.Span[BytePtr + 3] = value;
        }

        /************ Struct Decoding ************/

        public C2C_CPU1NonCRCDataInEnd2(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
        }

        /// <summary>
        /// Wraps the caller's array without copying, so setters write into that array, starting at
        /// bit offset 0.
        /// </summary>
        public C2C_CPU1NonCRCDataInEnd2(byte[] data) : this(new Memory<byte>(data), 0)
        {
        }

        public C2C_CPU1NonCRCDataInEnd2() : this(new byte[C2C_CPU1NonCRCDataInEnd2.SizeBytes])
        {
        }

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            var prefix = new string(' ', indent);
            var sb = new StringBuilder();
            // Enum fields are cast to byte before hex formatting, because X2 needs the numeric
            // value. Without hex, the boxed enum prints through its own ToString.
            sb.AppendFormat((prefix + "radio_flags:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{(byte)this.radio_flags:X2}" : (object)this.radio_flags);
            sb.AppendFormat((prefix + "tx_packet_flags:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{this.tx_packet_flags:X2}" : (object)this.tx_packet_flags);
            sb.AppendFormat((prefix + "gbc_flags:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{(byte)this.gbc_flags:X2}" : (object)this.gbc_flags);
            sb.AppendFormat((prefix + "pad:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{this.pad:X2}" : (object)this.pad);
            // Trim('\n') drops the newline left after the last field line.
            return sb.ToString().Trim('\n');

        }

    }

}
