/*
 * Maps a 92-byte block of a shared buffer to typed fields without copying it. Scalar properties
 * read and write at BytePtr plus a fixed byte offset on each access, while the nested cynoto state
 * and three small arrays are wrappers built once in the constructor at bit offsets from bitIdx.
 * Scalars occupy bytes 0–59 and 88–91 and the nested members fill 60–87, so the layout has no gaps
 * and inserting a member shifts every later offset. The parameterless constructor gives a zeroed
 * standalone block at bit 0.
 */
namespace Util.c3.EmulInterface {
    using Util;
    
    
    public class FastInterrupt_ : StructWrapper {
        
        /// <summary>
        /// 736 bits is 92 × 8; SizeBytes and SizeBytesLocal repeat 92 and must stay equal.
        /// </summary>
        public const int SizeBits = 736;
        
        public const int SizeBytes = 92;
        
        private readonly RadioCynotoState _cynoto_state;
        
        private readonly ArrayWrapper<byte> _channels;
        
        private readonly ArrayWrapper<ushort> _tx_success_per_channel;
        
        private readonly ArrayWrapper<ushort> _rx_success_per_channel;
        
        protected override int SizeBytesLocal {
            get {
                return 92;
            }
        }
        
        public uint count {
            get {
                return ByteArrayExtensions.Get<uint>(this.Underlying, (this.BytePtr + 0));
            }
            set {
                ByteArrayExtensions.Set<uint>(this.Underlying, (this.BytePtr + 0), value);
            }
        }
        
        /// <summary>
        /// Stored as a uint at bytes 4–7 and cast to and from the enum; the cast does not check the
        /// value, so a stored number that has no named FTICK_RADIO_STATE member still comes back as
        /// that number.
        /// </summary>
        public FTICK_RADIO_STATE radio_state {
            get {
                return ((FTICK_RADIO_STATE)(ByteArrayExtensions.Get<uint>(this.Underlying, (this.BytePtr + 4))));
            }
            set {
                ByteArrayExtensions.Set<uint>(this.Underlying, (this.BytePtr + 4), ((uint)(value)));
            }
        }
        
        /// <summary>
        /// The ints from here through offset 56 are signed and can hold negative values, unlike the
        /// uints at 0, 12, 16 and 44.
        /// </summary>
        public int interrupt_timing_total_adjusted {
            get {
                return ByteArrayExtensions.Get<int>(this.Underlying, (this.BytePtr + 8));
            }
            set {
                ByteArrayExtensions.Set<int>(this.Underlying, (this.BytePtr + 8), value);
            }
        }
        
        /// <summary>
        /// The rise and fall timestamps are uints at 12–15 and 16–19.
        /// </summary>
        public uint radio_timestamp_rise {
            get {
                return ByteArrayExtensions.Get<uint>(this.Underlying, (this.BytePtr + 12));
            }
            set {
                ByteArrayExtensions.Set<uint>(this.Underlying, (this.BytePtr + 12), value);
            }
        }
        
        public uint radio_timestamp_fall {
            get {
                return ByteArrayExtensions.Get<uint>(this.Underlying, (this.BytePtr + 16));
            }
            set {
                ByteArrayExtensions.Set<uint>(this.Underlying, (this.BytePtr + 16), value);
            }
        }
        
        /// <summary>
        /// Offsets 20 through 43 hold six consecutive four-byte ints, each read through
        /// ByteArrayExtensions on every access.
        /// </summary>
        public int radio_trig_time {
            get {
                return ByteArrayExtensions.Get<int>(this.Underlying, (this.BytePtr + 20));
            }
            set {
                ByteArrayExtensions.Set<int>(this.Underlying, (this.BytePtr + 20), value);
            }
        }
        
        public int radio_trig_time_raw {
            get {
                return ByteArrayExtensions.Get<int>(this.Underlying, (this.BytePtr + 24));
            }
            set {
                ByteArrayExtensions.Set<int>(this.Underlying, (this.BytePtr + 24), value);
            }
        }
        
        public int radio_trig_rx_idx_inrf {
            get {
                return ByteArrayExtensions.Get<int>(this.Underlying, (this.BytePtr + 28));
            }
            set {
                ByteArrayExtensions.Set<int>(this.Underlying, (this.BytePtr + 28), value);
            }
        }
        
        public int radio_trig_time_raw_if_ok_packet {
            get {
                return ByteArrayExtensions.Get<int>(this.Underlying, (this.BytePtr + 32));
            }
            set {
                ByteArrayExtensions.Set<int>(this.Underlying, (this.BytePtr + 32), value);
            }
        }
        
        public int radio_trig_time_raw_previous {
            get {
                return ByteArrayExtensions.Get<int>(this.Underlying, (this.BytePtr + 36));
            }
            set {
                ByteArrayExtensions.Set<int>(this.Underlying, (this.BytePtr + 36), value);
            }
        }
        
        public int ms_time_since_prev_trig {
            get {
                return ByteArrayExtensions.Get<int>(this.Underlying, (this.BytePtr + 40));
            }
            set {
                ByteArrayExtensions.Set<int>(this.Underlying, (this.BytePtr + 40), value);
            }
        }
        
