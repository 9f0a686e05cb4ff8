using System;
using Util;

namespace Serial.Dalsavel.Gen
{
	/// <summary>Generated from:	///union {
	///    // Iput to MCU we recive  
	///    struct {
	///        // primary debug data 
	///        CanRadioPrimaryDebugData_BB 		pri;
	///        // For repeated packets
	///        CanRadioRepeatedDebugData_BB 		repeated;
	///        // normal debug data 
	///        CanRadioCommDbgData_BB 				normal;
	///        // current inputs and outputs from the AIM
	///        CanRadioSignals_BB 					signals;
	///    } serial;
	///    //! serialization vector
	///    unsigned char 						vec[sizeof(serial)];
	///} x;[3712] (Mandatory) (Initial value: NA) (Unit: (union))	(Range: NA)
	/// This structure is defined in DtoS2/Sources/Misc/OldRadio.h
	/// <see href="DtoS2/Sources/Misc/OldRadio.h"/></summary>
	public class old_CanRadioCompleteData_BB : StructWrapper
	{
		/// <summary>
		/// 29696 bits = 3712 bytes, 32 times the 116-byte single form.
		/// </summary>
		public const int SizeBits = 29696;
		public const int SizeBytes = 3712;
		protected override int SizeBytesLocal { get => SizeBytes; }

		/// <summary>primary debug data</summary>
		public CanRadioPrimaryDebugData_BB pri { get => priData ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Serial.Dalsavel.Gen.CanRadioPrimaryDebugData_BB Serial.Dalsavel.Gen.old_CanRadioCompleteData_BB::pri()' is null."); }

		/// <summary>For repeated packets</summary>
		public CanRadioRepeatedDebugData_BB repeated { get => repeatedData ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Serial.Dalsavel.Gen.CanRadioRepeatedDebugData_BB Serial.Dalsavel.Gen.old_CanRadioCompleteData_BB::repeated()' is null."); }

		/// <summary>normal debug data</summary>
		public CanRadioCommDbgData_BB normal { get => normalData ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Serial.Dalsavel.Gen.CanRadioCommDbgData_BB Serial.Dalsavel.Gen.old_CanRadioCompleteData_BB::normal()' is null."); }

		/// <summary>current inputs and outputs from the AIM</summary>
		public CanRadioSignals_BB signals { get => signalsData ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Serial.Dalsavel.Gen.CanRadioSignals_BB Serial.Dalsavel.Gen.old_CanRadioCompleteData_BB::signals()' is null."); }
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private readonly CanRadioPrimaryDebugData_BB priData;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private readonly CanRadioRepeatedDebugData_BB repeatedData;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private readonly CanRadioCommDbgData_BB normalData;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private readonly CanRadioSignals_BB signalsData;
		public old_CanRadioCompleteData_BB(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
		{
			// Batched children are 32 times the single sizes: pri 8192, repeated 8192, normal
			// 12288 bits.
			priData = new CanRadioPrimaryDebugData_BB(underlying, 0 + bitIdx);
			repeatedData = new CanRadioRepeatedDebugData_BB(underlying, 8192 + bitIdx);
			// normal_BB starts at 16384, after two 8192-bit blocks, and ends at 28671.
			normalData = new CanRadioCommDbgData_BB(underlying, 16384 + bitIdx);
			// signals_BB takes the last 1024 bits, 28672..29695, 32 times the single 32 bits.
			signalsData = new CanRadioSignals_BB(underlying, 28672 + bitIdx);
		}
		/// <summary>
		/// Stand-alone instance over a zeroed 3712-byte buffer at bit 0.
		/// </summary>
		public old_CanRadioCompleteData_BB() : this(new Memory<byte>(new byte[3712]), 0) { }
	}
}
