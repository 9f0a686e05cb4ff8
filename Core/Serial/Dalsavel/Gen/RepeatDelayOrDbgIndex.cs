using System;
using Util;

namespace Serial.Dalsavel.Gen
{
	/// <summary>Generated from:	///union {
	///    //! Delayed repeated,sent n'th package times, repeat *in radio frames* :(0 normal, rpt dly = rpt dly*2^2(1 frame=4ms)
	///    unsigned short 	rpt_data[2];
	///    //! RADIO DEBUG, index
	///    unsigned int 	dbg_data;
	///} rpt_delay_or_dbg_index;; // 4 bytes ( 32 bits)(Mandatory) (Initial value:0 ) (Unit: (union))	(Range: 0..0 )
	/// This structure is defined in DtoS2/Sources/Misc/Radio.h
	/// <see href="DtoS2/Sources/Misc/Radio.h"/></summary>
	public class RepeatDelayOrDbgIndex : StructWrapper
	{
		/// <summary>
		/// The union is 4 bytes: rpt_data and dbg_data both start at bitIdx, so writing one
		/// overwrites the other.
		/// </summary>
		public const int SizeBits = 32;
		public const int SizeBytes = 4;
		protected override int SizeBytesLocal => 4;

		/// <summary>Delayed repeated,sent n'th package times, repeat *in radio frames* :(0 normal, rpt dly = rpt dly*2^2(1 frame=4ms)</summary>
		public ArrayWrapper<ushort> rpt_data { get => rptData ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt16> Serial.Dalsavel.Gen.RepeatDelayOrDbgIndex::rpt_data()' is null."); }

		/// <summary>RADIO DEBUG, index</summary>
		public uint dbg_data { get { return Underlying.Get<uint>(BytePtr); } set { Underlying.Set(BytePtr, value); } }
		/// <summary>
		/// Built once in the constructor over the caller's buffer, so reads and writes go straight
		/// to that memory.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private readonly ArrayWrapper<ushort> rptData;
		/// <summary>
		/// bitIdx is a bit offset into underlying; the 2-element ushort array starts at that same
		/// bit, overlapping dbg_data.
		/// </summary>
		public RepeatDelayOrDbgIndex(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
		{ rptData = new ArrayWrapper<ushort>(bitIdx, underlying, 2); }
		/// <summary>
		/// Stand-alone instance over its own zeroed 4-byte buffer at bit 0, for building a value
		/// from scratch.
		/// </summary>
		public RepeatDelayOrDbgIndex() : this(new Memory<byte>(new byte[4]), 0) { }
	}
}
