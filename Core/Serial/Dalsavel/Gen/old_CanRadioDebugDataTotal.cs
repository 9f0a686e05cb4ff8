using System;
using Util;

namespace Serial.Dalsavel.Gen
{
	/// <summary>Generated from:	///union {
	///    // Iput to MCU we recive  
	///    struct {
	///        // data regarding all sent can messages 
	///        CanRadioDebugData 					dd;
	///        // current serial numbers
	///        unsigned int 						serial_nrs[RADIO_SERIAL_NR_COUNT]; // DEPRECATED
	///        // current inputs and outputs from the AIM
	///        unsigned int 						signals[RADIO_OUTPUT_COUNT];
	///    };
	///    // this is kept here to have the accurate size, but remove it
	///    // This might be used to send data (out)
	///    unsigned int 							vec[sizeof(data)];
	///} radio_dbg_data;; // 176 bytes ( 1408 bits)(Mandatory) (Initial value: NA) (Unit: (union))	(Range: NA)
	/// This structure is defined in DtoS2/Sources/CanWraperLib/OldRadio.h
	/// <see href="DtoS2/Sources/CanWraperLib/OldRadio.h"/></summary>
	public class old_CanRadioDebugDataTotal : StructWrapper
	{
		/// <summary>
		/// 1408 bits = 176 bytes: dd 0..383, serial_nrs 384..895, signals 896..1407.
		/// </summary>
		public const int SizeBits = 1408;
		public const int SizeBytes = 176;
		protected override int SizeBytesLocal { get => SizeBytes; }

		/// <summary>data regarding all sent can messages</summary>
		public old_CanRadioDebugData dd { get => ddData ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Serial.Dalsavel.Gen.old_CanRadioDebugData Serial.Dalsavel.Gen.old_CanRadioDebugDataTotal::dd()' is null."); }

		/// <summary>current serial numbers</summary>
		public ArrayWrapper<uint> serial_nrs { get => serialNrs ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Dalsavel.Gen.old_CanRadioDebugDataTotal::serial_nrs()' is null."); }

		/// <summary>current inputs and outputs from the AIM</summary>
		public ArrayWrapper<uint> signals { get => signalsData ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Serial.Dalsavel.Gen.old_CanRadioDebugDataTotal::signals()' is null."); }
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private readonly old_CanRadioDebugData ddData;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private readonly ArrayWrapper<uint> serialNrs;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private readonly ArrayWrapper<uint> signalsData;
		/// <summary>
		/// serial_nrs keeps its 16 slots even though it is unused, so signals stays at bit 896.
		/// </summary>
		public old_CanRadioDebugDataTotal(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
		{
			ddData = new old_CanRadioDebugData(underlying, 0 + bitIdx);
			// 16 uints of 32 bits make 512 bits, so signals starts at 384 + 512 = 896.
			serialNrs = new ArrayWrapper<uint>(384 + bitIdx, underlying, 16);
			// 16 more uints end at 896 + 512 = 1408, the full size.
			signalsData = new ArrayWrapper<uint>(896 + bitIdx, underlying, 16);
		}
		/// <summary>
		/// Stand-alone instance over a zeroed 176-byte buffer at bit 0.
		/// </summary>
		public old_CanRadioDebugDataTotal() : this(new Memory<byte>(new byte[176]), 0) { }
	}
}
