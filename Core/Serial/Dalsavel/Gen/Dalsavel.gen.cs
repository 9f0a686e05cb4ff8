/*
 * Defines fixed-size views that read and write packet and status layouts directly in a byte
 * buffer, without copying fields out. Each class hands a Memory<byte> and a starting bit index to
 * the StructWrapper base. Array members are ArrayWrapper views placed at bit offsets from that
 * index, while scalar members read and write at byte offsets from BytePtr. The parameterless
 * constructors allocate a zeroed buffer of SizeBytes and start at bit 0. The _BB layouts spend one
 * 32-bit word per bit of a field: PreRadioPacket_BB is exactly 32 times PreRadioPacket (864 × 32 =
 * 27648 bits), with the same members in the same order.
 */
using System.Diagnostics;

using Util;
using System;
using Protos;

namespace Serial.Dalsavel.Gen
{
    using uint32_t = System.UInt32;
    using uint8_t = System.Byte;
    using int8_t = System.SByte;
    using uint16_t = System.UInt16;
    using int16_t = System.Int16;
    using int32_t = System.Int32;
    using float32 = System.Single;
    using Vuint8_t = System.Byte;
    using Vuint32_t = System.UInt32;
    using int64_t = System.Int64;

    #region InfoFromOtherNode_BB_CLASS_BEGIN
    
    /// <summary>
    /// Layout made wholly of UInt32 arrays, packed end to end: each member starts at the previous
    /// offset plus 32 times the product of that member's dimensions. For example, internalSignals
    /// starts at 2048 with dimensions {8,16}, covers 128 words and ends at 2048 + 4096 = 6144,
    /// where cpu1majorVersion begins.
    /// </summary>
    public class InfoFromOtherNode_BB : Util.StructWrapper
    {
        /// <summary>
        /// Must equal the end of the last member: pads2 starts at 28672 and spans 2 × 32 words of
        /// 32 bits, so 28672 + 2048 = 30720. SizeBytes is this divided by 8.
        /// </summary>
        public const int SizeBits = 30720;
        public const int SizeBytes = 3840;
        public ArrayWrapper<UInt32> padIdx2 => padIdx2Field;
        /// <summary>
        /// Hides the backing field in the debugger so each array is shown once, through its
        /// property.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        readonly ArrayWrapper<UInt32> padIdx2Field;
        public ArrayWrapper<UInt32> voltage => voltageField;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        readonly ArrayWrapper<UInt32> voltageField;
        public ArrayWrapper<UInt32> ioStatus => ioStatusField;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        readonly ArrayWrapper<UInt32> ioStatusField;
        public ArrayWrapper<UInt32> networkID => networkIDField;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        readonly ArrayWrapper<UInt32> networkIDField;
        public ArrayWrapper<UInt32> internalSignals => internalSignalsField;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        readonly ArrayWrapper<UInt32> internalSignalsField;
        public ArrayWrapper<UInt32> cpu1majorVersion => cpu1majorVersionField;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        readonly ArrayWrapper<UInt32> cpu1majorVersionField;
        public ArrayWrapper<UInt32> cpu1preVersion => cpu1preVersionField;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        readonly ArrayWrapper<UInt32> cpu1preVersionField;
        public ArrayWrapper<UInt32> cpu2majorVersion => cpu2majorVersionField;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        readonly ArrayWrapper<UInt32> cpu2majorVersionField;
        public ArrayWrapper<UInt32> cpu2preVersion => cpu2preVersionField;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        readonly ArrayWrapper<UInt32> cpu2preVersionField;
        public ArrayWrapper<UInt32> crcOfSerials => crcOfSerialsField;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        readonly ArrayWrapper<UInt32> crcOfSerialsField;
        public ArrayWrapper<UInt32> password => passwordField;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        readonly ArrayWrapper<UInt32> passwordField;
        public ArrayWrapper<UInt32> rtc => rtcField;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        readonly ArrayWrapper<UInt32> rtcField;
        public ArrayWrapper<UInt32> radioAccess => radioAccessField;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        readonly ArrayWrapper<UInt32> radioAccessField;
        public ArrayWrapper<UInt32> canAccess => canAccessField;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        readonly ArrayWrapper<UInt32> canAccessField;
        public ArrayWrapper<UInt32> instantFailedIO => instantFailedIOField;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        readonly ArrayWrapper<UInt32> instantFailedIOField;
        public ArrayWrapper<UInt32> accumulated100msFailedIO => accumulated100msFailedIOField;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        readonly ArrayWrapper<UInt32> accumulated100msFailedIOField;
        public ArrayWrapper<UInt32> cfgID => cfgIDField;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        readonly ArrayWrapper<UInt32> cfgIDField;
        public ArrayWrapper<UInt32> canMemories => canMemoriesField;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        readonly ArrayWrapper<UInt32> canMemoriesField;
        public ArrayWrapper<UInt32> temperature => temperatureField;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        readonly ArrayWrapper<UInt32> temperatureField;
        public ArrayWrapper<UInt32> maxLostInRow => maxLostInRowField;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        readonly ArrayWrapper<UInt32> maxLostInRowField;
        public ArrayWrapper<UInt32> pktRLossCounter => pktRLossCounterField;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        readonly ArrayWrapper<UInt32> pktRLossCounterField;
        public ArrayWrapper<UInt32> pktDLossCounter => pktDLossCounterField;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        readonly ArrayWrapper<UInt32> pktDLossCounterField;
        public ArrayWrapper<UInt32> rssiInfo => rssiInfoField;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        readonly ArrayWrapper<UInt32> rssiInfoField;
        public ArrayWrapper<UInt32> pads2 => pads2Field;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        readonly ArrayWrapper<UInt32> pads2Field;

