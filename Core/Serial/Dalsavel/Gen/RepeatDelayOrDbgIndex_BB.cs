using System;
using Util;

namespace Serial.Dalsavel.Gen
{
	/// <summary>Generated from:	///union {
	///    // 8bit bit vector of active normal debug indexes (set at startup and when changed in setup) 
	///    std::bitset<CONF_RADIO_N_REPEAT_TIMES> rpt_data[CONF_RADIO_PKT_REPEAT_BITSET_LEN];
	///    // Radio debug, index. This is just an integer (32 bit). Depending of packet type, it has different meanings.
	///    // APP_TYPE - client serial number
	///    // ADR_INFO - channel
	///    // INPUT_INFO - bit id
	///    // ...
	///    unsigned int 	dbg_data;
	///} rpt_delay_or_dbg_index;[128] (Mandatory) (Initial value:0 ) (Unit: (union))	(Range: 0..0 )
	/// This structure is defined in DtoS2/Sources/Misc/Radio.h
	/// <see href="DtoS2/Sources/Misc/Radio.h"/></summary>
	public class RepeatDelayOrDbgIndex_BB : StructWrapper
	{
		/// <summary>
		/// The batched union is 128 bytes, 32 times the 4-byte single form; both arrays start at
		/// bitIdx and share the same bits.
		/// </summary>
		public const int SizeBits = 1024;
		public const int SizeBytes = 128;
		protected override int SizeBytesLocal { get => SizeBytes; }

		/// <summary> 1024 bit with bit vector of active normal debug indexes (set at startup and when changed in setup) </summary>
		public ArrayWrapper<uint> rpt_data { get => rptData ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Dalsavel.Gen.RepeatDelayOrDbgIndex_BB::rpt_data()' is null."); }

		/// <summary> 32 bit, Radio debug, index. This is just an integer. Depending of packet type, it has different meanings. <b/>APP_TYPE - client serial number<b/>ADR_INFO - channel<b/>INPUT_INFO - bit id<b/>...</summary>
		public ArrayWrapper<uint> dbg_data { get => dbgData ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Dalsavel.Gen.RepeatDelayOrDbgIndex_BB::dbg_data()' is null."); }
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private readonly ArrayWrapper<uint> rptData;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private readonly ArrayWrapper<uint> dbgData;
		public RepeatDelayOrDbgIndex_BB(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
		{
			// 16 elements of 2 values each over the union's bits, the batched counterpart of the
			// 2-entry rpt_data.
			rptData = new ArrayWrapper<uint>(bitIdx, underlying, 2, 16);
			// 32 uint entries of 32 bits each make 1024 bits, filling the union; entry i holds
			// dbg_data for one batched packet.
			dbgData = new ArrayWrapper<uint>(bitIdx, underlying, 32);
		}
		/// <summary>
		/// Owns a fresh zeroed 128-byte buffer at bit 0; changing the size here without changing
		/// SizeBytes breaks SizeBytesLocal.
		/// </summary>
		public RepeatDelayOrDbgIndex_BB() : this(new Memory<byte>(new byte[128]), 0) { }
	}
}
