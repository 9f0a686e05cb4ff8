/*
 * Each class is a StructWrapper whose scalar properties read and write fixed byte offsets from
 * BytePtr in the Memory<Byte> it was given, so the values live only in that buffer. The
 * constructors build the nested records and arrays once, each at its own bit offset added to
 * bitIdx, and all of them get the same Memory. As a result, a chain such as EmulMemoryMapExternal,
 * EmulRadioCAN and RadioPacket addresses one block of bytes. The hex offset comments are byte
 * positions, constructor offsets are in bits (eight times larger), and each SizeBits equals
 * SizeBytes times eight. Each parameterless constructor allocates a zeroed array of exactly
 * SizeBytes and starts at bit 0.
 */
using System;
using Util;
using NullGuard;

namespace Util.c3.EmulInterface
{
    /// <summary>
    /// 216-byte record: two Int64 values, two headers, a UInt32 counter, flash info, five
    /// single-byte fields and a 2 × 64 byte table. The table ends at 0xD1, which leaves the last 7
    /// bytes before SizeBytes with no accessor.
    /// </summary>
    public class RadioMisc_State : StructWrapper
    {
        /// <summary>
        /// Reports this type's constant size to the base class; every class here overrides it the
        /// same way, so a layout change must update SizeBytes and SizeBits together and keep them
        /// at a 1:8 ratio.
        /// </summary>
        protected override int SizeBytesLocal
        {
            get { return SizeBytes; }
        }
        
