using System;
using Util;

namespace Serial.Dalsavel.Gen
{
	/// <summary>Generated from:	///union {
	///    struct {
	///        // So it can fit into a byte in memory
	///        unsigned int pkt_length:8;
	///        // So it can fit into a byte in memory
	///        unsigned int pkt_type:8;
	///        unsigned int node_idx:8;
	///        // So multiple packets can be sent between different node idxs without pkts counting multiple times
	///        unsigned int radio_frame:8;
	///        // So many memories can be contained in one package, 
	///        unsigned int memories:16;
	///        // Delayed repeated,sent n'th package times, repeat *in radio frames* :(0 normal, rpt dly = rpt dly*2^2(1 frame=4ms)
	///        unsigned int rpt_delay_or_dbg_index:8;
	///        uRepeatDelayOrDbgIndex_BB 	d;; // 128 bytes ( 1024 bits)(Mandatory) (Initial value:0 ) (Unit: (union))	(Range: 0..0 )
	///        unsigned int crc:8[2];
	///        /// Rssi signal to noise ratio between zero and ONE
	///        /// six most significant bit corresponds to SNR, two least corresponds to RSSI offset (we use -90 now)
	///        /// <see cref="https://www.silabs.com/documents/public/user-guides/ug162-simplicitystudio-5-users-guide.pdf"?
	///        /// <see cref="https://www.silabs.com/documents/public/user-guides/ug102.pdf"? key words: GDPREG; patchmapping
	///        unsigned int radio_info_rssi:8;					
	///        unsigned int radio_info_crc_correlation:8;
	///    };
	///    // generating lib will merge small_packet and large_packet to form packet
	///    unsigned int vec[RADIO_SMALL_PACKET_SIZE];
	///} uRadioSmallPacket_BB;[480] (Mandatory) (Initial value:0 ) (Unit: (union))	(Range: 0..0 )
	/// This structure is defined in DtoS2/Sources/Misc/uRadioPacket.h
	/// <see href="DtoS2/Sources/Misc/uRadioPacket.h"/></summary>
	public class RadioSmallPacket_BB : StructWrapper
	{
		/// <summary>
		/// 3840 bits = 480 bytes, 32 times the 15-byte small packet; each field holds one 32-bit
		/// uint per batched packet.
		/// </summary>
		public const int SizeBits = 3840;
		public const int SizeBytes = 480;
		/// <summary>
		/// Must stay equal to SizeBytes; the default constructor allocates 480 bytes to match.
		/// </summary>
		protected override int SizeBytesLocal { get => SizeBytes; }