        /// <summary>
        /// Reports this layout's 3840 bytes to the StructWrapper base through its size hook.
        /// </summary>
        protected override int SizeBytesLocal => SizeBytes;


        /// <summary>
        /// bitIdx is added to every member offset, so the whole layout can sit at any bit position
        /// inside a larger buffer. All wrappers are built over the same underlying memory, so a
        /// write through one view changes the shared buffer.
        /// </summary>
        public InfoFromOtherNode_BB(Memory<byte> underlying, int bitIdx)
            : base(underlying, bitIdx)
        {
            padIdx2Field = new ArrayWrapper<UInt32>(0+bitIdx, underlying, new int[]{ 8 });
            voltageField = new ArrayWrapper<UInt32>(256+bitIdx, underlying, new int[]{ 8 });
            ioStatusField = new ArrayWrapper<UInt32>(512+bitIdx, underlying, new int[]{ 16 });
            // networkID has 32 words, ending at 1024 + 1024 = 2048.
            networkIDField = new ArrayWrapper<UInt32>(1024+bitIdx, underlying, new int[]{ 32 });
            internalSignalsField = new ArrayWrapper<UInt32>(2048+bitIdx, underlying, new int[]{ 8,16 });
            cpu1majorVersionField = new ArrayWrapper<UInt32>(6144+bitIdx, underlying, new int[]{ 8 });
            cpu1preVersionField = new ArrayWrapper<UInt32>(6400+bitIdx, underlying, new int[]{ 8 });
            cpu2majorVersionField = new ArrayWrapper<UInt32>(6656+bitIdx, underlying, new int[]{ 8 });
            cpu2preVersionField = new ArrayWrapper<UInt32>(6912+bitIdx, underlying, new int[]{ 8 });
            crcOfSerialsField = new ArrayWrapper<UInt32>(7168+bitIdx, underlying, new int[]{ 32 });
            passwordField = new ArrayWrapper<UInt32>(8192+bitIdx, underlying, new int[]{ 32 });
            rtcField = new ArrayWrapper<UInt32>(9216+bitIdx, underlying, new int[]{ 32 });
            radioAccessField = new ArrayWrapper<UInt32>(10240+bitIdx, underlying, new int[]{ 16 });
            canAccessField = new ArrayWrapper<UInt32>(10752+bitIdx, underlying, new int[]{ 16 });
            instantFailedIOField = new ArrayWrapper<UInt32>(11264+bitIdx, underlying, new int[]{ 16 });
            accumulated100msFailedIOField = new ArrayWrapper<UInt32>(11776+bitIdx, underlying, new int[]{ 16 });
            cfgIDField = new ArrayWrapper<UInt32>(12288+bitIdx, underlying, new int[]{ 32 });
            canMemoriesField = new ArrayWrapper<UInt32>(13312+bitIdx, underlying, new int[]{ 16 });
            temperatureField = new ArrayWrapper<UInt32>(13824+bitIdx, underlying, new int[]{ 16 });
            // Each {16,8} block is 128 words, or 4096 bits, so maxLostInRow ends at 18432. The two
            // loss counters that follow repeat this shape in 4096-bit steps, up to 26624.
            maxLostInRowField = new ArrayWrapper<UInt32>(14336+bitIdx, underlying, new int[]{ 16,8 });
            pktRLossCounterField = new ArrayWrapper<UInt32>(18432+bitIdx, underlying, new int[]{ 16,8 });
            pktDLossCounterField = new ArrayWrapper<UInt32>(22528+bitIdx, underlying, new int[]{ 16,8 });
            // rssiInfo is 8 × 8 = 64 words, or 2048 bits, so it ends at 28672, where pads2 begins.
            rssiInfoField = new ArrayWrapper<UInt32>(26624+bitIdx, underlying, new int[]{ 8,8 });
            pads2Field = new ArrayWrapper<UInt32>(28672+bitIdx, underlying, new int[]{ 2,32 });
        }