        /* 0x0 */
        public Int64 rx_pkt
        {
            [return: NullGuard.AllowNull]
            get { return ByteArrayExtensions.Get<Int64>(Underlying, BytePtr + 0); }
            [param: AllowNull]
            set { ByteArrayExtensions.Set<Int64>(Underlying, BytePtr + 0, value); }
        }
        /* 0x8 */
        public Int64 tx_pkt
        {
            [return: NullGuard.AllowNull]
            get { return ByteArrayExtensions.Get<Int64>(Underlying, BytePtr + 8); }
            [param: AllowNull]
            set { ByteArrayExtensions.Set<Int64>(Underlying, BytePtr + 8, value); }
        }
        public const int SizeBits = 1728;
        public const int SizeBytes = 216;
        /// <summary>
        /// Assigned once in the constructor, so the getter returns the same child instance every
        /// time; to change the header, write through the child's own properties.
        /// </summary>
        readonly RadioMisc_Header _last_replied_header;
        /* 0x10 */
        public RadioMisc_Header last_replied_header
        {
            [NullGuard.ApplyNullability]
            get { return _last_replied_header; }
        }
        readonly RadioMisc_Header _last_rx_header;
        /* 0x18 */
        public RadioMisc_Header last_rx_header
        {
            [NullGuard.ApplyNullability]
            get { return _last_rx_header; }
        }
        /* 0x20 */
        public UInt32 rx_pkts_total
        {
            [return: NullGuard.AllowNull]
            get { return ByteArrayExtensions.Get<UInt32>(Underlying, BytePtr + 0x20); }
            [param: AllowNull]
            set { ByteArrayExtensions.Set<UInt32>(Underlying, BytePtr + 0x20, value); }
        }
        readonly RadioMisc_FlashInfo _flash_info;
        /* 0x24 */
        public RadioMisc_FlashInfo flash_info
        {
            [NullGuard.ApplyNullability]
            get { return _flash_info; }
        }
        /* 0x4C */
        public Byte enabled
        {
            [return: NullGuard.AllowNull]
            get { return Underlying.Span[BytePtr + 0x4C]; }
            [param: AllowNull]
            set { Underlying.Span[BytePtr + 0x4C] = value; }
        }
        /* 0x4D */
        public Byte session_id
        {
            [return: NullGuard.AllowNull]
            get { return Underlying.Span[BytePtr + 0x4D]; }
            [param: AllowNull]
            set { Underlying.Span[BytePtr + 0x4D] = value; }
        }
        /* 0x4E */
        public Byte want_tx
        {
            [return: NullGuard.AllowNull]
            get { return Underlying.Span[BytePtr + 0x4E]; }
            [param: AllowNull]
            set { Underlying.Span[BytePtr + 0x4E] = value; }
        }
        /* 0x4F */
        public Byte want_set_channel
        {
            [return: NullGuard.AllowNull]
            get { return Underlying.Span[BytePtr + 0x4F]; }
            [param: AllowNull]
            set { Underlying.Span[BytePtr + 0x4F] = value; }
        }
        /* 0x50 */
        public Byte in_fillbuffer_mode
        {
            [return: NullGuard.AllowNull]
            get { return Underlying.Span[BytePtr + 0x50]; }
            [param: AllowNull]
            set { Underlying.Span[BytePtr + 0x50] = value; }
        }
        readonly ArrayWrapper<Byte> _fillbuffer_bitfield;
        /* 0x51 */
        public ArrayWrapper<Byte> fillbuffer_bitfield
        {
            [NullGuard.ApplyNullability]
            get { return _fillbuffer_bitfield; }
        }
        public RadioMisc_State(Memory<Byte> underlying, Int32 bitIdx) : 
                base(underlying, bitIdx)
        {
            {
                // 128 bits is byte 0x10, right after the two Int64 fields; the next header starts
                // 64 bits later at 0x18, which limits this header to 8 bytes.
                Int32 newBitIdx = 128 + bitIdx;
                _last_replied_header = new RadioMisc_Header(underlying, newBitIdx);
            }
            {
                Int32 newBitIdx = 192 + bitIdx;
                _last_rx_header = new RadioMisc_Header(underlying, newBitIdx);
            }
            {
                // 288 bits = 36 bytes = 0x24, directly after the four bytes of rx_pkts_total at
                // 0x20; with enabled at 0x4C, flash_info can span at most 40 bytes.
                Int32 newBitIdx = 288 + bitIdx;
                _flash_info = new RadioMisc_FlashInfo(underlying, newBitIdx);
            }
            {
                Int32 newBitIdx = 648 + bitIdx;
                // Bit 648 is byte 0x51; the dimensions {2, 64} describe two rows of 64 bytes, 128
                // in all, ending at 0xD1.
                _fillbuffer_bitfield = new ArrayWrapper<Byte>(newBitIdx, underlying, new Int32[]{
                    2, 64
                });
            }
        }
        /// <summary>
        /// Standalone instance over a new zeroed 216-byte array at bit 0, so every field, including
        /// those of the nested headers and flash info, reads as zero until it is set.
        /// </summary>
        public RadioMisc_State() : this(new Byte[RadioMisc_State.SizeBytes], 0)
        {
        }
    }
    /// <summary>
    /// 132 bytes: an 8-entry packet array in the first 128 bytes, then four single-byte fields at
    /// 0x80–0x83 that exactly fill the size.
    /// </summary>
    public class SimpleCAN_DelayBuffer : StructWrapper
    {
        protected override int SizeBytesLocal
        {
            get { return SizeBytes; }
        }
        
