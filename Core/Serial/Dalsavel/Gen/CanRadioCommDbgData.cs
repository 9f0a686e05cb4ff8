/*
 * Typed views over a byte buffer for three fixed-layout debug records. Each class passes its
 * buffer and starting bit offset to StructWrapper and builds its array wrappers at fixed bit
 * offsets in the constructor. Scalar fields are read and written in place through the buffer. The
 * parameterless constructors allocate a zeroed buffer of exactly SizeBytes and place the record at
 * offset 0.
 */
using Util;

namespace Serial.Dalsavel.Gen
{
    public class CanRadioCommDbgData : StructWrapper
    {
        /// <summary>
        /// Hides the base constants: 384 bits is three 16-byte arrays of 128 bits each, and
        /// SizeBytesLocal hands the byte form to the base.
        /// </summary>
        public new const int SizeBits = 384;
        public new const int SizeBytes = 48;
        public CanRadioCommDbgData(System.Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            // Array offsets are in bits and are shifted by bitIdx, so the record can sit anywhere
            // inside a larger buffer; each byte array spans 128 bits, giving starts of 0, 128 and
            // 256.
            direct_lost_frames_in_row = new Util.ArrayWrapper<byte>(0 + bitIdx, underlying, new int[]{16});
            glb_memgrp_delays = new Util.ArrayWrapper<byte>(128 + bitIdx, underlying, new int[]{16});
            lqi = new Util.ArrayWrapper<byte>(256 + bitIdx, underlying, new int[]{16});        }
        public CanRadioCommDbgData() : this(new System.Memory<byte>(new byte[48]), 0) { }

        protected override int SizeBytesLocal => SizeBytes;

        public Util.ArrayWrapper<byte> direct_lost_frames_in_row { get; }

        public Util.ArrayWrapper<byte> glb_memgrp_delays { get; }

        public Util.ArrayWrapper<byte> lqi { get; }
    }
    public class CanRadioCommDbgData_BB : StructWrapper
    {
        /// <summary>
        /// Each 16 by 8 array of uint holds 128 elements of 32 bits, or 4096 bits, so the three
        /// arrays start at 0, 4096 and 8192 and end at 12288.
        /// </summary>
        public new const int SizeBits = 12288;
        public new const int SizeBytes = 1536;
        public CanRadioCommDbgData_BB(System.Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            direct_lost_frames_in_row = new Util.ArrayWrapper<uint>(0 + bitIdx, underlying, new int[]{16, 8});
            glb_memgrp_delays = new Util.ArrayWrapper<uint>(4096 + bitIdx, underlying, new int[]{16, 8});
            lqi = new Util.ArrayWrapper<uint>(8192 + bitIdx, underlying, new int[]{16, 8});        }
        public CanRadioCommDbgData_BB() : this(new System.Memory<byte>(new byte[1536]), 0) { }

        protected override int SizeBytesLocal => SizeBytes;

        public Util.ArrayWrapper<uint> direct_lost_frames_in_row { get; }

        public Util.ArrayWrapper<uint> glb_memgrp_delays { get; }

        public Util.ArrayWrapper<uint> lqi { get; }
    }
    public class CanRadioPrimaryDebugData : StructWrapper
    {
        public new const int SizeBits = 256;
        public new const int SizeBytes = 32;
        public CanRadioPrimaryDebugData(System.Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            // The scalar fields below take bytes 0 to 15 (bits 0 to 127), so the LED array starts
            // at bit 128 and its 8 bytes end at bit 192, where the two uints fill the record to
            // 256 bits.
            led_indication = new Util.ArrayWrapper<byte>(128 + bitIdx, underlying, new int[]{8});
            dummy = new Util.ArrayWrapper<uint>(192 + bitIdx, underlying, new int[]{2});        }
        public CanRadioPrimaryDebugData() : this(new System.Memory<byte>(new byte[32]), 0) { }

        protected override int SizeBytesLocal => SizeBytes;

        public uint networkd_id
        {
            // Scalars are addressed in bytes from BytePtr rather than in bits, at offsets 0, 4, 8,
            // 12 and 14 to match their widths.
            get => Underlying.Get<uint>(BytePtr);
            set => Underlying.Set<uint>(BytePtr, value);
        }

        public uint my_serial_nr
        {
            get => Underlying.Get<uint>(BytePtr + 4);
            set => Underlying.Set<uint>(BytePtr + 4, value);
        }

        public uint rtc_ms
        {
            get => Underlying.Get<uint>(BytePtr + 8);
            set => Underlying.Set<uint>(BytePtr + 8, value);
        }

        public ushort can1_access
        {
            get => Underlying.Get<ushort>(BytePtr + 12);
            set => Underlying.Set<ushort>(BytePtr + 12, value);
        }

        public ushort can2_access
        {
            get => Underlying.Get<ushort>(BytePtr + 14);
            set => Underlying.Set<ushort>(BytePtr + 14, value);
        }

        public Util.ArrayWrapper<byte> led_indication { get; }

        public Util.ArrayWrapper<uint> dummy { get; }
    }
}
