/*
 * Exposes a 128-byte header record stored in a byte buffer. It holds identification and version
 * words, flash size and CRC, a 16-byte logic_sha array, RAM data placement and ten 64-bit values
 * at the end. Each scalar property converts to and from the buffer at a fixed offset from BytePtr
 * on every access, so the wrapper caches nothing. Callers either pass a buffer and a starting bit
 * index to overlay existing data, or use the default constructor for a zeroed standalone header.
 */
using System;

namespace Util.c3.EmulInterface {
    public class LogicHeaderCommon : StructWrapper {
        public const int SizeBits = 1024;
        public const int SizeBytes = 128;
        protected override int SizeBytesLocal {
            get {
                return SizeBytes;
            }
        }
        public uint magic_val {
            get {
                return Underlying.Get<uint>(BytePtr);
            }
            set {
                Underlying.Set<uint>(BytePtr, value);
            }
        }
        public uint header_version {
            get {
                return Underlying.Get<uint>(BytePtr + 4);
            }
            set {
                Underlying.Set<uint>(BytePtr + 4, value);
            }
        }
        public uint flash_size {
            get {
                return Underlying.Get<uint>(BytePtr + 8);
            }
            set {
                Underlying.Set<uint>(BytePtr + 8, value);
            }
        }
        public uint flash_crc {
            get {
                return Underlying.Get<uint>(BytePtr + 12);
            }
            set {
                Underlying.Set<uint>(BytePtr + 12, value);
            }
        }
        /// <summary>
        /// Occupies bytes 16 and 17. pad1 and pad2 then fill bytes 18 and 19, so that pad starts on
        /// the four-byte boundary at 20.
        /// </summary>
        public ushort compiler_generation {
            get {
                return Underlying.Get<ushort>(BytePtr + 16);
            }
            set {
                Underlying.Set<ushort>(BytePtr + 16, value);
            }
        }
        public byte pad1 {
            get {
                return Underlying.Span[BytePtr + 18];
            }
            set {
                Underlying.Span[BytePtr + 18] = value;
            }
        }
        public byte pad2 {
            get {
                return Underlying.Span[BytePtr + 19];
            }
            set {
                Underlying.Span[BytePtr + 19] = value;
            }
        }
        public uint pad {
            get {
                return Underlying.Get<uint>(BytePtr + 20);
            }
            set {
                Underlying.Set<uint>(BytePtr + 20, value);
            }
        }
        /// <summary>
        /// Covers bytes 24 to 39: the bit offset of 192 divided by 8 gives byte 24, and the array
        /// adds 16 one-byte entries.
        /// </summary>
        private readonly ArrayWrapper<byte> logic_sha_Validate;
        public ArrayWrapper<byte> logic_sha {
            get {
                return logic_sha_Validate ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.Byte> Util.c3.EmulInterface.LogicHeaderCommon::logic_sha()' is null.");
            }
        }
        /// <summary>
        /// Offset 40 is the first byte after logic_sha.
        /// </summary>
        public uint ram_data_size {
            get {
                return Underlying.Get<uint>(BytePtr + 40);
            }
            set {
                Underlying.Set<uint>(BytePtr + 40, value);
            }
        }
        public uint ram_data_address {
            get {
                return Underlying.Get<uint>(BytePtr + 44);
            }
            set {
                Underlying.Set<uint>(BytePtr + 44, value);
            }
        }
        /// <summary>
        /// From here each long takes eight bytes, at 48, 56 and so on up to main_loop at 120, which
        /// ends exactly at byte 127.
        /// </summary>
        public long init {
            get {
                return Underlying.Get<long>(BytePtr + 48);
            }
            set {
                Underlying.Set<long>(BytePtr + 48, value);
            }
        }
        public long init_main_loop {
            get {
                return Underlying.Get<long>(BytePtr + 56);
            }
            set {
                Underlying.Set<long>(BytePtr + 56, value);
            }
        }
        public long init_ftick {
            get {
                return Underlying.Get<long>(BytePtr + 64);
            }
            set {
                Underlying.Set<long>(BytePtr + 64, value);
            }
        }
        public long init_logic {
            get {
                return Underlying.Get<long>(BytePtr + 72);
            }
            set {
                Underlying.Set<long>(BytePtr + 72, value);
            }
        }
        public long input_handling_pcb018h {
            get {
                return Underlying.Get<long>(BytePtr + 80);
            }
            set {
                Underlying.Set<long>(BytePtr + 80, value);
            }
        }
        public long input_handling_pcb018j {
            get {
                return Underlying.Get<long>(BytePtr + 88);
            }
            set {
                Underlying.Set<long>(BytePtr + 88, value);
            }
        }
        public long copy_vars_before_ftick_00 {
            get {
                return Underlying.Get<long>(BytePtr + 96);
            }
            set {
                Underlying.Set<long>(BytePtr + 96, value);
            }
        }
        public long copy_vars_just_before_c2c_tx_ftick15 {
            get {
                return Underlying.Get<long>(BytePtr + 104);
            }
            set {
                Underlying.Set<long>(BytePtr + 104, value);
            }
        }
        public long logic {
            get {
                return Underlying.Get<long>(BytePtr + 112);
            }
            set {
                Underlying.Set<long>(BytePtr + 112, value);
            }
        }
        public long main_loop {
            get {
                return Underlying.Get<long>(BytePtr + 120);
            }
            set {
                Underlying.Set<long>(BytePtr + 120, value);
            }
        }
        public LogicHeaderCommon(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) {
            // A bit offset of 192 is byte 24, after the 24 bytes of scalar fields. Adding bitIdx
            // keeps the array aligned with where this record begins in the buffer.
            logic_sha_Validate = new ArrayWrapper<byte>(192 + bitIdx, underlying, 16);
        }
        public LogicHeaderCommon() : this(new byte[SizeBytes], 0) {
        }
    }
}