        public const int SizeBits = 1056;
        public const int SizeBytes = 132;
        readonly CompoundArrayWrapper<SimpleCAN_DelayPacket> _packets;
        /* 0x0, 128 bytes */
        public CompoundArrayWrapper<SimpleCAN_DelayPacket> packets
        {
            [NullGuard.ApplyNullability]
            get { return _packets; }
        }
        /* 0x80 */
        public Byte head
        {
            [return: NullGuard.AllowNull]
            get { return Underlying.Span[BytePtr + 0x80]; }
            [param: AllowNull]
            set { Underlying.Span[BytePtr + 0x80] = value; }
        }
        /* 0x81 */
        public Byte tail_c2c_started
        {
            [return: NullGuard.AllowNull]
            get { return Underlying.Span[BytePtr + 0x81]; }
            [param: AllowNull]
            set { Underlying.Span[BytePtr + 0x81] = value; }
        }
        /* 0x82 */
        public Byte tail_c2c_ready
        {
            [return: NullGuard.AllowNull]
            get { return Underlying.Span[BytePtr + 0x82]; }
            [param: AllowNull]
            set { Underlying.Span[BytePtr + 0x82] = value; }
        }
        /* 0x83 */
        public Byte tail_normaltick
        {
            [return: NullGuard.AllowNull]
            get { return Underlying.Span[BytePtr + 0x83]; }
            [param: AllowNull]
            set { Underlying.Span[BytePtr + 0x83] = value; }
        }
        public SimpleCAN_DelayBuffer(Memory<Byte> underlying, Int32 bitIdx) : 
                base(underlying, bitIdx)
        {
            {
                Int32 newBitIdx = 0 + bitIdx;
                // Element size is in bits, as in EmulRadioCAN where RadioPacket.SizeBits is
                // passed: 128 bits is 16 bytes per SimpleCAN_DelayPacket, and 8 × 16 = 128 bytes,
                // which is why head sits at 0x80.
                Int32 _subsize = 128;
                _packets = new CompoundArrayWrapper<SimpleCAN_DelayPacket>(newBitIdx, _subsize, underlying, new Int32[]{
                    8
                });
            }
        }
        public SimpleCAN_DelayBuffer() : this(new Byte[SimpleCAN_DelayBuffer.SizeBytes], 0)
        {
        }
    }
    /// <summary>
    /// 128-byte packet whose six views all start at the same bit, so they overlap like a union: a
    /// write through nrml changes the bytes seen through u8, beginning, small, config and misc.
    /// </summary>
    public class RadioPacket : StructWrapper
    {
        protected override int SizeBytesLocal
        {
            get { return SizeBytes; }
        }
        
        public const int SizeBits = 1024;
        public const int SizeBytes = 128;
        readonly ArrayWrapper<Byte> _u8;
        /* 0x0 */
        public ArrayWrapper<Byte> u8
        {
            [NullGuard.ApplyNullability]
            get { return _u8; }
        }
        readonly RadioPacketBeginning _beginning;
        /* 0x0 */
        public RadioPacketBeginning beginning
        {
            [NullGuard.ApplyNullability]
            get { return _beginning; }
        }
        readonly RadioNormalPacket _nrml;
        /* 0x0 */
        public RadioNormalPacket nrml
        {
            [NullGuard.ApplyNullability]
            get { return _nrml; }
        }
        readonly RadioSmallPacket _small;
        /* 0x0 */
        public RadioSmallPacket small
        {
            [NullGuard.ApplyNullability]
            get { return _small; }
        }
        readonly RadioEnterConfigModePacket _config;
        /* 0x0 */
        public RadioEnterConfigModePacket config
        {
            [NullGuard.ApplyNullability]
            get { return _config; }
        }
        readonly RadioMisc_Packet _misc;
        /* 0x0 */
        public RadioMisc_Packet misc
        {
            [NullGuard.ApplyNullability]
            get { return _misc; }
        }
        public RadioPacket(Memory<Byte> underlying, Int32 bitIdx) : 
                base(underlying, bitIdx)
        {
            {
                Int32 newBitIdx = 0 + bitIdx;
                // Raw byte view over the whole packet, sized from SizeBytes so it follows the
                // constant if the size changes.
                _u8 = new ArrayWrapper<Byte>(newBitIdx, underlying, new Int32[]{
                    RadioPacket.SizeBytes
                });
            }
            {
                // Every remaining view uses offset 0; nothing here decides which interpretation
                // fits the current bytes.
                Int32 newBitIdx = 0 + bitIdx;
                _beginning = new RadioPacketBeginning(underlying, newBitIdx);
            }
            {
                Int32 newBitIdx = 0 + bitIdx;
                _nrml = new RadioNormalPacket(underlying, newBitIdx);
            }
            {
                Int32 newBitIdx = 0 + bitIdx;
                _small = new RadioSmallPacket(underlying, newBitIdx);
            }
            {
                Int32 newBitIdx = 0 + bitIdx;
                _config = new RadioEnterConfigModePacket(underlying, newBitIdx);
            }
            {
                Int32 newBitIdx = 0 + bitIdx;
                _misc = new RadioMisc_Packet(underlying, newBitIdx);
            }
        }
        public RadioPacket() : this(new Byte[RadioPacket.SizeBytes], 0)
        {
        }
    }
    /// <summary>
    /// 5400 bytes: a 16-packet array, counters at 0x800–0x813, a 64-entry per-node array and one
    /// byte at 0x1514, which leaves 3 bytes before SizeBytes.
    /// </summary>
    public class EmulRadioCAN : StructWrapper
    {
        protected override int SizeBytesLocal
        {
            get { return SizeBytes; }
        }
        
