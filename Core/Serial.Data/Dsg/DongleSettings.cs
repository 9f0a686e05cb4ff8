/*
 * Reads and writes an 11-byte settings record in place. Each property goes to Underlying at a
 * fixed byte offset from BytePtr on every access, and the object holds no field values of its own.
 * The fields are packed with no gaps: two bytes, three ushorts at 2, 4 and 6, two more bytes at 8
 * and 9, and the flags byte at 10.
 */
using System;
using Util;

namespace Serial.Data.Dsg
{
    public class DongleSettings : StructWrapper
    {
        /// <summary>
        /// The new modifier hides the inherited constant, so code holding a StructWrapper reference
        /// gets this size only through SizeBytesLocal.
        /// </summary>
        public new const int SizeBits = 88;
        public new const int SizeBytes = 11;

        public byte channel
        {
            get => Underlying.Span[BytePtr + 0];
            set => Underlying.Span[BytePtr + 0] = value;
        }

        public byte power
        {
            get => Underlying.Span[BytePtr + 1];
            set => Underlying.Span[BytePtr + 1] = value;
        }

        public ushort rx_wait_time
        {
            get => Underlying.Get<ushort>(BytePtr + 2);
            set => Underlying.Set<ushort>(BytePtr + 2, value);
        }

        public ushort scan_min_time
        {
            get => Underlying.Get<ushort>(BytePtr + 4);
            set => Underlying.Set<ushort>(BytePtr + 4, value);
        }

        public ushort scan_max_time
        {
            get => Underlying.Get<ushort>(BytePtr + 6);
            set => Underlying.Set<ushort>(BytePtr + 6, value);
        }

        public byte filter
        {
            get => Underlying.Span[BytePtr + 8];
            set => Underlying.Span[BytePtr + 8] = value;
        }

        public byte max_len
        {
            get => Underlying.Span[BytePtr + 9];
            set => Underlying.Span[BytePtr + 9] = value;
        }

        public DONGLE_SETTINGS_FLAGS flags
        {
            // Any byte converts to the enum, including values that match no defined flag, and the
            // setter stores the value cast to a single byte.
            get => (DONGLE_SETTINGS_FLAGS) Underlying.Get<byte>(BytePtr + 10);
            set => Underlying.Set<byte>(BytePtr + 10, (byte) value);
        }

        protected override int SizeBytesLocal => SizeBytes;

        public DongleSettings(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
        }

        /// <summary>
        /// Allocates a zero-filled 11-byte array at bit 0, so every setting starts at zero.
        /// </summary>
        public DongleSettings() : this(new byte[SizeBytes], 0)
        {
        }
    }
}
