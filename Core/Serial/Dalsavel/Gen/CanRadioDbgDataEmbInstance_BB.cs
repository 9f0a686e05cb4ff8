using System;
using Util;

namespace Serial.Dalsavel.Gen
{
	/// <summary>Generated from: ///union {
	///	// Iput to MCU we recive  
	///	struct {
	///	//! primary debug data 
	///	CanRadioPrimaryDebugData				pri[REPEATED_PACKETS_IN_BB];
	///	//! normal debug data 
	///	CanRadioCommDbgData						comm_info[REPEATED_PACKETS_IN_BB]; 
	///	CanRadioRepeatedDebugData 				repeated[CanRadioRepeatedDebugData_count];
	///	} data;
	///	//! serialization vector
	///	unsigned char 							vec[CanRadioDbgDataEmbInstance_SIZE];
	///} x;[18944] (Mandatory) (Initial value: NA) (Unit: (union))	(Range: NA)
	/// This structure is defined in DtoS2/Sources/Misc/Radio.h
	/// <see href="DtoS2/Sources/Misc/Radio.h"/></summary>
	public class CanRadioDbgDataEmbInstance_BB : StructWrapper
	{
		/// <summary>
		/// 151552 bits = 18944 bytes, 32 times the 592-byte single form, laid out field by field
		/// rather than packet by packet.
		/// </summary>
		public const int SizeBits = 151552;
		public const int SizeBytes = 18944;
		protected override int SizeBytesLocal { get => SizeBytes; }

		/// <summary> 8192 bit primary debug data</summary>
		public CanRadioPrimaryDebugData_BB pri { get => priData ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Serial.Dalsavel.Gen.CanRadioPrimaryDebugData_BB Serial.Dalsavel.Gen.CanRadioDbgDataEmbInstance_BB::pri()' is null."); }

		/// <summary> 8192 bit normal debug data</summary>
		public CanRadioCommDbgData_BB comm_info { get => commInfo ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Serial.Dalsavel.Gen.CanRadioCommDbgData_BB Serial.Dalsavel.Gen.CanRadioDbgDataEmbInstance_BB::comm_info()' is null."); }
		public CompoundArrayWrapper<CanRadioRepeatedDebugData_BB> repeated { get => repeatedData ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.CompoundArrayWrapper`1<Serial.Dalsavel.Gen.CanRadioRepeatedDebugData_BB> Serial.Dalsavel.Gen.CanRadioDbgDataEmbInstance_BB::repeated()' is null."); }
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private readonly CanRadioPrimaryDebugData_BB priData;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private readonly CanRadioCommDbgData_BB commInfo;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private readonly CompoundArrayWrapper<CanRadioRepeatedDebugData_BB> repeatedData;
		public CanRadioDbgDataEmbInstance_BB(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
		{
			// pri_BB fills bits 0..8191, 32 times the single 256-bit pri.
			priData = new CanRadioPrimaryDebugData_BB(underlying, 0 + bitIdx);
			// comm_info_BB starts at 8192 and runs to 20479, 12288 bits, 32 times the single 384
			// bits.
			commInfo = new CanRadioCommDbgData_BB(underlying, 8192 + bitIdx);
			// 16 repeated_BB blocks of 8192 bits from 20480: 20480 + 16*8192 = 151552, the full
			// size.
			repeatedData = new CompoundArrayWrapper<CanRadioRepeatedDebugData_BB>(20480 + bitIdx, 8192, underlying, 16);
		}
		/// <summary>
		/// Stand-alone instance over a zeroed 18944-byte buffer at bit 0.
		/// </summary>
		public CanRadioDbgDataEmbInstance_BB() : this(new Memory<byte>(new byte[18944]), 0) { }
	}
}