        /// <summary>
        /// Creates a buffer of exactly SizeBytes at bit 0, so every member reads zero until it is
        /// set.
        /// </summary>
        public InfoFromOtherNode_BB()
            : this(new byte[SizeBytes], 0)
        {
        }
    }
    
    #endregion
    

    #region PreRadioPacket_CLASS_BEGIN
    
    /// <summary>
    /// Plain 108-byte layout. Scalars are addressed in bytes from BytePtr, but the constructor
    /// places arrays by bit position, so inv_mems at bit 32 is byte 4, just after idx_in_frame at
    /// bytes 2–3.
    /// </summary>
    public class PreRadioPacket : Util.StructWrapper
    {
        public const int SizeBits = 864;
        public const int SizeBytes = 108;
        public byte radio_channel
        {
            get => Underlying.Span[BytePtr + 0];
            set => Underlying.Span[BytePtr + 0] = value;
        }
        /// <summary>
        /// Fills byte 1 so that idx_in_frame starts at the even offset 2.
        /// </summary>
        public byte _pad1
        {
            get => Underlying.Span[BytePtr + 1];
            set => Underlying.Span[BytePtr + 1] = value;
        }
        public UInt16 idx_in_frame
        {
            get => Underlying.Get<UInt16>(BytePtr + 2);
            set => Underlying.Set<UInt16>(BytePtr + 2, value);
        }
        public ArrayWrapper<UInt16> inv_mems => inv_memsField;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        readonly ArrayWrapper<UInt16> inv_memsField;
        public ArrayWrapper<UInt16> inv_rpt_mems => inv_rpt_memsField;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        readonly ArrayWrapper<UInt16> inv_rpt_memsField;
        public ArrayWrapper<Byte> _pad2 => _pad2Field;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        readonly ArrayWrapper<Byte> _pad2Field;
        /// <summary>
        /// Byte 40 is bit 320, immediately after _pad2 (bits 304–319), which puts cfg_id on a
        /// 4-byte boundary.
        /// </summary>
        public UInt32 cfg_id
        {
            get => Underlying.Get<UInt32>(BytePtr + 40);
            set => Underlying.Set<UInt32>(BytePtr + 40, value);
        }
        public ArrayWrapper<UInt32> serial_nrs => serial_nrsField;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        readonly ArrayWrapper<UInt32> serial_nrsField;