        public const int SizeBits = 43200;
        public const int SizeBytes = 5400;
        readonly CompoundArrayWrapper<RadioPacket> _radio_in_air_data;
        /* 0x0, 2048 bytes */
        public CompoundArrayWrapper<RadioPacket> radio_in_air_data
        {
            [NullGuard.ApplyNullability]
            get { return _radio_in_air_data; }
        }
        /* 0x800 */
        public Byte num_packet_in_fifo
        {
            [return: NullGuard.AllowNull]
            get { return Underlying.Span[BytePtr + 0x800]; }
            [param: AllowNull]
            set { Underlying.Span[BytePtr + 0x800] = value; }
        }
        /* 0x804 */
        public UInt32 num_tx_packets
        {
            [return: NullGuard.AllowNull]
            get { return ByteArrayExtensions.Get<UInt32>(Underlying, BytePtr + 0x804); }
            [param: AllowNull]
            set { ByteArrayExtensions.Set<UInt32>(Underlying, BytePtr + 0x804, value); }
        }
        /* 0x808 */
        public UInt32 dtz_received_pkt_age_16khz
        {
            [return: NullGuard.AllowNull]
            get { return ByteArrayExtensions.Get<UInt32>(Underlying, BytePtr + 0x808); }
            [param: AllowNull]
            set { ByteArrayExtensions.Set<UInt32>(Underlying, BytePtr + 0x808, value); }
        }
        /* 0x80C */
        public UInt16 dtz_sfd_received
        {
            [return: NullGuard.AllowNull]
            get { return ByteArrayExtensions.Get<UInt16>(Underlying, BytePtr + 0x80C); }
            [param: AllowNull]
            set { ByteArrayExtensions.Set<UInt16>(Underlying, BytePtr + 0x80C, value); }
        }
        /* 0x810 */
        public UInt32 tx_offset
        {
            [return: NullGuard.AllowNull]
            get { return ByteArrayExtensions.Get<UInt32>(Underlying, BytePtr + 0x810); }
            [param: AllowNull]
            set { ByteArrayExtensions.Set<UInt32>(Underlying, BytePtr + 0x810, value); }
        }
        readonly CompoundArrayWrapper<EmulRadioCANPerNode> _node_radio;
        /* 0x814, 3328 bytes */
        public CompoundArrayWrapper<EmulRadioCANPerNode> node_radio
        {
            [NullGuard.ApplyNullability]
            get { return _node_radio; }
        }
        /* 0x1514 */
        public Byte sfd_reception_probability
        {
            [return: NullGuard.AllowNull]
            get { return Underlying.Span[BytePtr + 0x1514]; }
            [param: AllowNull]
            set { Underlying.Span[BytePtr + 0x1514] = value; }
        }
        /// <summary>
        /// Both child arrays get the same Memory and differ only in their start bit, so they view
        /// disjoint ranges of one buffer.
        /// </summary>
        public EmulRadioCAN(Memory<Byte> underlying, Int32 bitIdx) : 
                base(underlying, bitIdx)
        {
            {
                Int32 newBitIdx = 0 + bitIdx;
                // 16 × 1024 bits = 16 × 128 bytes = 2048 bytes, ending at 0x800, where
                // num_packet_in_fifo begins.
                Int32 _subsize = RadioPacket.SizeBits;
                _radio_in_air_data = new CompoundArrayWrapper<RadioPacket>(newBitIdx, _subsize, underlying, new Int32[]{
                    16
                });
            }
            {
                // 16544 bits = 2068 bytes = 0x814, just after tx_offset's four bytes at 0x810.
                Int32 newBitIdx = 16544 + bitIdx;
                // 0x1A0 bits is 416 bits = 52 bytes per EmulRadioCANPerNode; 64 × 52 = 3328 bytes,
                // which ends at 0x1514, where sfd_reception_probability sits.
                Int32 _subsize = 0x1A0;
                _node_radio = new CompoundArrayWrapper<EmulRadioCANPerNode>(newBitIdx, _subsize, underlying, new Int32[]{
                    64
                });
            }
        }
        public EmulRadioCAN() : this(new Byte[EmulRadioCAN.SizeBytes], 0)
        {
        }
    }
    /// <summary>
    /// 184 bytes, exactly filled: a PreRadioPacketChaskey up to 0x34, three pad bytes, a status
    /// byte at 0x37 and a 128-byte RadioPacket from 0x38 to 0xB8. RadioTxTotalBuffer keeps pre and
    /// packet at the same offsets.
    /// </summary>
    public class RadioRxTotalBuffer : StructWrapper
    {
        protected override int SizeBytesLocal
        {
            get { return SizeBytes; }
        }
        
