/*
 * Maps a 24-byte power-monitoring state record onto a byte buffer. Each counter, timeout and
 * energy value gets a typed property at a fixed offset from BytePtr, read and written in place on
 * every access.
 */
using System;

namespace Util.c3.EmulInterface {
    public class MainPowerStateMachine : StructWrapper {
        public const int SizeBits = 192;
        public const int SizeBytes = 24;
        protected override int SizeBytesLocal {
            get {
                return SizeBytes;
            }
        }
        public byte detectedOverCurrentInstant {
            get {
                return Underlying.Span[BytePtr];
            }
            set {
                Underlying.Span[BytePtr] = value;
            }
        }
        /// <summary>
        /// Starts at byte 2, so no property reaches byte 1, which follows
        /// detectedOverCurrentInstant.
        /// </summary>
        public ushort notused_failedIOAccumulated {
            get {
                return Underlying.Get<ushort>(BytePtr + 2);
            }
            set {
                Underlying.Set<ushort>(BytePtr + 2, value);
            }
        }
        public uint timeout {
            get {
                return Underlying.Get<uint>(BytePtr + 4);
            }
            set {
                Underlying.Set<uint>(BytePtr + 4, value);
            }
        }
        public ushort detectedOverCurrentCounter {
            get {
                return Underlying.Get<ushort>(BytePtr + 8);
            }
            set {
                Underlying.Set<ushort>(BytePtr + 8, value);
            }
        }
        /// <summary>
        /// Offset 12 leaves bytes 10 and 11, after detectedOverCurrentCounter, without a property
        /// and puts this uint on a four-byte boundary.
        /// </summary>
        public uint shortCircuitAtAdcCount {
            get {
                return Underlying.Get<uint>(BytePtr + 12);
            }
            set {
                Underlying.Set<uint>(BytePtr + 12, value);
            }
        }
        /// <summary>
        /// Signed, unlike the other counters here, so it can hold negative values.
        /// </summary>
        public int overCurrentEnergy {
            get {
                return Underlying.Get<int>(BytePtr + 16);
            }
            set {
                Underlying.Set<int>(BytePtr + 16, value);
            }
        }
        /// <summary>
        /// Ends at byte 21. Bytes 22 and 23 complete the 24-byte size and have no property.
        /// </summary>
        public ushort overHighCurrentLimitCounter {
            get {
                return Underlying.Get<ushort>(BytePtr + 20);
            }
            set {
                Underlying.Set<ushort>(BytePtr + 20, value);
            }
        }
        public MainPowerStateMachine(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) {
        }
        public MainPowerStateMachine() : this(new byte[SizeBytes], 0) {
        }
    }
}