        /// <summary>
        /// Uint at 44–47, returned as the raw number with no conversion.
        /// </summary>
        public uint received_packet_ok_to_calc_time_from {
            get {
                return ByteArrayExtensions.Get<uint>(this.Underlying, (this.BytePtr + 44));
            }
            set {
                ByteArrayExtensions.Set<uint>(this.Underlying, (this.BytePtr + 44), value);
            }
        }
        
        public int interrupt_timing_total_adjusted_since_last {
            get {
                return ByteArrayExtensions.Get<int>(this.Underlying, (this.BytePtr + 48));
            }
            set {
                ByteArrayExtensions.Set<int>(this.Underlying, (this.BytePtr + 48), value);
            }
        }
        
        /// <summary>
        /// filtered_diff_per_ms and its accumulator sit at 52 and 56; the accumulator ends at byte
        /// 59, just before cynoto_state at byte 60 (bit 480).
        /// </summary>
        public int filtered_diff_per_ms {
            get {
                return ByteArrayExtensions.Get<int>(this.Underlying, (this.BytePtr + 52));
            }
            set {
                ByteArrayExtensions.Set<int>(this.Underlying, (this.BytePtr + 52), value);
            }
        }
        
        public int filtered_diff_per_ms_adj_accum {
            get {
                return ByteArrayExtensions.Get<int>(this.Underlying, (this.BytePtr + 56));
            }
            set {
                ByteArrayExtensions.Set<int>(this.Underlying, (this.BytePtr + 56), value);
            }
        }
        
        /// <summary>
        /// new never yields null, so once the constructor has assigned the field this guard does
        /// not throw.
        /// </summary>
        public RadioCynotoState cynoto_state {
            get {
                return _cynoto_state ?? throw new global::System.InvalidOperationException("[NullGuard] Return value of property 'Util.c3.EmulInterface.RadioCynotoState Util.c3.EmulInterface.FastInterrupt_::cynoto_state()' is null.");
            }
        }
        
        /// <summary>
        /// Four one-byte entries at 68–71; tx_success_per_channel and rx_success_per_channel also
        /// have four entries each.
        /// </summary>
        public ArrayWrapper<byte> channels {
            get {
                return _channels ?? throw new global::System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.Byte> Util.c3.EmulInterface.FastInterrupt_::channels()' is null.");
            }
        }
        
        public ArrayWrapper<ushort> tx_success_per_channel {
            get {
                return _tx_success_per_channel ?? throw new global::System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt16> Util.c3.EmulInterface.FastInterrupt_::tx_success_per_channel()' is null.");
            }
        }
        
        public ArrayWrapper<ushort> rx_success_per_channel {
            get {
                return _rx_success_per_channel ?? throw new global::System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt16> Util.c3.EmulInterface.FastInterrupt_::rx_success_per_channel()' is null.");
            }
        }
        
        /// <summary>
        /// The two ushorts at 88 and 90 close the block (90 + 2 = 92 = SizeBytes), so anything
        /// added after them also requires the size constants to grow.
        /// </summary>
        public ushort cnt12mhz_when_tx_sfd {
            get {
                return ByteArrayExtensions.Get<ushort>(this.Underlying, (this.BytePtr + 88));
            }
            set {
                ByteArrayExtensions.Set<ushort>(this.Underlying, (this.BytePtr + 88), value);
            }
        }
        
        public ushort cnt12mhz_when_stxon {
            get {
                return ByteArrayExtensions.Get<ushort>(this.Underlying, (this.BytePtr + 90));
            }
            set {
                ByteArrayExtensions.Set<ushort>(this.Underlying, (this.BytePtr + 90), value);
            }
        }
        
        /// <summary>
        /// The nested offsets are bits added to bitIdx, so with bitIdx 0 cynoto_state starts at
        /// byte 60 and channels at byte 68, which gives cynoto_state at most 8 bytes.
        /// </summary>
        public FastInterrupt_(global::System.Memory<byte> underlying, int bitIdx) : 
                base(underlying, bitIdx) {
            _cynoto_state = new RadioCynotoState(underlying, (480 + bitIdx));
            _channels = new ArrayWrapper<byte>((544 + bitIdx), underlying, 4);
            // Four ushorts from bit 576 (byte 72) take 64 bits and end at bit 640, where
            // rx_success_per_channel begins; its four ushorts end at bit 704, byte 88, where
            // cnt12mhz_when_tx_sfd begins.
            _tx_success_per_channel = new ArrayWrapper<ushort>((576 + bitIdx), underlying, 4);
            _rx_success_per_channel = new ArrayWrapper<ushort>((640 + bitIdx), underlying, 4);
        }
        
        /// <summary>
        /// Starts every field at zero, so radio_state reads as enum value 0 whether or not
        /// FTICK_RADIO_STATE names it.
        /// </summary>
        public FastInterrupt_() : 
                this(new global::System.Memory<byte>(new byte[SizeBytes]), 0) {
        }
    }
}