        public const int SizeBits = 1472;
        public const int SizeBytes = 184;
        readonly PreRadioPacketChaskey _pre;
        /* 0x0 */
        public PreRadioPacketChaskey pre
        {
            [NullGuard.ApplyNullability]
            get { return _pre; }
        }
        readonly ArrayWrapper<Byte> _pads;
        /* 0x34 */
        public ArrayWrapper<Byte> pads
        {
            [NullGuard.ApplyNullability]
            get { return _pads; }
        }
        /* 0x37 */
        public Byte status
        {
            [return: NullGuard.AllowNull]
            get { return Underlying.Span[BytePtr + 0x37]; }
            [param: AllowNull]
            set { Underlying.Span[BytePtr + 0x37] = value; }
        }
        readonly RadioPacket _packet;
        /* 0x38 */
        public RadioPacket packet
        {
            [NullGuard.ApplyNullability]
            get { return _packet; }
        }
        public RadioRxTotalBuffer(Memory<Byte> underlying, Int32 bitIdx) : 
                base(underlying, bitIdx)
        {
            {
                Int32 newBitIdx = 0 + bitIdx;
                _pre = new PreRadioPacketChaskey(underlying, newBitIdx);
            }
            {
                // 416 bits = 52 bytes = 0x34, so pre has at most 52 bytes before the pads begin.
                Int32 newBitIdx = 416 + bitIdx;
                _pads = new ArrayWrapper<Byte>(newBitIdx, underlying, new Int32[]{
                    3
                });
            }
            {
                // 448 bits = 56 bytes = 0x38; 56 + 128 = 184 = SizeBytes, so the packet runs to
                // the very end of the record.
                Int32 newBitIdx = 448 + bitIdx;
                _packet = new RadioPacket(underlying, newBitIdx);
            }
        }
        public RadioRxTotalBuffer() : this(new Byte[RadioRxTotalBuffer.SizeBytes], 0)
        {
        }
    }
    /// <summary>
    /// Same 184-byte frame as RadioRxTotalBuffer, but the four bytes at 0x34–0x37 are separate byte
    /// fields instead of pads and status.
    /// </summary>
    public class RadioTxTotalBuffer : StructWrapper
    {
        protected override int SizeBytesLocal
        {
            get { return SizeBytes; }
        }
        
