/*
 * Gives typed read and write access to fixed binary layouts stored in a byte buffer. Each class
 * extends StructWrapper and maps its properties onto fixed offsets from its start. Scalar fields
 * read and write through Underlying at byte offsets from BytePtr. Array fields are ArrayWrapper
 * views created in the constructor at bit offsets from bitIdx. Classes share no state except the
 * memory handed to them. Several wrappers built over one Memory<byte> see each other's writes,
 * while the parameterless constructors give each object a private zeroed buffer.
 */
using System;
using Protos;
using Util;

namespace Util.c3.EmulInterface
{
    /// <summary>
    /// Three 16-element ushort arrays sit back to back, followed by one ushort. Each array takes 16
    /// × 16 = 256 bits, so they start at bits 0, 256 and 512. link_ok then fills bits 768–783, and
    /// the layout ends at 784, which is SizeBits.
    /// </summary>
    public class MemgroupSetRadioOrCAN : StructWrapper
    {
        public const int SizeBits = 784;
        /// <summary>
        /// Integer division, so 784 / 8 = 98 bytes. The result is exact only while SizeBits is a
        /// multiple of 8; otherwise the buffer from the parameterless constructor would lose the
        /// remaining bits.
        /// </summary>
        public const int SizeBytes = SizeBits / 8;
        /// <summary>
        /// Reports the byte size to the base class, so it must stay equal to the end of the last
        /// field.
        /// </summary>
        protected override int SizeBytesLocal => SizeBytes;
        private readonly ArrayWrapper<ushort> _raw;
        public ArrayWrapper<ushort> raw
        {
            get
            {
                // If the backing field is null, the null-coalescing throw raises
                // InvalidOperationException at this read rather than returning null. The
                // constructor assigns the field before any caller can read it.
                return _raw ?? throw new System.InvalidOperationException(@"[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt16> Util.c3.EmulInterface.MemgroupSetRadioOrCAN::raw()' is null.");
            }
        }
        private readonly ArrayWrapper<ushort> _mem;
        public ArrayWrapper<ushort> mem
        {
            get
            {
                return _mem ?? throw new System.InvalidOperationException(@"[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt16> Util.c3.EmulInterface.MemgroupSetRadioOrCAN::mem()' is null.");
            }
        }
        private readonly ArrayWrapper<ushort> _age;
        public ArrayWrapper<ushort> age
        {
            get
            {
                return _age ?? throw new System.InvalidOperationException(@"[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt16> Util.c3.EmulInterface.MemgroupSetRadioOrCAN::age()' is null.");
            }
        }
        public ushort link_ok
        {
            // Scalars are addressed in bytes from BytePtr, but arrays are addressed in bits from
            // bitIdx. Byte 96 is bit 768, immediately after age (512 + 256), so moving either
            // field means converting between the two units.
            get => Underlying.Get<ushort>(BytePtr + 96);
            set => Underlying.Set<ushort>(BytePtr + 96, value);
        }
        // For inline initialization
        public MemgroupSetRadioOrCAN(System.Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            // The offsets are added to bitIdx, so a struct placed at bit 800 puts raw at 800, mem
            // at 1056 and age at 1312. Each ArrayWrapper is built over the caller's Memory<byte>,
            // which is a view and not a copy, so writes through the arrays land in that shared
            // buffer.
            _raw = new ArrayWrapper<ushort>(bitIdx + 0, underlying, new[] { 16 });
            _mem = new ArrayWrapper<ushort>(bitIdx + 256, underlying, new[] { 16 });
            _age = new ArrayWrapper<ushort>(bitIdx + 512, underlying, new[] { 16 });
        }
        /// <summary>
        /// Allocates a fresh zeroed array of SizeBytes and wraps it at bit 0. Every field reads
        /// zero until it is set, and no other object shares this buffer.
        /// </summary>
        public MemgroupSetRadioOrCAN() : this(new System.Memory<byte>(new byte[SizeBytes]), 0) {}
    }
    /// <summary>
    /// A one-byte layout whose only field is at offset 0.
    /// </summary>
    public class MemoryCard : StructWrapper
    {
        public const int SizeBits = 8;
        public const int SizeBytes = SizeBits / 8;
        protected override int SizeBytesLocal => SizeBytes;
        public byte dummy
        {
            // Indexing the Span is bounds-checked, so a BytePtr at or past the end of the buffer
            // throws IndexOutOfRangeException instead of reading other memory.
            get => Underlying.Span[BytePtr + 0];
            set => Underlying.Span[BytePtr + 0] = (value);
        }
        // For inline initialization
        public MemoryCard(System.Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
        }
        public MemoryCard() : this(new System.Memory<byte>(new byte[SizeBytes]), 0) {}
    }
    /// <summary>
    /// Four single-byte fields at offsets 0 to 3, which gives 4 × 8 = 32 bits, so no field needs
    /// more than one byte read.
    /// </summary>
    public class MemoryCardNew : StructWrapper
    {
        public const int SizeBits = 32;
        public const int SizeBytes = SizeBits / 8;
        protected override int SizeBytesLocal => SizeBytes;
        public byte is_present
        {
            get => Underlying.Span[BytePtr + 0];
            set => Underlying.Span[BytePtr + 0] = (value);
        }
        public byte a
        {
            get => Underlying.Span[BytePtr + 1];
            set => Underlying.Span[BytePtr + 1] = (value);
        }
        public byte b
        {
            get => Underlying.Span[BytePtr + 2];
            set => Underlying.Span[BytePtr + 2] = (value);
        }
        public byte c
        {
            get => Underlying.Span[BytePtr + 3];
            set => Underlying.Span[BytePtr + 3] = (value);
        }
        // For inline initialization
        public MemoryCardNew(System.Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
        }
        public MemoryCardNew() : this(new System.Memory<byte>(new byte[SizeBytes]), 0) {}
    }
    /// <summary>
    /// Two 16-element ushort arrays (256 bits each) are followed by two 4-element ushort arrays (64
    /// bits each). Together they fill bits 0–639, matching SizeBits = 640 and SizeBytes = 80.
    /// </summary>
    public class MemoryNonsafe : StructWrapper
    {
        public const int SizeBits = 640;
        public const int SizeBytes = SizeBits / 8;
        protected override int SizeBytesLocal => SizeBytes;
        private readonly ArrayWrapper<ushort> _globalMems;
        public ArrayWrapper<ushort> global_mems
        {
            get
            {
                return _globalMems ?? throw new System.InvalidOperationException(@"[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt16> Util.c3.EmulInterface.MemoryNonsafe::global_mems()' is null.");
            }
        }
        private readonly ArrayWrapper<ushort> _simpleCan;
        public ArrayWrapper<ushort> simple_can
        {
            get
            {
                return _simpleCan ?? throw new System.InvalidOperationException(@"[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt16> Util.c3.EmulInterface.MemoryNonsafe::simple_can()' is null.");
            }
        }
        private readonly ArrayWrapper<ushort> _gbcTx;
        public ArrayWrapper<ushort> gbc_tx
        {
            get
            {
                return _gbcTx ?? throw new System.InvalidOperationException(@"[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt16> Util.c3.EmulInterface.MemoryNonsafe::gbc_tx()' is null.");
            }
        }
        private readonly ArrayWrapper<ushort> _gbcRx;
        public ArrayWrapper<ushort> gbc_rx
        {
            get
            {
                return _gbcRx ?? throw new System.InvalidOperationException(@"[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt16> Util.c3.EmulInterface.MemoryNonsafe::gbc_rx()' is null.");
            }
        }
        // For inline initialization
        public MemoryNonsafe(System.Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            _globalMems = new ArrayWrapper<ushort>(bitIdx + 0, underlying, new[] { 16 });
            _simpleCan = new ArrayWrapper<ushort>(bitIdx + 256, underlying, new[] { 16 });
            // The shorter arrays hold 4 × 16 = 64 bits, so gbc_rx starts at 512 + 64 = 576 and
            // ends at 576 + 64 = 640, the end of the layout.
            _gbcTx = new ArrayWrapper<ushort>(bitIdx + 512, underlying, new[] { 4 });
            _gbcRx = new ArrayWrapper<ushort>(bitIdx + 576, underlying, new[] { 4 });
        }
        public MemoryNonsafe() : this(new System.Memory<byte>(new byte[SizeBytes]), 0) {}
    }
    /// <summary>
    /// Two 16 × 2 ushort arrays and one 16-element ushort array are laid out contiguously from bit
    /// 0 to bit 1280 (160 bytes).
    /// </summary>
    public class MemoryStatistics : StructWrapper
    {
        public const int SizeBits = 1280;
        public const int SizeBytes = SizeBits / 8;
        protected override int SizeBytesLocal => SizeBytes;
        private readonly ArrayWrapper<ushort> _minTmoDirect;
        public ArrayWrapper<ushort> min_tmo_direct
        {
            get
            {
                return _minTmoDirect ?? throw new System.InvalidOperationException(@"[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt16> Util.c3.EmulInterface.MemoryStatistics::min_tmo_direct()' is null.");
            }
        }
        private readonly ArrayWrapper<ushort> _minTmoTotal;
        public ArrayWrapper<ushort> min_tmo_total
        {
            get
            {
                return _minTmoTotal ?? throw new System.InvalidOperationException(@"[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt16> Util.c3.EmulInterface.MemoryStatistics::min_tmo_total()' is null.");
            }
        }
        private readonly ArrayWrapper<ushort> _minTmoSimplecan;
        public ArrayWrapper<ushort> min_tmo_simplecan
        {
            get
            {
                return _minTmoSimplecan ?? throw new System.InvalidOperationException(@"[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt16> Util.c3.EmulInterface.MemoryStatistics::min_tmo_simplecan()' is null.");
            }
        }
        // For inline initialization
        public MemoryStatistics(System.Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            // A 16 × 2 shape holds 32 ushorts, or 512 bits, so each two-dimensional array starts
            // 512 bits after the previous one. min_tmo_simplecan is one-dimensional with 256 bits,
            // so 1024 + 256 = 1280 closes the layout.
            _minTmoDirect = new ArrayWrapper<ushort>(bitIdx + 0, underlying, new[] { 16, 2 });
            _minTmoTotal = new ArrayWrapper<ushort>(bitIdx + 512, underlying, new[] { 16, 2 });
            _minTmoSimplecan = new ArrayWrapper<ushort>(bitIdx + 1024, underlying, new[] { 16 });
        }
        public MemoryStatistics() : this(new System.Memory<byte>(new byte[SizeBytes]), 0) {}
    }
    /// <summary>
    /// The layout is: a byte at 0, a byte at 1, a ushort at 2–3, 16 ushorts from byte 4 (bit 32),
    /// 16 ushorts from byte 36 (bit 288), a uint at bytes 68–71, then 16 uints from byte 72 (bit
    /// 576). That ends at byte 136, or bit 1088.
    /// </summary>
    public class PreRadioPacket : StructWrapper
    {
        public const int SizeBits = 1088;
        public const int SizeBytes = SizeBits / 8;
        protected override int SizeBytesLocal => SizeBytes;
        public byte radio_channel
        {
            get => Underlying.Span[BytePtr + 0];
            set => Underlying.Span[BytePtr + 0] = (value);
        }
        /// <summary>
        /// Fills byte 1 so that my_slot starts at byte 2. Writing it changes only that byte.
        /// </summary>
        public byte _pad1
        {
            get => Underlying.Span[BytePtr + 1];
            set => Underlying.Span[BytePtr + 1] = (value);
        }
        public ushort my_slot
        {
            get => Underlying.Get<ushort>(BytePtr + 2);
            set => Underlying.Set<ushort>(BytePtr + 2, value);
        }
        private readonly ArrayWrapper<ushort> _invMems;
        public ArrayWrapper<ushort> inv_mems
        {
            get
            {
                return _invMems ?? throw new System.InvalidOperationException(@"[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt16> Util.c3.EmulInterface.PreRadioPacket::inv_mems()' is null.");
            }
        }
        private readonly ArrayWrapper<ushort> _invDelays;
        public ArrayWrapper<ushort> inv_delays
        {
            get
            {
                return _invDelays ?? throw new System.InvalidOperationException(@"[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt16> Util.c3.EmulInterface.PreRadioPacket::inv_delays()' is null.");
            }
        }
        public uint cfg_id
        {
            // Byte 68 is bit 544, which is where inv_delays ends (288 + 256). The field runs to
            // byte 72, which is bit 576, where serial_nrs begins.
            get => Underlying.Get<uint>(BytePtr + 68);
            set => Underlying.Set<uint>(BytePtr + 68, value);
        }
        private readonly ArrayWrapper<uint> _serialNrs;
        public ArrayWrapper<uint> serial_nrs
        {
            get
            {
                return _serialNrs ?? throw new System.InvalidOperationException(@"[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Util.c3.EmulInterface.PreRadioPacket::serial_nrs()' is null.");
            }
        }
        // For inline initialization
        public PreRadioPacket(System.Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            _invMems = new ArrayWrapper<ushort>(bitIdx + 32, underlying, new[] { 16 });
            _invDelays = new ArrayWrapper<ushort>(bitIdx + 288, underlying, new[] { 16 });
            // Holds uint elements, so 16 × 32 = 512 bits, and 576 + 512 = 1088 = SizeBits.
            _serialNrs = new ArrayWrapper<uint>(bitIdx + 576, underlying, new[] { 16 });
        }
        public PreRadioPacket() : this(new System.Memory<byte>(new byte[SizeBytes]), 0) {}
    }
    /// <summary>
    /// A uint at bytes 0–3 is followed by 16 ushorts from bit 32 and 16 single bytes from bit 288.
    /// Here inv_delays holds bytes rather than ushorts, so it takes 128 bits and the layout ends at
    /// 288 + 128 = 416.
    /// </summary>
    public class PreRadioPacketChaskey : StructWrapper
    {
        public const int SizeBits = 416;
        public const int SizeBytes = SizeBits / 8;
        protected override int SizeBytesLocal => SizeBytes;
        public uint frame_counter_40bit_upper32
        {
            get => Underlying.Get<uint>(BytePtr + 0);
            set => Underlying.Set<uint>(BytePtr + 0, value);
        }
        private readonly ArrayWrapper<ushort> _invMems;
        public ArrayWrapper<ushort> inv_mems
        {
            get
            {
                return _invMems ?? throw new System.InvalidOperationException(@"[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt16> Util.c3.EmulInterface.PreRadioPacketChaskey::inv_mems()' is null.");
            }
        }
        private readonly ArrayWrapper<byte> _invDelays;
        public ArrayWrapper<byte> inv_delays
        {
            get
            {
                return _invDelays ?? throw new System.InvalidOperationException(@"[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.Byte> Util.c3.EmulInterface.PreRadioPacketChaskey::inv_delays()' is null.");
            }
        }
        // For inline initialization
        public PreRadioPacketChaskey(System.Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            _invMems = new ArrayWrapper<ushort>(bitIdx + 32, underlying, new[] { 16 });
            _invDelays = new ArrayWrapper<byte>(bitIdx + 288, underlying, new[] { 16 });
        }
        public PreRadioPacketChaskey() : this(new System.Memory<byte>(new byte[SizeBytes]), 0) {}
    }
    /// <summary>
    /// A one-byte layout whose only field is at offset 0.
    /// </summary>
    public class RadioDMA : StructWrapper
    {
        public const int SizeBits = 8;
        public const int SizeBytes = SizeBits / 8;
        protected override int SizeBytesLocal => SizeBytes;
        public byte dummy
        {
            get => Underlying.Span[BytePtr + 0];
            set => Underlying.Span[BytePtr + 0] = (value);
        }
        // For inline initialization
        public RadioDMA(System.Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
        }
        public RadioDMA() : this(new System.Memory<byte>(new byte[SizeBytes]), 0) {}
    }
    /// <summary>
    /// A signed byte sits at 0 and a byte at 1; no property reads bytes 2 and 3. Three uint
    /// counters follow at 4, 8 and 12, giving 16 bytes, or 128 bits.
    /// </summary>
    public class RadioDbgCPU2 : StructWrapper
    {
        public const int SizeBits = 128;
        public const int SizeBytes = SizeBits / 8;
        protected override int SizeBytesLocal => SizeBytes;
        public sbyte last_packet_rssi
        {
            // Reads the byte as signed, so stored values above 127 come back negative; a stored
            // 200 reads as −56.
            get => Underlying.Get<sbyte>(BytePtr + 0);
            set => Underlying.Set<sbyte>(BytePtr + 0, value);
        }
        public byte last_packet_crc_info
        {
            get => Underlying.Span[BytePtr + 1];
            set => Underlying.Span[BytePtr + 1] = (value);
        }
        public uint rx_bad_pkt_len1_counter
        {
            get => Underlying.Get<uint>(BytePtr + 4);
            set => Underlying.Set<uint>(BytePtr + 4, value);
        }
        public uint rx_bad_pkt_len2_counter
        {
            get => Underlying.Get<uint>(BytePtr + 8);
            set => Underlying.Set<uint>(BytePtr + 8, value);
        }
        public uint rx_bad_hw_crc_counter
        {
            get => Underlying.Get<uint>(BytePtr + 12);
            set => Underlying.Set<uint>(BytePtr + 12, value);
        }
        // For inline initialization
        public RadioDbgCPU2(System.Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
        }
        public RadioDbgCPU2() : this(new System.Memory<byte>(new byte[SizeBytes]), 0) {}
    }
    /// <summary>
    /// Two single-byte fields at offsets 0 and 1, giving 16 bits.
    /// </summary>
    public class RadioDropProbability : StructWrapper
    {
        public const int SizeBits = 16;
        public const int SizeBytes = SizeBits / 8;
        protected override int SizeBytesLocal => SizeBytes;
        public byte sfd
        {
            get => Underlying.Span[BytePtr + 0];
            set => Underlying.Span[BytePtr + 0] = (value);
        }
        public byte crc
        {
            get => Underlying.Span[BytePtr + 1];
            set => Underlying.Span[BytePtr + 1] = (value);
        }
        // For inline initialization
        public RadioDropProbability(System.Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
        }
        public RadioDropProbability() : this(new System.Memory<byte>(new byte[SizeBytes]), 0) {}
    }
    /// <summary>
    /// Four one-byte fields at 0–3 are followed by two uints at 4–7 and 8–11, giving 12 bytes, or
    /// 96 bits.
    /// </summary>
    public class RadioEnterConfigModePacket : StructWrapper
    {
        public const int SizeBits = 96;
        public const int SizeBytes = SizeBits / 8;
        protected override int SizeBytesLocal => SizeBytes;
        public byte length
        {
            get => Underlying.Span[BytePtr + 0];
            set => Underlying.Span[BytePtr + 0] = (value);
        }
        public RADIO_PKT_MAIN_TYPE main_type
        {
            // The enum lives in one byte. Any stored byte is cast to the enum whether or not it
            // matches a named member, and on write the (byte) cast keeps only the low eight bits
            // in the default unchecked context.
            get => (RADIO_PKT_MAIN_TYPE)Underlying.Get<byte>(BytePtr + 1);
            set => Underlying.Set<byte>(BytePtr + 1, (byte)value);
        }
        public RADIO_ENTER_CFG_FLAGS enter_cfg_flags
        {
            get => (RADIO_ENTER_CFG_FLAGS)Underlying.Get<byte>(BytePtr + 2);
            set => Underlying.Set<byte>(BytePtr + 2, (byte)value);
        }
        public byte new_channel
        {
            get => Underlying.Span[BytePtr + 3];
            set => Underlying.Span[BytePtr + 3] = (value);
        }
        public uint id_or_nwid
        {
            get => Underlying.Get<uint>(BytePtr + 4);
            set => Underlying.Set<uint>(BytePtr + 4, value);
        }
        public uint password
        {
            get => Underlying.Get<uint>(BytePtr + 8);
            set => Underlying.Set<uint>(BytePtr + 8, value);
        }
        // For inline initialization
        public RadioEnterConfigModePacket(System.Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
        }
        public RadioEnterConfigModePacket() : this(new System.Memory<byte>(new byte[SizeBytes]), 0) {}
    }
    /// <summary>
    /// Four one-byte fields at 0–3 are followed by a uint at 4–7, giving 8 bytes.
    /// </summary>
    public class RadioCynotoState : StructWrapper
    {
        public const int SizeBits = 64;
        public const int SizeBytes = SizeBits / 8;
        protected override int SizeBytesLocal => SizeBytes;
        public byte radio_tx_ptr
        {
            get => Underlying.Span[BytePtr + 0];
            set => Underlying.Span[BytePtr + 0] = (value);
        }
        public byte last_counter
        {
            get => Underlying.Span[BytePtr + 1];
            set => Underlying.Span[BytePtr + 1] = (value);
        }
        public byte resend
        {
            get => Underlying.Span[BytePtr + 2];
            set => Underlying.Span[BytePtr + 2] = (value);
        }
        public byte ack_dtz
        {
            get => Underlying.Span[BytePtr + 3];
            set => Underlying.Span[BytePtr + 3] = (value);
        }
        public uint ack_tmo
        {
            get => Underlying.Get<uint>(BytePtr + 4);
            set => Underlying.Set<uint>(BytePtr + 4, value);
        }
        // For inline initialization
        public RadioCynotoState(System.Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
        }
        public RadioCynotoState() : this(new System.Memory<byte>(new byte[SizeBytes]), 0) {}
    }
    /// <summary>
    /// Two shorts at 0 and 2 are followed by a uint at 4, giving 8 bytes.
    /// </summary>
    public class RadioMainState : StructWrapper
    {
        public const int SizeBits = 64;
        public const int SizeBytes = SizeBits / 8;
        protected override int SizeBytesLocal => SizeBytes;
        /// <summary>
        /// Signed 16-bit, so negative values round-trip unchanged.
        /// </summary>
        public short current_tx_power
        {
            get => Underlying.Get<short>(BytePtr + 0);
            set => Underlying.Set<short>(BytePtr + 0, value);
        }
        public short _pad
        {
            get => Underlying.Get<short>(BytePtr + 2);
            set => Underlying.Set<short>(BytePtr + 2, value);
        }
        public uint time_left_to_scan_again
        {
            get => Underlying.Get<uint>(BytePtr + 4);
            set => Underlying.Set<uint>(BytePtr + 4, value);
        }
        // For inline initialization
        public RadioMainState(System.Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
        }
        public RadioMainState() : this(new System.Memory<byte>(new byte[SizeBytes]), 0) {}
    }
    /// <summary>
    /// An enum byte at 0 and plain bytes at 1 and 2 come first; no property reads byte 3. A uint
    /// follows at 4–7.
    /// </summary>
    public class RadioMainStateOld : StructWrapper
    {
        public const int SizeBits = 64;
        public const int SizeBytes = SizeBits / 8;
        protected override int SizeBytesLocal => SizeBytes;
        public RADIO_MAIN_OP_MODE opMode
        {
            // Any stored byte comes back as this enum type even if no member has that value.
            get => (RADIO_MAIN_OP_MODE)Underlying.Get<byte>(BytePtr + 0);
            set => Underlying.Set<byte>(BytePtr + 0, (byte)value);
        }
        public byte handledRadioPacket
        {
            get => Underlying.Span[BytePtr + 1];
            set => Underlying.Span[BytePtr + 1] = (value);
        }
        public byte nrmlPacketSizeExclCRC16
        {
            get => Underlying.Span[BytePtr + 2];
            set => Underlying.Span[BytePtr + 2] = (value);
        }
        public uint ftckFramePeriod
        {
            get => Underlying.Get<uint>(BytePtr + 4);
            set => Underlying.Set<uint>(BytePtr + 4, value);
        }
        // For inline initialization
        public RadioMainStateOld(System.Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
        }
        public RadioMainStateOld() : this(new System.Memory<byte>(new byte[SizeBytes]), 0) {}
    }
    /// <summary>
    /// Eight 4-byte fields fill bytes 0–31, cpu is at 32 and state at 33, no property reads bytes
    /// 34–35, and flash_error_code occupies 36–39. That totals 40 bytes, or 320 bits.
    /// </summary>
    public class RadioMisc_FlashInfo : StructWrapper
    {
        public const int SizeBits = 320;
        public const int SizeBytes = SizeBits / 8;
        protected override int SizeBytesLocal => SizeBytes;
        public uint flasher_magic_val
        {
            get => Underlying.Get<uint>(BytePtr + 0);
            set => Underlying.Set<uint>(BytePtr + 0, value);
        }
        public uint reset_magic
        {
            get => Underlying.Get<uint>(BytePtr + 4);
            set => Underlying.Set<uint>(BytePtr + 4, value);
        }
        public uint flash_dst_addr
        {
            get => Underlying.Get<uint>(BytePtr + 8);
            set => Underlying.Set<uint>(BytePtr + 8, value);
        }
        public uint source_data_addr
        {
            get => Underlying.Get<uint>(BytePtr + 12);
            set => Underlying.Set<uint>(BytePtr + 12, value);
        }
        public uint len
        {
            get => Underlying.Get<uint>(BytePtr + 16);
            set => Underlying.Set<uint>(BytePtr + 16, value);
        }
        public uint rx_crc
        {
            get => Underlying.Get<uint>(BytePtr + 20);
            set => Underlying.Set<uint>(BytePtr + 20, value);
        }
        public uint calc_crc
        {
            get => Underlying.Get<uint>(BytePtr + 24);
            set => Underlying.Set<uint>(BytePtr + 24, value);
        }
        /// <summary>
        /// Signed int, unlike the uint fields around it, so negative values read back as negative.
        /// </summary>
        public int other_cpu_last_ret
        {
            get => Underlying.Get<int>(BytePtr + 28);
            set => Underlying.Set<int>(BytePtr + 28, value);
        }
        public byte cpu
        {
            get => Underlying.Span[BytePtr + 32];
            set => Underlying.Span[BytePtr + 32] = (value);
        }
        public MISC_BL_FLASH_CPU_STATE state
        {
            // The enum is stored in a single byte, so on write only the low eight bits of the enum
            // value are kept.
            get => (MISC_BL_FLASH_CPU_STATE)Underlying.Get<byte>(BytePtr + 33);
            set => Underlying.Set<byte>(BytePtr + 33, (byte)value);
        }
        public int flash_error_code
        {
            get => Underlying.Get<int>(BytePtr + 36);
            set => Underlying.Set<int>(BytePtr + 36, value);
        }
        // For inline initialization
        public RadioMisc_FlashInfo(System.Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
        }
        public RadioMisc_FlashInfo() : this(new System.Memory<byte>(new byte[SizeBytes]), 0) {}
    }
    /// <summary>
    /// An int at 0, uints at 4 and 8, and an enum byte at 12. No bytes follow the last field, so
    /// the size is 13 bytes, or 104 bits, and is not rounded up.
    /// </summary>
    public class RadioMisc_FlasherStatus : StructWrapper
    {
        public const int SizeBits = 104;
        public const int SizeBytes = SizeBits / 8;
        protected override int SizeBytesLocal => SizeBytes;
        public FLASHER_RET_CODE ret_code
        {
            // Unlike the byte-backed enums in this file, this one is stored as a 4-byte int. The
            // cast back to FLASHER_RET_CODE does not check that the value is a defined member.
            get => (FLASHER_RET_CODE)Underlying.Get<int>(BytePtr + 0);
            set => Underlying.Set<int>(BytePtr + 0, (int)value);
        }
        public uint total_len
        {
            get => Underlying.Get<uint>(BytePtr + 4);
            set => Underlying.Set<uint>(BytePtr + 4, value);
        }
        public uint completed_len
        {
            get => Underlying.Get<uint>(BytePtr + 8);
            set => Underlying.Set<uint>(BytePtr + 8, value);
        }
        public CPU2_FLASHER_STATE flasher_state
        {
            // Stored in one byte at offset 12, the last byte of the layout.
            get => (CPU2_FLASHER_STATE)Underlying.Get<byte>(BytePtr + 12);
            set => Underlying.Set<byte>(BytePtr + 12, (byte)value);
        }
        // For inline initialization
        public RadioMisc_FlasherStatus(System.Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
        }
        public RadioMisc_FlasherStatus() : this(new System.Memory<byte>(new byte[SizeBytes]), 0) {}
    }
    /// <summary>
    /// A signed int at 0 is followed by a uint at 4, giving 8 bytes.
    /// </summary>
    public class RadioMisc_GeneralStatus : StructWrapper
    {
        public const int SizeBits = 64;
        public const int SizeBytes = SizeBits / 8;
        protected override int SizeBytesLocal => SizeBytes;
        public int code
        {
            get => Underlying.Get<int>(BytePtr + 0);
            set => Underlying.Set<int>(BytePtr + 0, value);
        }
        public uint arg
        {
            get => Underlying.Get<uint>(BytePtr + 4);
            set => Underlying.Set<uint>(BytePtr + 4, value);
        }
        // For inline initialization
        public RadioMisc_GeneralStatus(System.Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
        }
        public RadioMisc_GeneralStatus() : this(new System.Memory<byte>(new byte[SizeBytes]), 0) {}
    }
    /// <summary>
    /// Eight one-byte fields at offsets 0 to 7, three of which are read through enum casts, giving
    /// 64 bits.
    /// </summary>
    public class RadioMisc_Header : StructWrapper
    {
        public const int SizeBits = 64;
        public const int SizeBytes = SizeBits / 8;
        protected override int SizeBytesLocal => SizeBytes;
        public byte length
        {
            get => Underlying.Span[BytePtr + 0];
            set => Underlying.Span[BytePtr + 0] = (value);
        }
        public RADIO_PKT_MAIN_TYPE main_type
        {
            get => (RADIO_PKT_MAIN_TYPE)Underlying.Get<byte>(BytePtr + 1);
            set => Underlying.Set<byte>(BytePtr + 1, (byte)value);
        }
        public RADIO_PKT_SUB_TYPE sub_type
        {
            get => (RADIO_PKT_SUB_TYPE)Underlying.Get<byte>(BytePtr + 2);
            set => Underlying.Set<byte>(BytePtr + 2, (byte)value);
        }
        public byte dst_id
        {
            get => Underlying.Span[BytePtr + 3];
            set => Underlying.Span[BytePtr + 3] = (value);
        }
        public byte jump
        {
            get => Underlying.Span[BytePtr + 4];
            set => Underlying.Span[BytePtr + 4] = (value);
        }
        public RADIO_MISC_FLAGS flags
        {
            // The byte is cast straight to RADIO_MISC_FLAGS, so combined bit values come back
            // exactly as stored.
            get => (RADIO_MISC_FLAGS)Underlying.Get<byte>(BytePtr + 5);
            set => Underlying.Set<byte>(BytePtr + 5, (byte)value);
        }
        public byte sequence_number
        {
            get => Underlying.Span[BytePtr + 6];
            set => Underlying.Span[BytePtr + 6] = (value);
        }
        public byte reserved
        {
            get => Underlying.Span[BytePtr + 7];
            set => Underlying.Span[BytePtr + 7] = (value);
        }
        // For inline initialization
        public RadioMisc_Header(System.Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
        }
        public RadioMisc_Header() : this(new System.Memory<byte>(new byte[SizeBytes]), 0) {}
    }
    /// <summary>
    /// A single uint at offset 0, giving 4 bytes, or 32 bits.
    /// </summary>
    public class RadioMisc_Ping : StructWrapper
    {
        public const int SizeBits = 32;
        public const int SizeBytes = SizeBits / 8;
        protected override int SizeBytesLocal => SizeBytes;
        public uint arg
        {
            get => Underlying.Get<uint>(BytePtr + 0);
            set => Underlying.Set<uint>(BytePtr + 0, value);
        }
        // For inline initialization
        public RadioMisc_Ping(System.Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
        }
        /// <summary>
        /// Allocates a private 4-byte zeroed buffer, so arg reads 0 until it is set.
        /// </summary>
        public RadioMisc_Ping() : this(new System.Memory<byte>(new byte[SizeBytes]), 0) {}
    }
}
