using System;
using Util;

namespace Serial.Dalsavel.Gen
{
	/// <summary>Generated from:	///union {
	///    // This is what the MCU recives 
	///    struct {
	///        // data regarding all sent can messages 
	///        CanRadioDebugData_BB 				dd[REPEATED_PACKETS_IN_BB];
	///        // current serial numbers
	///        unsigned int 						serial_nrs[RADIO_SERIAL_NR_COUNT][REPEATED_PACKETS_IN_BB]; // DEPRECATED
	///        // current inputs and outputs from the AIM
	///        unsigned int 						signals[RADIO_OUTPUT_COUNT][REPEATED_PACKETS_IN_BB];
	///    };
	///    // this is kept here to have the accurate size, but remove it
	///    // This might be used to send data (out)
	///    unsigned int 						vec[sizeof(data)];
	///} radio_dbg_data;[5632] (Mandatory) (Initial value: NA) (Unit: (union))	(Range: NA)
	/// This structure is defined in DtoS2/Sources/Misc/OldRadio.h
	/// <see href="DtoS2/Sources/Misc/OldRadio.h"/></summary>
	public class old_CanRadioDebugDataTotal_BB : StructWrapper
	{
		/// <summary>
		/// 45056 bits = 5632 bytes, 32 times the 176-byte single form.
		/// </summary>
		public const int SizeBits = 45056;
		public const int SizeBytes = 5632;
		protected override int SizeBytesLocal { get => SizeBytes; }

		/// <summary>data regarding all sent can messages</summary>
		public old_CanRadioDebugData_BB dd { get => ddData ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Serial.Dalsavel.Gen.old_CanRadioDebugData_BB Serial.Dalsavel.Gen.old_CanRadioDebugDataTotal_BB::dd()' is null."); }

		/// <summary>current serial numbers</summary>
		public ArrayWrapper<uint> serial_nrs { get => serialNrs ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Dalsavel.Gen.old_CanRadioDebugDataTotal_BB::serial_nrs()' is null."); }

		/// <summary>current inputs and outputs from the AIM</summary>
		public ArrayWrapper<uint> signals { get => signalsData ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Dalsavel.Gen.old_CanRadioDebugDataTotal_BB::signals()' is null."); }
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private readonly old_CanRadioDebugData_BB ddData;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private readonly ArrayWrapper<uint> serialNrs;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private readonly ArrayWrapper<uint> signalsData;
		/// <summary>
		/// dd_BB fills bits 0..12287, 32 times the single 384 bits, before the two 16-by-32 uint
		/// arrays.
		/// </summary>
		public old_CanRadioDebugDataTotal_BB(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
		{
			ddData = new old_CanRadioDebugData_BB(underlying, 0 + bitIdx);
			// 16 rows of 32 uints make 16384 bits: 12288 + 16384 = 28672, where signals begins.
			serialNrs = new ArrayWrapper<uint>(12288 + bitIdx, underlying, 16, 32);
			// Another 16384 bits end at 45056, the full size.
			signalsData = new ArrayWrapper<uint>(28672 + bitIdx, underlying, 16, 32);
		}
		/// <summary>
		/// Stand-alone instance over a zeroed 5632-byte buffer at bit 0.
		/// </summary>
		public old_CanRadioDebugDataTotal_BB() : this(new Memory<byte>(new byte[5632]), 0) { }
	}
}
