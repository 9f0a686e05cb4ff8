using System;
using Util;

namespace Serial.Dalsavel.Gen
{
	/// <summary>Generated from:	///union {
	///    // Iput to MCU we recive  
	///    struct {
	///        // primary debug data 
	///        CanRadioPrimaryDebugData 			pri;
	///        // for repeated packets
	///        CanRadioRepeatedDebugData 			repeated;
	///        // normal debug data 
	///        CanRadioCommDbgData 				normal;
	///        // current inputs and outputs from the AIM
	///        CanRadioSignals 					signals;
	///    } serial;
	///    //! serialization vector
	///    unsigned char 						vec[sizeof(serial)];
	///} x;; // 116 bytes ( 928 bits)(Mandatory) (Initial value: NA) (Unit: (union))	(Range: NA)
	/// This structure is defined in ../DtoS2/Sources/CanWraperLib/OldRadio.h
	/// <see href="../DtoS2/Sources/CanWraperLib/OldRadio.h"/></summary>
	public class old_CanRadioCompleteData : StructWrapper
	{
		/// <summary>
		/// 928 bits = 116 bytes: pri 0..255, repeated 256..511, normal 512..895, signals 896..927.
		/// </summary>
		public const int SizeBits = 928;
		public const int SizeBytes = 116;
		protected override int SizeBytesLocal { get => SizeBytes; }

		/// <summary>primary debug data</summary>
		public CanRadioPrimaryDebugData pri { get => priData ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Serial.Dalsavel.Gen.CanRadioPrimaryDebugData Serial.Dalsavel.Gen.old_CanRadioCompleteData::pri()' is null."); }

		/// <summary>for repeated packets</summary>
		public CanRadioRepeatedDebugData repeated { get => repeatedData ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Serial.Dalsavel.Gen.CanRadioRepeatedDebugData Serial.Dalsavel.Gen.old_CanRadioCompleteData::repeated()' is null."); }

		/// <summary>normal debug data</summary>
		public CanRadioCommDbgData normal { get => normalData ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Serial.Dalsavel.Gen.CanRadioCommDbgData Serial.Dalsavel.Gen.old_CanRadioCompleteData::normal()' is null."); }

		/// <summary>current inputs and outputs from the AIM</summary>
		public CanRadioSignals signals { get => signalsData ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Serial.Dalsavel.Gen.CanRadioSignals Serial.Dalsavel.Gen.old_CanRadioCompleteData::signals()' is null."); }
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private readonly CanRadioPrimaryDebugData priData;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private readonly CanRadioRepeatedDebugData repeatedData;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private readonly CanRadioCommDbgData normalData;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private readonly CanRadioSignals signalsData;
		/// <summary>
		/// The order here is pri, repeated, normal, signals, which differs from
		/// CanRadioDbgDataEmbInstance, where comm_info directly follows pri.
		/// </summary>
		public old_CanRadioCompleteData(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
		{
			priData = new CanRadioPrimaryDebugData(underlying, 0 + bitIdx);
			// repeated takes 256 bits here, so normal begins at 512.
			repeatedData = new CanRadioRepeatedDebugData(underlying, 256 + bitIdx);
			// normal takes 384 bits, 512..895, the same size as comm_info in the newer layout.
			normalData = new CanRadioCommDbgData(underlying, 512 + bitIdx);
			// signals gets only the last 32 bits, 896..927, before the 928-bit end.
			signalsData = new CanRadioSignals(underlying, 896 + bitIdx);
		}
		/// <summary>
		/// Stand-alone instance over a zeroed 116-byte buffer at bit 0.
		/// </summary>
		public old_CanRadioCompleteData() : this(new Memory<byte>(new byte[116]), 0) { }
	}
}
