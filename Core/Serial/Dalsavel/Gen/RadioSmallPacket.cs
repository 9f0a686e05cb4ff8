using System;
using Util;

namespace Serial.Dalsavel.Gen
{
	/// <summary>Generated from:	///union {
	///    struct {
	///        unsigned char pkt_length:8;
	///        // ::Radio_Pkt_MAIN_TYPE
	///        unsigned char pkt_type:8;
	///        unsigned char node_idx:8;
	///        unsigned char radio_frame:8;
	///        unsigned short memories:16;
	///        unsigned char rpt_delay_or_dbg_index;
	///        uRepeatDelayOrDbgIndex 	d;; // 4 bytes ( 32 bits)(Mandatory) (Initial value:0 ) (Unit: (union))	(Range: 0..0 )
	///        unsigned char crc:8[2];
	///    };
	///    // generating lib will merge small_packet and large_packet to form packet
	///    unsigned char vec[RADIO_SMALL_PACKET_SIZE];
	///} uRadioSmallPacket;; // RADIO_SMALL_PACKET_SIZE bytes ( 120 bits)(Mandatory) (Initial value:0 ) (Unit: (union))	(Range: 0..0 )
	/// This structure is defined in DtoS2/Sources/Misc/uRadioPacket.h
	/// <see href="DtoS2/Sources/Misc/uRadioPacket.h"/></summary>
	public class RadioSmallPacket : StructWrapper
	{
		/// <summary>
		/// 120 bits = 15 bytes; byte offsets below are from BytePtr, the byte form of bitIdx.
		/// </summary>
		public const int SizeBits = 120;
		public const int SizeBytes = 15;
		protected override int SizeBytesLocal { get => SizeBytes; }
		/// <summary>
		/// Single-byte fields read the span directly, one byte each at offsets 0, 2, 3 and 6.
		/// </summary>
		public byte pkt_length { get { return Underlying.Span[BytePtr]; } set { Underlying.Span[BytePtr] = value; } }

		/// <summary> ::Radio_Pkt_MAIN_TYPE</summary>
		public RADIO_PKT_MAIN_TYPE pkt_type { get { return (RADIO_PKT_MAIN_TYPE)Underlying.Get<byte>(BytePtr + 1); } set { Underlying.Set(BytePtr + 1, (byte)value); } }
		public byte node_idx { get { return Underlying.Span[BytePtr + 2]; } set { Underlying.Span[BytePtr + 2] = value; } }
		public byte radio_frame { get { return Underlying.Span[BytePtr + 3]; } set { Underlying.Span[BytePtr + 3] = value; } }
		/// <summary>
		/// memories is 2 bytes at offsets 4..5; Underlying.Get decides the byte order.
		/// </summary>
		public ushort memories { get { return Underlying.Get<ushort>(BytePtr + 4); } set { Underlying.Set(BytePtr + 4, value); } }
		/// <summary>
		/// This byte at offset 6 lies just before d, which starts at byte 7, so the two do not
		/// overlap.
		/// </summary>
		public byte rpt_delay_or_dbg_index { get { return Underlying.Span[BytePtr + 6]; } set { Underlying.Span[BytePtr + 6] = value; } }

		// 4 bytes ( 32 bits)(Mandatory) (Initial value:0 ) (Unit: (union))	(Range: 0..0 )
		public RepeatDelayOrDbgIndex d { get => repeatDelay ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Serial.Dalsavel.Gen.RepeatDelayOrDbgIndex Serial.Dalsavel.Gen.RadioSmallPacket::d()' is null."); }
		/// <summary>
		/// crc is 2 bytes at bit 88, bytes 11..12, right after the 4-byte d at bytes 7..10.
		/// </summary>
		public ArrayWrapper<byte> crc { get => crcData ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.Byte> Serial.Dalsavel.Gen.RadioSmallPacket::crc()' is null."); }
		/// <summary>
		/// rssi and crc_correlation fill the last two bytes, 13 and 14, making 15 bytes in total.
		/// </summary>
		public byte radio_info_rssi { get { return Underlying.Span[BytePtr + 13]; } set { Underlying.Span[BytePtr + 13] = value; } }
		public byte radio_info_crc_correlation { get { return Underlying.Span[BytePtr + 14]; } set { Underlying.Span[BytePtr + 14] = value; } }
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private readonly RepeatDelayOrDbgIndex repeatDelay;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private readonly ArrayWrapper<byte> crcData;
		public RadioSmallPacket(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
		{
			// Bit 56 is byte 7; d is a 4-byte union view over bytes 7..10.
			repeatDelay = new RepeatDelayOrDbgIndex(underlying, 56 + bitIdx);
			crcData = new ArrayWrapper<byte>(88 + bitIdx, underlying, 2);
		}
		/// <summary>
		/// Stand-alone packet over a zeroed 15-byte buffer at bit 0.
		/// </summary>
		public RadioSmallPacket() : this(new Memory<byte>(new byte[15]), 0) { }
	}
}
