using System;
using Util;

namespace Serial.Dalsavel.Gen
{
	/// <summary>Generated from: ///union {
	///	// Iput to MCU we recive  
	///	struct {
	///	//! primary debug data 
	///	CanRadioPrimaryDebugData			pri;
	///	//! normal debug data 
	///	CanRadioCommDbgData					comm_info; 
	///	CanRadioRepeatedDebugData 			repeated[CanRadioRepeatedDebugData_count];
	///	} data;
	///	//! serialization vector
	///	unsigned char 						vec[CanRadioDbgDataEmbInstance_SIZE];
	///} x;; // CanRadioDbgDataEmbInstance_SIZE bytes ( 4736 bits)(Mandatory) (Initial value: NA) (Unit: (union))	(Range: NA)
	/// This structure is defined in DtoS2/Sources/Misc/Radio.h
	/// <see href="DtoS2/Sources/Misc/Radio.h"/></summary>
	public class CanRadioDbgDataEmbInstance : StructWrapper
	{
		/// <summary>
		/// 4736 bits / 8 = 592 bytes: pri takes bits 0..255, comm_info 256..639, and 16 repeated
		/// entries of 256 bits take 640..4735.
		/// </summary>
		public const int SizeBits = 4736;
		public const int SizeBytes = 592;
		protected override int SizeBytesLocal { get => SizeBytes; }

		/// <summary>primary debug data</summary>
		public CanRadioPrimaryDebugData pri { get => priData ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Serial.Dalsavel.Gen.CanRadioPrimaryDebugData Serial.Dalsavel.Gen.CanRadioDbgDataEmbInstance::pri()' is null."); }

		/// <summary>normal debug data</summary>
		public CanRadioCommDbgData comm_info { get => commInfo ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Serial.Dalsavel.Gen.CanRadioCommDbgData Serial.Dalsavel.Gen.CanRadioDbgDataEmbInstance::comm_info()' is null."); }
		public CompoundArrayWrapper<CanRadioRepeatedDebugData> repeated { get => repeatedData ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.CompoundArrayWrapper`1<Serial.Dalsavel.Gen.CanRadioRepeatedDebugData> Serial.Dalsavel.Gen.CanRadioDbgDataEmbInstance::repeated()' is null."); }
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private readonly CanRadioPrimaryDebugData priData;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private readonly CanRadioCommDbgData commInfo;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private readonly CompoundArrayWrapper<CanRadioRepeatedDebugData> repeatedData;
		/// <summary>
		/// All children share underlying and add bitIdx to their fixed offsets, so the instance can
		/// sit at any bit position in a bigger buffer.
		/// </summary>
		public CanRadioDbgDataEmbInstance(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
		{
			priData = new CanRadioPrimaryDebugData(underlying, 0 + bitIdx);
			// comm_info starts right after the 256-bit pri block; moving pri's size means moving
			// this offset.
			commInfo = new CanRadioCommDbgData(underlying, 256 + bitIdx);
			// 16 entries, each 256 bits apart, from bit 640: entry 15 ends at 640 + 16*256 = 4736,
			// the full size.
			repeatedData = new CompoundArrayWrapper<CanRadioRepeatedDebugData>(640 + bitIdx, 256, underlying, 16);
		}
		/// <summary>
		/// Stand-alone instance over a zeroed 592-byte buffer at bit 0.
		/// </summary>
		public CanRadioDbgDataEmbInstance() : this(new Memory<byte>(new byte[592]), 0) { }
	}
}