        public const int SizeBits = 1472;
        public const int SizeBytes = 184;
        readonly PreRadioPacketChaskey _pre;
        /* 0x0 */
        public PreRadioPacketChaskey pre
        {
            [NullGuard.ApplyNullability]
            get { return _pre; }
        }
        /* 0x34 */
        public Byte radio_channel
        {
            [return: NullGuard.AllowNull]
            get { return Underlying.Span[BytePtr + 0x34]; }
            [param: AllowNull]
            set { Underlying.Span[BytePtr + 0x34] = value; }
        }
        /* 0x35 */
        public Byte cmd0_stx_on
        {
            [return: NullGuard.AllowNull]
            get { return Underlying.Span[BytePtr + 0x35]; }
            [param: AllowNull]
            set { Underlying.Span[BytePtr + 0x35] = value; }
        }
        /* 0x36 */
        public Byte cmd1_flush_tx
        {
            [return: NullGuard.AllowNull]
            get { return Underlying.Span[BytePtr + 0x36]; }
            [param: AllowNull]
            set { Underlying.Span[BytePtr + 0x36] = value; }
        }
        /* 0x37 */
        public Byte cmd2_tx_buf
        {
            [return: NullGuard.AllowNull]
            get { return Underlying.Span[BytePtr + 0x37]; }
            [param: AllowNull]
            set { Underlying.Span[BytePtr + 0x37] = value; }
        }
        readonly RadioPacket _packet;
        /* 0x38 */
        public RadioPacket packet
        {
            [NullGuard.ApplyNullability]
            get { return _packet; }
        }
        public RadioTxTotalBuffer(Memory<Byte> underlying, Int32 bitIdx) : 
                base(underlying, bitIdx)
        {
            {
                Int32 newBitIdx = 0 + bitIdx;
                _pre = new PreRadioPacketChaskey(underlying, newBitIdx);
            }
            {
                // Same bit offset as in RadioRxTotalBuffer, so the packet bytes sit at 0x38 in
                // both layouts.
                Int32 newBitIdx = 448 + bitIdx;
                _packet = new RadioPacket(underlying, newBitIdx);
            }
        }
        public RadioTxTotalBuffer() : this(new Byte[RadioTxTotalBuffer.SizeBytes], 0)
        {
        }
    }
    /// <summary>
    /// 312 bytes: two Int64 values, five nested records from 0x10, counters and flag bytes up to
    /// 0xAE, and a 132-byte delay buffer from 0xB0 to byte 308, which leaves 4 unmapped bytes.
    /// </summary>
    public class SimpleCAN_State : StructWrapper
    {
        protected override int SizeBytesLocal
        {
            get { return SizeBytes; }
        }
        