		/// <summary> So it can fit into a byte in memory</summary>
		public ArrayWrapper<uint> pkt_length { get => pktLength ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Dalsavel.Gen.RadioSmallPacket_BB::pkt_length()' is null."); }

		/// <summary> So it can fit into a byte in memory</summary>
		public ArrayWrapper<uint> pkt_type { get => pktType ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Dalsavel.Gen.RadioSmallPacket_BB::pkt_type()' is null."); }
		public ArrayWrapper<uint> node_idx { get => nodeIdx ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Dalsavel.Gen.RadioSmallPacket_BB::node_idx()' is null."); }

		/// <summary> So multiple packets can be sent between different node idxs without pkts counting multiple times</summary>
		public ArrayWrapper<uint> radio_frame { get => radioFrame ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Dalsavel.Gen.RadioSmallPacket_BB::radio_frame()' is null."); }

		/// <summary> So many memories can be contained in one package,</summary>
		public ArrayWrapper<uint> memories { get => memoriesData ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Dalsavel.Gen.RadioSmallPacket_BB::memories()' is null."); }

		/// <summary> Delayed repeated,sent n'th package times, repeat *in radio frames* :(0 normal, rpt dly = rpt dly*2^2(1 frame=4ms)</summary>
		public ArrayWrapper<uint> rpt_delay_or_dbg_index { get => rptDelayOrDbgIndex ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Dalsavel.Gen.RadioSmallPacket_BB::rpt_delay_or_dbg_index()' is null."); }
		// 128 bytes ( 1024 bits)(Mandatory) (Initial value:0 ) (Unit: (union))	(Range: 0..0 )
		public RepeatDelayOrDbgIndex_BB d { get => repeatDelay ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Serial.Dalsavel.Gen.RepeatDelayOrDbgIndex_BB Serial.Dalsavel.Gen.RadioSmallPacket_BB::d()' is null."); }
		/// <summary>
		/// crc is 2 rows of 8 uints, 512 bits from bit 2816 to 3327, where radio_info_rssi begins.
		/// </summary>
		public ArrayWrapper<uint> crc { get => crcData ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Dalsavel.Gen.RadioSmallPacket_BB::crc()' is null."); }

		/// <summary> Rssi signal to noise ratio between zero and ONE
		/// six most significant bit corresponds to SNR, two least corresponds to RSSI offset (we use -90 now)
		/// <see cref="https://www.silabs.com/documents/public/user-guides/ug162-simplicitystudio-5-users-guide.pdf"?
		/// <see cref="https://www.silabs.com/documents/public/user-guides/ug102.pdf"? key words: GDPREG; patchmapping</summary>
		public ArrayWrapper<uint> radio_info_rssi { get => radioInfoRssi ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Dalsavel.Gen.RadioSmallPacket_BB::radio_info_rssi()' is null."); }
		public ArrayWrapper<uint> radio_info_crc_correlation { get => radioInfoCrcCorrelation ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Dalsavel.Gen.RadioSmallPacket_BB::radio_info_crc_correlation()' is null."); }
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private readonly ArrayWrapper<uint> pktLength;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private readonly ArrayWrapper<uint> pktType;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private readonly ArrayWrapper<uint> nodeIdx;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private readonly ArrayWrapper<uint> radioFrame;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private readonly ArrayWrapper<uint> memoriesData;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private readonly ArrayWrapper<uint> rptDelayOrDbgIndex;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private readonly RepeatDelayOrDbgIndex_BB repeatDelay;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private readonly ArrayWrapper<uint> crcData;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private readonly ArrayWrapper<uint> radioInfoRssi;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private readonly ArrayWrapper<uint> radioInfoCrcCorrelation;
		/// <summary>
		/// Each batched field is a block of 32-bit entries: an 8-entry field takes 256 bits, so the
		/// next field starts 256 bits later.
		/// </summary>
		public RadioSmallPacket_BB(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
		{
			// Offsets step by 256 bits per 8-entry field: 0, 256, 512, 768.
			pktLength = new ArrayWrapper<uint>(0 + bitIdx, underlying, 8);
			pktType = new ArrayWrapper<uint>(256 + bitIdx, underlying, 8);
			nodeIdx = new ArrayWrapper<uint>(512 + bitIdx, underlying, 8);
			radioFrame = new ArrayWrapper<uint>(768 + bitIdx, underlying, 8);
			// memories has 16 entries, 512 bits, so the next field starts at 1024 + 512 = 1536.
			memoriesData = new ArrayWrapper<uint>(1024 + bitIdx, underlying, 16);
			// rpt_delay_or_dbg_index takes 1536..1791; d follows at 1792.
			rptDelayOrDbgIndex = new ArrayWrapper<uint>(1536 + bitIdx, underlying, 8);
			// d is the 1024-bit batched union, 1792..2815, so crc starts at 2816.
			repeatDelay = new RepeatDelayOrDbgIndex_BB(underlying, 1792 + bitIdx);
			crcData = new ArrayWrapper<uint>(2816 + bitIdx, underlying, 2, 8);
			// rssi at 3328 and crc_correlation at 3584, each 256 bits; 3584 + 256 = 3840, the full
			// size.
			radioInfoRssi = new ArrayWrapper<uint>(3328 + bitIdx, underlying, 8);
			radioInfoCrcCorrelation = new ArrayWrapper<uint>(3584 + bitIdx, underlying, 8);
		}
		/// <summary>
		/// Stand-alone batched packet over a zeroed 480-byte buffer at bit 0.
		/// </summary>
		public RadioSmallPacket_BB() : this(new Memory<byte>(new byte[480]), 0) { }
	}
}
