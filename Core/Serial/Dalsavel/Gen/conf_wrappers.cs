/*
 * Lays typed views over a caller's Memory<byte>, so packet fields are read and written in place
 * rather than copied out. The plain classes read scalars at fixed byte offsets from BytePtr and
 * give array fields to ArrayWrapper at a bit index. Each _BB class maps fields in the same order
 * to ArrayWrapper<uint> spans. Each of those spans starts at 32 times the bit offset its field has
 * in the plain layout here and has one element per bit of that field. Every wrapper keeps the
 * caller's memory and start bit, so a write through one view shows in any other view over the same
 * bytes.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Util;

#nullable enable
#pragma warning disable 8625

namespace Serial.Dalsavel.Gen {
	/// <summary>
	/// Field offsets advance by 32 bits per bit of field width. pkt_length has 8 elements at bit 0,
	/// so pkt_type starts at 8 × 32 = 256. id_code has 32 elements from 768, so counter_etc starts
	/// at 768 + 32 × 32 = 1792.
	/// </summary>
	public class RadioCfgCynotoTunnelPacket_BB: StructWrapper {
		/// <summary>
		/// The constructor shapes give 8 + 8 + 8 + 32 + 8 + 100 × 8 = 864 elements, and 864 × 32 =
		/// 27648 bits; SizeBytes is 27648 / 8 = 3456.
		/// </summary>
		public const int SizeBits = 27648;
		public const int SizeBytes = 3456;
		/// <summary>
		/// The override supplies this type's byte size to the StructWrapper base.
		/// </summary>
		protected override int SizeBytesLocal => SizeBytes;
		
		/// <summary>
		/// DebuggerBrowsable Never hides the backing field in debugger windows, so only the public
		/// property of the same name is listed.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private readonly ArrayWrapper<uint> _pkt_length;
		
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private readonly ArrayWrapper<uint> _pkt_type;
		
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private readonly ArrayWrapper<uint> _pkt_subtype;
		
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private readonly ArrayWrapper<uint> _id_code;
		
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private readonly ArrayWrapper<uint> _counter_etc;
		
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private readonly ArrayWrapper<uint> _data;

		/// <summary>
		/// Each element wrapper is built once here, over the caller's memory and relative to
		/// bitIdx, so several packets can sit at different offsets in one buffer. The readonly
		/// fields are never reassigned afterwards.
		/// </summary>
		public RadioCfgCynotoTunnelPacket_BB(Memory<byte> underlying, int bitIdx): base(underlying, bitIdx) {
			_pkt_length = new ArrayWrapper<uint> (bitIdx + 0, underlying, new int[]{ 8 });
			_pkt_type = new ArrayWrapper<uint> (bitIdx + 256, underlying, new int[]{ 8 });
			_pkt_subtype = new ArrayWrapper<uint> (bitIdx + 512, underlying, new int[]{ 8 });
			_id_code = new ArrayWrapper<uint> (bitIdx + 768, underlying, new int[]{ 32 });
			_counter_etc = new ArrayWrapper<uint> (bitIdx + 1792, underlying, new int[]{ 8 });
			// data has shape {100, 8}: 800 elements starting at 1792 + 8 × 32 = 2048 and ending at
			// 2048 + 800 × 32 = 27648, which equals SizeBits.
			_data = new ArrayWrapper<uint> (bitIdx + 2048, underlying, new int[]{ 100, 8 });
		}

		/// <summary>
		/// Allocates a zero-filled buffer of exactly SizeBytes and starts at bit 0, so every field
		/// fits and a new instance reads as all zeros.
		/// </summary>
		public RadioCfgCynotoTunnelPacket_BB(): this(new Memory<byte>(new byte[3456]), 0) {}
		/// <summary>
		/// Returns the wrapper built in the constructor; the exception, whose text names the
		/// property, is raised only when the field is null.
		/// </summary>
		public ArrayWrapper<uint> pkt_length => _pkt_length ?? throw new InvalidOperationException("[NullGuard] Return value of property '" + "Util.ArrayWrapper`1<System.UInt32> Serial.Dalsavel.Gen.RadioCfgCynotoTunnelPacket_BB::pkt_length()" + "' is null.");
		public ArrayWrapper<uint> pkt_type => _pkt_type ?? throw new InvalidOperationException("[NullGuard] Return value of property '" + "Util.ArrayWrapper`1<System.UInt32> Serial.Dalsavel.Gen.RadioCfgCynotoTunnelPacket_BB::pkt_type()" + "' is null.");
		public ArrayWrapper<uint> pkt_subtype => _pkt_subtype ?? throw new InvalidOperationException("[NullGuard] Return value of property '" + "Util.ArrayWrapper`1<System.UInt32> Serial.Dalsavel.Gen.RadioCfgCynotoTunnelPacket_BB::pkt_subtype()" + "' is null.");
		public ArrayWrapper<uint> id_code => _id_code ?? throw new InvalidOperationException("[NullGuard] Return value of property '" + "Util.ArrayWrapper`1<System.UInt32> Serial.Dalsavel.Gen.RadioCfgCynotoTunnelPacket_BB::id_code()" + "' is null.");
		public ArrayWrapper<uint> counter_etc => _counter_etc ?? throw new InvalidOperationException("[NullGuard] Return value of property '" + "Util.ArrayWrapper`1<System.UInt32> Serial.Dalsavel.Gen.RadioCfgCynotoTunnelPacket_BB::counter_etc()" + "' is null.");
		public ArrayWrapper<uint> data => _data ?? throw new InvalidOperationException("[NullGuard] Return value of property '" + "Util.ArrayWrapper`1<System.UInt32> Serial.Dalsavel.Gen.RadioCfgCynotoTunnelPacket_BB::data()" + "' is null.");
	}

	/// <summary>
	/// Seven bytes: length at byte 0, type at 1, channel and flags at 2, and a four-byte id_code at
	/// bytes 3 to 6, which is why SizeBytes is 7.
	/// </summary>
	public class RadioEnterCfgPacket: StructWrapper {
		public const int SizeBits = 56;
		public const int SizeBytes = 7;
		/// <summary>
		/// Returns the literal 7, equal to SizeBytes; both have to change together if the layout
		/// grows.
		/// </summary>
		protected override int SizeBytesLocal => 7;

		public RadioEnterCfgPacket(Memory<byte> underlying, int bitIdx): base(underlying, bitIdx) {}

		public RadioEnterCfgPacket(): this(new Memory<byte>(new byte[7]), 0) {}
		/// <summary>
		/// Indexes the Span at byte 0 past BytePtr, so the setter writes straight into the shared
		/// buffer, and an index past the end of the memory throws IndexOutOfRangeException.
		/// </summary>
		public byte pkt_length {get => this.Underlying.Span[this.BytePtr + 0]; set {this.Underlying.Span[this.BytePtr + 0] = value;}}
		public RADIO_PKT_MAIN_TYPE pkt_type {
			// The byte is cast to RADIO_PKT_MAIN_TYPE with no range check, so a value that names
			// no enum member still comes back as that number.
			get => (RADIO_PKT_MAIN_TYPE)Underlying.Get<byte> (BytePtr + 1);
			// The explicit byte cast narrows the enum to this one-byte field; in an unchecked
			// context any higher bits are dropped rather than raising an error.
			set => Underlying.Set<byte> (BytePtr + 1, (byte)value);
		}
		public RADIO_ENTER_CFG_FLAGS new_channel_and_flags {
			// Same unchecked byte-to-enum cast as pkt_type, so any combination of bits in byte 2
			// comes back as a RADIO_ENTER_CFG_FLAGS value.
			get => (RADIO_ENTER_CFG_FLAGS)Underlying.Get<byte> (BytePtr + 2);
			set => Underlying.Set<byte> (BytePtr + 2, (byte)value);
		}
		public uint id_code {
			// id_code starts at byte 3, which is not a multiple of four, and spans bytes 3 to 6;
			// its byte order is whatever Underlying.Get<uint> uses.
			get => Underlying.Get<uint> (BytePtr + 3);
			set => Underlying.Set<uint> (BytePtr + 3, value);
		}
	}

	/// <summary>
	/// The _BB counterpart of RadioEnterCfgPacket: 56 plain bits × 32 = 1792 bits, or 224 bytes.
	/// </summary>
	public class RadioEnterCfgPacket_BB: StructWrapper {
		public const int SizeBits = 1792;
		public const int SizeBytes = 224;
		protected override int SizeBytesLocal => SizeBytes;
		
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private readonly ArrayWrapper<uint> _pkt_length;
		
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private readonly ArrayWrapper<uint> _pkt_type;
		
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private readonly ArrayWrapper<uint> _new_channel_and_flags;
		
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private readonly ArrayWrapper<uint> _id_code;

		public RadioEnterCfgPacket_BB(Memory<byte> underlying, int bitIdx): base(underlying, bitIdx) {
			_pkt_length = new ArrayWrapper<uint> (bitIdx + 0, underlying, new int[]{ 8 });
			_pkt_type = new ArrayWrapper<uint> (bitIdx + 256, underlying, new int[]{ 8 });
			_new_channel_and_flags = new ArrayWrapper<uint> (bitIdx + 512, underlying, new int[]{ 8 });
			// id_code starts at byte 3 × 8 × 32 = 768 with 32 elements, so it ends at 768 + 1024 =
			// 1792, exactly SizeBits.
			_id_code = new ArrayWrapper<uint> (bitIdx + 768, underlying, new int[]{ 32 });
		}

		/// <summary>
		/// Allocates a zeroed buffer of SizeBytes (224) and starts at bit 0.
		/// </summary>
		public RadioEnterCfgPacket_BB(): this(new Memory<byte>(new byte[224]), 0) {}
		public ArrayWrapper<uint> pkt_length => _pkt_length ?? throw new InvalidOperationException("[NullGuard] Return value of property '" + "Util.ArrayWrapper`1<System.UInt32> Serial.Dalsavel.Gen.RadioEnterCfgPacket_BB::pkt_length()" + "' is null.");
		public ArrayWrapper<uint> pkt_type => _pkt_type ?? throw new InvalidOperationException("[NullGuard] Return value of property '" + "Util.ArrayWrapper`1<System.UInt32> Serial.Dalsavel.Gen.RadioEnterCfgPacket_BB::pkt_type()" + "' is null.");
		public ArrayWrapper<uint> new_channel_and_flags => _new_channel_and_flags ?? throw new InvalidOperationException("[NullGuard] Return value of property '" + "Util.ArrayWrapper`1<System.UInt32> Serial.Dalsavel.Gen.RadioEnterCfgPacket_BB::new_channel_and_flags()" + "' is null.");
		public ArrayWrapper<uint> id_code => _id_code ?? throw new InvalidOperationException("[NullGuard] Return value of property '" + "Util.ArrayWrapper`1<System.UInt32> Serial.Dalsavel.Gen.RadioEnterCfgPacket_BB::id_code()" + "' is null.");
	}

	/// <summary>
	/// Twelve bytes: header bytes 0 to 2, id_code at 3 to 6, mode at 7, active_channel at 8 and
	/// three reserved bytes at 9 to 11.
	/// </summary>
	public class RadioEnterCfgReply: StructWrapper {
		public const int SizeBits = 96;
		public const int SizeBytes = 12;
		protected override int SizeBytesLocal => SizeBytes;
		
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private readonly ArrayWrapper<byte> _reserved;

		public RadioEnterCfgReply(Memory<byte> underlying, int bitIdx): base(underlying, bitIdx) {
			// reserved starts at bit 72, which is byte 9, and its shape {3} covers bytes 9, 10 and
			// 11, the last bytes of the 12-byte struct.
			_reserved = new ArrayWrapper<byte> (bitIdx + 72, underlying, new int[]{ 3 });
		}

		public RadioEnterCfgReply(): this(new Memory<byte>(new byte[12]), 0) {}
		public byte pkt_length {get => this.Underlying.Span[this.BytePtr + 0]; set {this.Underlying.Span[this.BytePtr + 0] = value;}}
		public RADIO_PKT_MAIN_TYPE pkt_type {
			get => (RADIO_PKT_MAIN_TYPE)Underlying.Get<byte> (BytePtr + 1);
			set => Underlying.Set<byte> (BytePtr + 1, (byte)value);
		}
		public byte pkt_subtype {get => this.Underlying.Span[this.BytePtr + 2]; set {this.Underlying.Span[this.BytePtr + 2] = value;}}
		public uint id_code {
			// Same unaligned four-byte read as in RadioEnterCfgPacket, at bytes 3 to 6.
			get => Underlying.Get<uint> (BytePtr + 3);
			set => Underlying.Set<uint> (BytePtr + 3, value);
		}
		public byte mode {get => this.Underlying.Span[this.BytePtr + 7]; set {this.Underlying.Span[this.BytePtr + 7] = value;}}
		public byte active_channel {get => this.Underlying.Span[this.BytePtr + 8]; set {this.Underlying.Span[this.BytePtr + 8] = value;}}
		/// <summary>
		/// The returned wrapper views bytes 9 to 11 of this packet's buffer, so element writes
		/// change the packet directly.
		/// </summary>
		public ArrayWrapper<byte> reserved => _reserved ?? throw new InvalidOperationException("[NullGuard] Return value of property '" + "Util.ArrayWrapper`1<System.Byte> Serial.Dalsavel.Gen.RadioEnterCfgReply::reserved()" + "' is null.");
	}

	/// <summary>
	/// The _BB counterpart of RadioEnterCfgReply: 96 plain bits × 32 = 3072 bits, or 384 bytes.
	/// </summary>
	public class RadioEnterCfgReply_BB: StructWrapper {
		public const int SizeBits = 3072;
		public const int SizeBytes = 384;
		protected override int SizeBytesLocal => SizeBytes;
		
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private readonly ArrayWrapper<uint> _pkt_length;
		
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private readonly ArrayWrapper<uint> _pkt_type;
		
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private readonly ArrayWrapper<uint> _pkt_subtype;
		
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private readonly ArrayWrapper<uint> _id_code;
		
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private readonly ArrayWrapper<uint> _mode;
		
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private readonly ArrayWrapper<uint> _active_channel;
		
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private readonly ArrayWrapper<uint> _reserved;

		public RadioEnterCfgReply_BB(Memory<byte> underlying, int bitIdx): base(underlying, bitIdx) {
			_pkt_length = new ArrayWrapper<uint> (bitIdx + 0, underlying, new int[]{ 8 });
			_pkt_type = new ArrayWrapper<uint> (bitIdx + 256, underlying, new int[]{ 8 });
			_pkt_subtype = new ArrayWrapper<uint> (bitIdx + 512, underlying, new int[]{ 8 });
			_id_code = new ArrayWrapper<uint> (bitIdx + 768, underlying, new int[]{ 32 });
			// mode starts at 1792 = byte 7 × 256 and active_channel at 2048 = byte 8 × 256, since
			// each plain byte takes 8 × 32 bits here.
			_mode = new ArrayWrapper<uint> (bitIdx + 1792, underlying, new int[]{ 8 });
			_active_channel = new ArrayWrapper<uint> (bitIdx + 2048, underlying, new int[]{ 8 });
			// reserved starts at 72 × 32 = 2304 with shape {3, 8}, meaning three bytes of eight
			// elements each. That is 24 × 32 = 768 bits, ending at 3072.
			_reserved = new ArrayWrapper<uint> (bitIdx + 2304, underlying, new int[]{ 3, 8 });
		}

		public RadioEnterCfgReply_BB(): this(new Memory<byte>(new byte[384]), 0) {}
		public ArrayWrapper<uint> pkt_length => _pkt_length ?? throw new InvalidOperationException("[NullGuard] Return value of property '" + "Util.ArrayWrapper`1<System.UInt32> Serial.Dalsavel.Gen.RadioEnterCfgReply_BB::pkt_length()" + "' is null.");
		public ArrayWrapper<uint> pkt_type => _pkt_type ?? throw new InvalidOperationException("[NullGuard] Return value of property '" + "Util.ArrayWrapper`1<System.UInt32> Serial.Dalsavel.Gen.RadioEnterCfgReply_BB::pkt_type()" + "' is null.");
		public ArrayWrapper<uint> pkt_subtype => _pkt_subtype ?? throw new InvalidOperationException("[NullGuard] Return value of property '" + "Util.ArrayWrapper`1<System.UInt32> Serial.Dalsavel.Gen.RadioEnterCfgReply_BB::pkt_subtype()" + "' is null.");
		public ArrayWrapper<uint> id_code => _id_code ?? throw new InvalidOperationException("[NullGuard] Return value of property '" + "Util.ArrayWrapper`1<System.UInt32> Serial.Dalsavel.Gen.RadioEnterCfgReply_BB::id_code()" + "' is null.");
		public ArrayWrapper<uint> mode => _mode ?? throw new InvalidOperationException("[NullGuard] Return value of property '" + "Util.ArrayWrapper`1<System.UInt32> Serial.Dalsavel.Gen.RadioEnterCfgReply_BB::mode()" + "' is null.");
		public ArrayWrapper<uint> active_channel => _active_channel ?? throw new InvalidOperationException("[NullGuard] Return value of property '" + "Util.ArrayWrapper`1<System.UInt32> Serial.Dalsavel.Gen.RadioEnterCfgReply_BB::active_channel()" + "' is null.");
		public ArrayWrapper<uint> reserved => _reserved ?? throw new InvalidOperationException("[NullGuard] Return value of property '" + "Util.ArrayWrapper`1<System.UInt32> Serial.Dalsavel.Gen.RadioEnterCfgReply_BB::reserved()" + "' is null.");
	}

	/// <summary>
	/// 54 bytes: header bytes 0 to 3, dbg_data at 4 to 7, radio_frame at 8, sixteen ushorts at 9 to
	/// 40, eight rpt_delay bytes at 41 to 48, three crc bytes at 49 to 51, then rssi at 52 and
	/// correlation at 53.
	/// </summary>
	public class RadioNormalPacket: StructWrapper {
		public const int SizeBits = 432;
		public const int SizeBytes = 54;
		protected override int SizeBytesLocal => SizeBytes;
		
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private readonly ArrayWrapper<ushort> _glb_memories;
		
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private readonly ArrayWrapper<byte> _rpt_delay;
		
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private readonly ArrayWrapper<byte> _crc;

		public RadioNormalPacket(Memory<byte> underlying, int bitIdx): base(underlying, bitIdx) {
			// glb_memories starts at bit 72 (byte 9) with 16 ushorts, 256 bits, so it ends at bit
			// 328 where rpt_delay begins. Starting on an odd byte means its elements do not fall
			// on two-byte boundaries.
			_glb_memories = new ArrayWrapper<ushort> (bitIdx + 72, underlying, new int[]{ 16 });
			_rpt_delay = new ArrayWrapper<byte> (bitIdx + 328, underlying, new int[]{ 8 });
			// crc starts at bit 392 (byte 49) and its three bytes end at bit 416, byte 52, where
			// radio_info_rssi is read.
			_crc = new ArrayWrapper<byte> (bitIdx + 392, underlying, new int[]{ 3 });
		}

		/// <summary>
		/// Allocates a zeroed 54-byte buffer and starts at bit 0, so each field up to byte 53 is in
		/// range.
		/// </summary>
		public RadioNormalPacket(): this(new Memory<byte>(new byte[54]), 0) {}
		public byte pkt_length {get => this.Underlying.Span[this.BytePtr + 0]; set {this.Underlying.Span[this.BytePtr + 0] = value;}}
		public RADIO_PKT_MAIN_TYPE pkt_type {
			get => (RADIO_PKT_MAIN_TYPE)Underlying.Get<byte> (BytePtr + 1);
			set => Underlying.Set<byte> (BytePtr + 1, (byte)value);
		}
		public byte node_idx {get => this.Underlying.Span[this.BytePtr + 2]; set {this.Underlying.Span[this.BytePtr + 2] = value;}}
		public byte dbg_index {get => this.Underlying.Span[this.BytePtr + 3]; set {this.Underlying.Span[this.BytePtr + 3] = value;}}
		public uint dbg_data {
			// dbg_data occupies bytes 4 to 7; byte order comes from Underlying.Get<uint>.
			get => Underlying.Get<uint> (BytePtr + 4);
			set => Underlying.Set<uint> (BytePtr + 4, value);
		}
		public byte radio_frame {get => this.Underlying.Span[this.BytePtr + 8]; set {this.Underlying.Span[this.BytePtr + 8] = value;}}
		public ArrayWrapper<ushort> glb_memories => _glb_memories ?? throw new InvalidOperationException("[NullGuard] Return value of property '" + "Util.ArrayWrapper`1<System.UInt16> Serial.Dalsavel.Gen.RadioNormalPacket::glb_memories()" + "' is null.");
		public ArrayWrapper<byte> rpt_delay => _rpt_delay ?? throw new InvalidOperationException("[NullGuard] Return value of property '" + "Util.ArrayWrapper`1<System.Byte> Serial.Dalsavel.Gen.RadioNormalPacket::rpt_delay()" + "' is null.");
		public ArrayWrapper<byte> crc => _crc ?? throw new InvalidOperationException("[NullGuard] Return value of property '" + "Util.ArrayWrapper`1<System.Byte> Serial.Dalsavel.Gen.RadioNormalPacket::crc()" + "' is null.");
		/// <summary>
		/// These two single bytes come right after the crc array. Their offsets 52 and 53 must move
		/// if any array before them changes length.
		/// </summary>
		public byte radio_info_rssi {get => this.Underlying.Span[this.BytePtr + 52]; set {this.Underlying.Span[this.BytePtr + 52] = value;}}
		public byte radio_info_crc_correlation {get => this.Underlying.Span[this.BytePtr + 53]; set {this.Underlying.Span[this.BytePtr + 53] = value;}}
	}

	/// <summary>
	/// The _BB counterpart of RadioNormalPacket: 432 plain bits × 32 = 13824 bits, or 1728 bytes.
	/// </summary>
	public class RadioNormalPacket_BB: StructWrapper {
		public const int SizeBits = 13824;
		public const int SizeBytes = 1728;
		protected override int SizeBytesLocal => SizeBytes;
		
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private readonly ArrayWrapper<uint> _pkt_length;
		
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private readonly ArrayWrapper<uint> _pkt_type;
		
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private readonly ArrayWrapper<uint> _node_idx;
		
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private readonly ArrayWrapper<uint> _dbg_index;
		
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private readonly ArrayWrapper<uint> _dbg_data;
		
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private readonly ArrayWrapper<uint> _radio_frame;
		
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private readonly ArrayWrapper<uint> _glb_memories;
		
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private readonly ArrayWrapper<uint> _rpt_delay;
		
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private readonly ArrayWrapper<uint> _crc;
		
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private readonly ArrayWrapper<uint> _radio_info_rssi;
		
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private readonly ArrayWrapper<uint> _radio_info_crc_correlation;

		public RadioNormalPacket_BB(Memory<byte> underlying, int bitIdx): base(underlying, bitIdx) {
			_pkt_length = new ArrayWrapper<uint> (bitIdx + 0, underlying, new int[]{ 8 });
			_pkt_type = new ArrayWrapper<uint> (bitIdx + 256, underlying, new int[]{ 8 });
			_node_idx = new ArrayWrapper<uint> (bitIdx + 512, underlying, new int[]{ 8 });
			_dbg_index = new ArrayWrapper<uint> (bitIdx + 768, underlying, new int[]{ 8 });
			// dbg_data starts at byte 4 × 256 = 1024 with 32 elements, so radio_frame begins at
			// 1024 + 32 × 32 = 2048.
			_dbg_data = new ArrayWrapper<uint> (bitIdx + 1024, underlying, new int[]{ 32 });
			_radio_frame = new ArrayWrapper<uint> (bitIdx + 2048, underlying, new int[]{ 8 });
			// glb_memories has shape {16, 16}: sixteen values of sixteen elements, 256 × 32 = 8192
			// bits, so rpt_delay starts at 2304 + 8192 = 10496.
			_glb_memories = new ArrayWrapper<uint> (bitIdx + 2304, underlying, new int[]{ 16, 16 });
			// rpt_delay has shape {8, 8}: 64 elements, or 2048 bits, so crc starts at 10496 + 2048
			// = 12544.
			_rpt_delay = new ArrayWrapper<uint> (bitIdx + 10496, underlying, new int[]{ 8, 8 });
			// crc has shape {3, 8}: 24 × 32 = 768 bits, ending at 13312 where rssi sits.
			// Correlation then starts at 13568 and ends at 13824, the total size.
			_crc = new ArrayWrapper<uint> (bitIdx + 12544, underlying, new int[]{ 3, 8 });
			_radio_info_rssi = new ArrayWrapper<uint> (bitIdx + 13312, underlying, new int[]{ 8 });
			_radio_info_crc_correlation = new ArrayWrapper<uint> (bitIdx + 13568, underlying, new int[]{ 8 });
		}

		/// <summary>
		/// Allocates a zeroed buffer of SizeBytes (1728) and starts at bit 0.
		/// </summary>
		public RadioNormalPacket_BB(): this(new Memory<byte>(new byte[1728]), 0) {}
		public ArrayWrapper<uint> pkt_length => _pkt_length ?? throw new InvalidOperationException("[NullGuard] Return value of property '" + "Util.ArrayWrapper`1<System.UInt32> Serial.Dalsavel.Gen.RadioNormalPacket_BB::pkt_length()" + "' is null.");
		public ArrayWrapper<uint> pkt_type => _pkt_type ?? throw new InvalidOperationException("[NullGuard] Return value of property '" + "Util.ArrayWrapper`1<System.UInt32> Serial.Dalsavel.Gen.RadioNormalPacket_BB::pkt_type()" + "' is null.");
		public ArrayWrapper<uint> node_idx => _node_idx ?? throw new InvalidOperationException("[NullGuard] Return value of property '" + "Util.ArrayWrapper`1<System.UInt32> Serial.Dalsavel.Gen.RadioNormalPacket_BB::node_idx()" + "' is null.");
		public ArrayWrapper<uint> dbg_index => _dbg_index ?? throw new InvalidOperationException("[NullGuard] Return value of property '" + "Util.ArrayWrapper`1<System.UInt32> Serial.Dalsavel.Gen.RadioNormalPacket_BB::dbg_index()" + "' is null.");
		public ArrayWrapper<uint> dbg_data => _dbg_data ?? throw new InvalidOperationException("[NullGuard] Return value of property '" + "Util.ArrayWrapper`1<System.UInt32> Serial.Dalsavel.Gen.RadioNormalPacket_BB::dbg_data()" + "' is null.");
		public ArrayWrapper<uint> radio_frame => _radio_frame ?? throw new InvalidOperationException("[NullGuard] Return value of property '" + "Util.ArrayWrapper`1<System.UInt32> Serial.Dalsavel.Gen.RadioNormalPacket_BB::radio_frame()" + "' is null.");
		public ArrayWrapper<uint> glb_memories => _glb_memories ?? throw new InvalidOperationException("[NullGuard] Return value of property '" + "Util.ArrayWrapper`1<System.UInt32> Serial.Dalsavel.Gen.RadioNormalPacket_BB::glb_memories()" + "' is null.");
		public ArrayWrapper<uint> rpt_delay => _rpt_delay ?? throw new InvalidOperationException("[NullGuard] Return value of property '" + "Util.ArrayWrapper`1<System.UInt32> Serial.Dalsavel.Gen.RadioNormalPacket_BB::rpt_delay()" + "' is null.");
		public ArrayWrapper<uint> crc => _crc ?? throw new InvalidOperationException("[NullGuard] Return value of property '" + "Util.ArrayWrapper`1<System.UInt32> Serial.Dalsavel.Gen.RadioNormalPacket_BB::crc()" + "' is null.");
		public ArrayWrapper<uint> radio_info_rssi => _radio_info_rssi ?? throw new InvalidOperationException("[NullGuard] Return value of property '" + "Util.ArrayWrapper`1<System.UInt32> Serial.Dalsavel.Gen.RadioNormalPacket_BB::radio_info_rssi()" + "' is null.");
		public ArrayWrapper<uint> radio_info_crc_correlation => _radio_info_crc_correlation ?? throw new InvalidOperationException("[NullGuard] Return value of property '" + "Util.ArrayWrapper`1<System.UInt32> Serial.Dalsavel.Gen.RadioNormalPacket_BB::radio_info_crc_correlation()" + "' is null.");
	}

	/// <summary>
	/// Eight bytes: memory3 at bytes 0 to 1, info1 at 2 to 3, info2 at 4 and a three-byte crc at 5
	/// to 7.
	/// </summary>
	public class SimpleCANPacket: StructWrapper {
		public const int SizeBits = 64;
		public const int SizeBytes = 8;
		/// <summary>
		/// Returns the literal 8, equal to SizeBytes; both have to change together if the layout
		/// grows.
		/// </summary>
		protected override int SizeBytesLocal => 8;
		
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private readonly ArrayWrapper<byte> _crc;

		public SimpleCANPacket(Memory<byte> underlying, int bitIdx): base(underlying, bitIdx) {
			// crc starts at bit 40, which is byte 5, and shape {3} fills bytes 5 to 7, the end of
			// the struct.
			_crc = new ArrayWrapper<byte> (bitIdx + 40, underlying, new int[]{ 3 });
		}

		public SimpleCANPacket(): this(new Memory<byte>(new byte[8]), 0) {}
		public ushort memory3 {
			// Two-byte read at bytes 0 and 1; byte order is whatever Underlying.Get<ushort> uses.
			get => Underlying.Get<ushort> (BytePtr + 0);
			set => Underlying.Set<ushort> (BytePtr + 0, value);
		}
		public ushort info1 {
			get => Underlying.Get<ushort> (BytePtr + 2);
			set => Underlying.Set<ushort> (BytePtr + 2, value);
		}
		/// <summary>
		/// A plain Span index at byte 4, written directly into the buffer by the setter.
		/// </summary>
		public byte info2 {get => this.Underlying.Span[this.BytePtr + 4]; set {this.Underlying.Span[this.BytePtr + 4] = value;}}
		public ArrayWrapper<byte> crc => _crc ?? throw new InvalidOperationException("[NullGuard] Return value of property '" + "Util.ArrayWrapper`1<System.Byte> Serial.Dalsavel.Gen.SimpleCANPacket::crc()" + "' is null.");
	}
}