        /* 0x0 */
        public Int64 p_config
        {
            [return: NullGuard.AllowNull]
            get { return ByteArrayExtensions.Get<Int64>(Underlying, BytePtr + 0); }
            [param: AllowNull]
            set { ByteArrayExtensions.Set<Int64>(Underlying, BytePtr + 0, value); }
        }
        /* 0x8 */
        public Int64 node_hashes
        {
            [return: NullGuard.AllowNull]
            get { return ByteArrayExtensions.Get<Int64>(Underlying, BytePtr + 8); }
            [param: AllowNull]
            set { ByteArrayExtensions.Set<Int64>(Underlying, BytePtr + 8, value); }
        }
        public const int SizeBits = 2496;
        public const int SizeBytes = 312;
        readonly SimpleCAN_Precomputed _precomputed;
        /* 0x10 */
        public SimpleCAN_Precomputed precomputed
        {
            [NullGuard.ApplyNullability]
            get { return _precomputed; }
        }
        readonly SimpleCAN_Debug _debug;
        /* 0x18 */
        public SimpleCAN_Debug debug
        {
            [NullGuard.ApplyNullability]
            get { return _debug; }
        }
        readonly SimpleCAN_SyncInfo _sync;
        /* 0x58 */
        public SimpleCAN_SyncInfo sync
        {
            [NullGuard.ApplyNullability]
            get { return _sync; }
        }
        readonly SimpleCAN_CRCData _prepared_tx_packet;
        /* 0x78 */
        public SimpleCAN_CRCData prepared_tx_packet
        {
            [NullGuard.ApplyNullability]
            get { return _prepared_tx_packet; }
        }
        readonly SimpleCAN_DelayPacket _tx_pkt;
        /* 0x84 */
        public SimpleCAN_DelayPacket tx_pkt
        {
            [NullGuard.ApplyNullability]
            get { return _tx_pkt; }
        }
        /* 0x98 */
        public UInt64 tick_counter
        {
            // Decimal 152 is the 0x98 of the comment above; accessors from here on mix decimal and
            // hex offsets, so check both forms when editing.
            [return: NullGuard.AllowNull]
            get { return ByteArrayExtensions.Get<UInt64>(Underlying, BytePtr + 152); }
            [param: AllowNull]
            set { ByteArrayExtensions.Set<UInt64>(Underlying, BytePtr + 152, value); }
        }
        /* 0xA0 */
        public Byte slot_counter
        {
            [return: NullGuard.AllowNull]
            get { return Underlying.Span[BytePtr + 0xA0]; }
            [param: AllowNull]
            set { Underlying.Span[BytePtr + 0xA0] = value; }
        }
        /* 0xA1 */
        public Byte tx_pkt_index
        {
            [return: NullGuard.AllowNull]
            get { return Underlying.Span[BytePtr + 0xA1]; }
            [param: AllowNull]
            set { Underlying.Span[BytePtr + 0xA1] = value; }
        }
        /* 0xA2 */
        public Byte tx_delay_fticks
        {
            [return: NullGuard.AllowNull]
            get { return Underlying.Span[BytePtr + 0xA2]; }
            [param: AllowNull]
            set { Underlying.Span[BytePtr + 0xA2] = value; }
        }
        /* 0xA3 */
        public SIMPLE_CAN_STATE state
        {
            // The stored byte is cast to SIMPLE_CAN_STATE without a range check, so a byte value
            // with no named member still comes back as that numeric enum value.
            [return: NullGuard.AllowNull]
            get { return (SIMPLE_CAN_STATE)ByteArrayExtensions.Get<Byte>(Underlying, BytePtr + 163); }
            [param: AllowNull]
            set { ByteArrayExtensions.Set<Byte>(Underlying, BytePtr + 163, (Byte)value); }
        }
        /* 0xA4 */
        public Byte interface_id
        {
            [return: NullGuard.AllowNull]
            get { return Underlying.Span[BytePtr + 0xA4]; }
            [param: AllowNull]
            set { Underlying.Span[BytePtr + 0xA4] = value; }
        }
        /* 0xA8 */
        public Int32 artificial_drift
        {
            // 168 is 0xA8; bytes 0xA5–0xA7 between interface_id and this Int32 have no accessor.
            [return: NullGuard.AllowNull]
            get { return ByteArrayExtensions.Get<Int32>(Underlying, BytePtr + 168); }
            [param: AllowNull]
            set { ByteArrayExtensions.Set<Int32>(Underlying, BytePtr + 168, value); }
        }
        /* 0xAC */
        public SIMPLECAN_C2C_FLAGS my_flags
        {
            // my_flags, my_flags_prev and my_flags_delayed are three separate bytes at 0xAC, 0xAD
            // and 0xAE of one flags type; writing one leaves the others unchanged.
            [return: NullGuard.AllowNull]
            get { return (SIMPLECAN_C2C_FLAGS)ByteArrayExtensions.Get<Byte>(Underlying, BytePtr + 172); }
            [param: AllowNull]
            set { ByteArrayExtensions.Set<Byte>(Underlying, BytePtr + 172, (Byte)value); }
        }
        /* 0xAD */
        public SIMPLECAN_C2C_FLAGS my_flags_prev
        {
            [return: NullGuard.AllowNull]
            get { return (SIMPLECAN_C2C_FLAGS)ByteArrayExtensions.Get<Byte>(Underlying, BytePtr + 173); }
            [param: AllowNull]
            set { ByteArrayExtensions.Set<Byte>(Underlying, BytePtr + 173, (Byte)value); }
        }
        /* 0xAE */
        public SIMPLECAN_C2C_FLAGS my_flags_delayed
        {
            [return: NullGuard.AllowNull]
            get { return (SIMPLECAN_C2C_FLAGS)ByteArrayExtensions.Get<Byte>(Underlying, BytePtr + 174); }
            [param: AllowNull]
            set { ByteArrayExtensions.Set<Byte>(Underlying, BytePtr + 174, (Byte)value); }
        }
        readonly SimpleCAN_DelayBuffer _delay_buffer;
        /* 0xB0 */
        public SimpleCAN_DelayBuffer delay_buffer
        {
            [NullGuard.ApplyNullability]
            get { return _delay_buffer; }
        }
        public SimpleCAN_State(Memory<Byte> underlying, Int32 bitIdx) : 
                base(underlying, bitIdx)
        {
            {
                // 128 bits = 0x10; debug at bit 192 = 0x18 limits precomputed to 8 bytes.
                Int32 newBitIdx = 128 + bitIdx;
                _precomputed = new SimpleCAN_Precomputed(underlying, newBitIdx);
            }
            {
                Int32 newBitIdx = 192 + bitIdx;
                _debug = new SimpleCAN_Debug(underlying, newBitIdx);
            }
            {
                // 704 bits = 88 bytes = 0x58, so debug can span up to 64 bytes from 0x18.
                Int32 newBitIdx = 704 + bitIdx;
                _sync = new SimpleCAN_SyncInfo(underlying, newBitIdx);
            }
            {
                Int32 newBitIdx = 960 + bitIdx;
                // 960 bits = 0x78, and tx_pkt at 1056 bits = 0x84 gives prepared_tx_packet 12
                // bytes.
                _prepared_tx_packet = new SimpleCAN_CRCData(underlying, newBitIdx);
            }
            {
                Int32 newBitIdx = 1056 + bitIdx;
                _tx_pkt = new SimpleCAN_DelayPacket(underlying, newBitIdx);
            }
            {
                Int32 newBitIdx = 1408 + bitIdx;
                // 1408 bits = 176 bytes = 0xB0; the delay buffer's fields count from this bit, so
                // its head byte at 0x80 lands at 0xB0 + 0x80 = 0x130 of this record.
                _delay_buffer = new SimpleCAN_DelayBuffer(underlying, newBitIdx);
            }
        }
        public SimpleCAN_State() : this(new Byte[SimpleCAN_State.SizeBytes], 0)
        {
        }
    }
    /// <summary>
    /// Top-level 6424-byte map: an EmulExternalMap in the first 1024 bytes and the 5400-byte
    /// EmulRadioCAN from 0x400, which together exactly fill SizeBytes.
    /// </summary>
    public class EmulMemoryMapExternal : StructWrapper
    {
        protected override int SizeBytesLocal
        {
            get { return SizeBytes; }
        }
        