        protected override int SizeBytesLocal => SizeBytes;


        public PreRadioPacket(Memory<byte> underlying, int bitIdx)
            : base(underlying, bitIdx)
        {
            inv_memsField = new ArrayWrapper<UInt16>(32+bitIdx, underlying, new int[]{ 2 });
            // Fifteen UInt16 values starting at bit 64 end at 64 + 15 × 16 = 304, where _pad2
            // takes over.
            inv_rpt_memsField = new ArrayWrapper<UInt16>(64+bitIdx, underlying, new int[]{ 15 });
            _pad2Field = new ArrayWrapper<Byte>(304+bitIdx, underlying, new int[]{ 2 });
            // Sixteen UInt32 values starting at bit 352 (byte 44) end at 352 + 512 = 864, which is
            // SizeBits.
            serial_nrsField = new ArrayWrapper<UInt32>(352+bitIdx, underlying, new int[]{ 16 });
        }

        /// <summary>
        /// Zeroed 108-byte buffer at bit 0.
        /// </summary>
        public PreRadioPacket()
            : this(new byte[SizeBytes], 0)
        {
        }
    }
    
    #endregion
    

    #region PreRadioPacket_BB_CLASS_BEGIN
    
    /// <summary>
    /// Mirrors PreRadioPacket member by member, giving every bit of the plain field its own UInt32
    /// word. Two-dimensional members pair the plain array's element count with the bit width of its
    /// type.
    /// </summary>
    public class PreRadioPacket_BB : Util.StructWrapper
    {
        public const int SizeBits = 27648;
        public const int SizeBytes = 3456;
        /// <summary>
        /// radio_channel, a single byte in PreRadioPacket, becomes 8 words here, which is 256 bits.
        /// </summary>
        public ArrayWrapper<UInt32> radio_channel => radio_channelField;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        readonly ArrayWrapper<UInt32> radio_channelField;
        public ArrayWrapper<UInt32> _pad1 => _pad1Field;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        readonly ArrayWrapper<UInt32> _pad1Field;
        public ArrayWrapper<UInt32> idx_in_frame => idx_in_frameField;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        readonly ArrayWrapper<UInt32> idx_in_frameField;
        public ArrayWrapper<UInt32> inv_mems => inv_memsField;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        readonly ArrayWrapper<UInt32> inv_memsField;
        public ArrayWrapper<UInt32> inv_rpt_mems => inv_rpt_memsField;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        readonly ArrayWrapper<UInt32> inv_rpt_memsField;
        public ArrayWrapper<UInt32> _pad2 => _pad2Field;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        readonly ArrayWrapper<UInt32> _pad2Field;
        public ArrayWrapper<UInt32> cfg_id => cfg_idField;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        readonly ArrayWrapper<UInt32> cfg_idField;
        public ArrayWrapper<UInt32> serial_nrs => serial_nrsField;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        readonly ArrayWrapper<UInt32> serial_nrsField;

        protected override int SizeBytesLocal => SizeBytes;


        public PreRadioPacket_BB(Memory<byte> underlying, int bitIdx)
            : base(underlying, bitIdx)
        {
            radio_channelField = new ArrayWrapper<UInt32>(0+bitIdx, underlying, new int[]{ 8 });
            _pad1Field = new ArrayWrapper<UInt32>(256+bitIdx, underlying, new int[]{ 8 });
            // idx_in_frame, a UInt16, takes 16 words from 512 to 1024.
            idx_in_frameField = new ArrayWrapper<UInt32>(512+bitIdx, underlying, new int[]{ 16 });
            // inv_mems {2,16} matches the two UInt16 values of the plain layout: 32 words, from
            // bit 1024 to bit 2048.
            inv_memsField = new ArrayWrapper<UInt32>(1024+bitIdx, underlying, new int[]{ 2,16 });
            // 15 × 16 = 240 words, or 7680 bits, so inv_rpt_mems ends at 9728, where _pad2 begins.
            inv_rpt_memsField = new ArrayWrapper<UInt32>(2048+bitIdx, underlying, new int[]{ 15,16 });
            // The two padding bytes become 16 words, ending at 10240, where cfg_id starts.
            _pad2Field = new ArrayWrapper<UInt32>(9728+bitIdx, underlying, new int[]{ 2,8 });
            cfg_idField = new ArrayWrapper<UInt32>(10240+bitIdx, underlying, new int[]{ 32 });
            // 16 × 32 = 512 words, or 16384 bits, so 11264 + 16384 = 27648, which is SizeBits.
            serial_nrsField = new ArrayWrapper<UInt32>(11264+bitIdx, underlying, new int[]{ 16,32 });
        }

        public PreRadioPacket_BB()
            : this(new byte[SizeBytes], 0)
        {
        }
    }
    
    #endregion
    

    #region RadioCfgCynotoTunnelPacket_CLASS_BEGIN
    
    /// <summary>
    /// 108-byte layout, the same size as PreRadioPacket: an 8-byte header of scalar fields followed
    /// by 100 data bytes.
    /// </summary>
    public class RadioCfgCynotoTunnelPacket : Util.StructWrapper
    {
        public const int SizeBits = 864;
        public const int SizeBytes = 108;
        public byte pkt_length
        {
            get => Underlying.Span[BytePtr + 0];
            set => Underlying.Span[BytePtr + 0] = value;
        }
        /// <summary>
        /// Stored as one byte. The getter casts whatever byte is present, so a value with no name
        /// in RADIO_PKT_MAIN_TYPE comes back as an unnamed enum value instead of failing.
        /// </summary>
        public RADIO_PKT_MAIN_TYPE pkt_type
        {
            get => (RADIO_PKT_MAIN_TYPE)Underlying.Get<byte>(BytePtr + 1);
            set => Underlying.Set<byte>(BytePtr + 1, (byte)value);
        }
        public byte pkt_subtype
        {
            get => Underlying.Span[BytePtr + 2];
            set => Underlying.Span[BytePtr + 2] = value;
        }
        /// <summary>
        /// Occupies bytes 3–6, an offset that is not a multiple of 4, and ends right before
        /// counter_etc at byte 7.
        /// </summary>
        public UInt32 id_code
        {
            get => Underlying.Get<UInt32>(BytePtr + 3);
            set => Underlying.Set<UInt32>(BytePtr + 3, value);
        }
        public byte counter_etc
        {
            get => Underlying.Span[BytePtr + 7];
            set => Underlying.Span[BytePtr + 7] = value;
        }
        public ArrayWrapper<Byte> data => dataField;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        readonly ArrayWrapper<Byte> dataField;

        protected override int SizeBytesLocal => SizeBytes;


        /// <summary>
        /// Only data needs a wrapper; the header fields are read straight from the buffer by their
        /// properties.
        /// </summary>
        public RadioCfgCynotoTunnelPacket(Memory<byte> underlying, int bitIdx)
            : base(underlying, bitIdx)
        {
            // Bit 64 is byte 8, just past the header, and 100 data bytes end at byte 108, which is
            // SizeBytes.
            dataField = new ArrayWrapper<Byte>(64+bitIdx, underlying, new int[]{ 100 });
        }

        /// <summary>
        /// Zeroed buffer at bit 0, so pkt_type starts as the enum value 0.
        /// </summary>
        public RadioCfgCynotoTunnelPacket()
            : this(new byte[SizeBytes], 0)
        {
        }
    }
    
    #endregion
    
}