        public const int SizeBits = 51392;
        public const int SizeBytes = 6424;
        readonly EmulExternalMap _mm;
        /* 0x0 */
        public EmulExternalMap mm
        {
            [NullGuard.ApplyNullability]
            get { return _mm; }
        }
        readonly EmulRadioCAN _communication;
        /* 0x400 */
        public EmulRadioCAN communication
        {
            [NullGuard.ApplyNullability]
            get { return _communication; }
        }
        public EmulMemoryMapExternal(Memory<Byte> underlying, Int32 bitIdx) : 
                base(underlying, bitIdx)
        {
            {
                Int32 newBitIdx = 0 + bitIdx;
                _mm = new EmulExternalMap(underlying, newBitIdx);
            }
            {
                Int32 newBitIdx = 8192 + bitIdx;
                // 8192 bits = 1024 bytes = 0x400; 1024 + 5400 = 6424, so mm must fit within the
                // first 1024 bytes or it would overlap communication.
                _communication = new EmulRadioCAN(underlying, newBitIdx);
            }
        }
        /// <summary>
        /// Allocates the whole zeroed 6424-byte block; every nested wrapper built beneath it views
        /// that same array.
        /// </summary>
        public EmulMemoryMapExternal() : this(new Byte[EmulMemoryMapExternal.SizeBytes], 0)
        {
        }
    }
}
