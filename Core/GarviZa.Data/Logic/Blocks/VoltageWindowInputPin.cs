using Protos.GarviZa;
using ELROLIA.Common.Firmware.Sl3;

namespace GarviZa.Data.Logic.Blocks;

/// <summary>
/// Both signal types are fixed to Analog2. Firmware config comes from GenerateSl3VoltageWindow,
/// because the inherited GenerateSl3 does not handle analog types.
/// </summary>
public class VoltageWindowInputPin : InputPin
{
	/// <summary>
	/// Signal name for the first source (src0) of the voltage window comparison.
	/// </summary>
	public string SignalNameSrc0 => $"io.{SignalName}.src0";

	/// <summary>
	/// Signal name for the second source (src1) of the voltage window comparison.
	/// </summary>
	public string SignalNameSrc1 => $"io.{SignalName}.src1";

	public VoltageWindowInputPin(LogicBlock block) : base(block)
	{
		if (block == null)
			throw new ArgumentNullException(nameof(block));
		AllowedSignalTypesOff = new[] { IoSignalType.Analog2 };
		AllowedSignalTypesOn = new[] { IoSignalType.Analog2 };
	}

	/// <summary>
	/// Generates SL3 firmware configuration for voltage window comparison input.
	/// </summary>
	/// <param name="doc">The SL3 document being generated.</param>
	/// <param name="node">The SL3 node for this logic block.</param>
	/// <param name="compareType">Type of voltage comparison (absolute or relative).</param>
	/// <param name="lowerThreshold">The lower threshold value.</param>
	/// <param name="middleThreshold">The middle threshold value.</param>
	/// <param name="upperThreshold">The upper threshold value.</param>
	/// <param name="thresholdShortToPlusPercentOrVolt">Short-to-plus threshold in percent or volts.</param>
	public void GenerateSl3VoltageWindow(Sl3Doc doc, Sl3Node node, VoltageCompareType compareType, int lowerThreshold, int middleThreshold, int upperThreshold, int thresholdShortToPlusPercentOrVolt)
	{
		if (doc == null) throw new ArgumentNullException(nameof(doc));
		if (node == null) throw new ArgumentNullException(nameof(node));

		// For any other compareType, the params stay empty and the IO is still written.
		Sl3NodeIOParams sl3NodeIoParams = new Sl3NodeIOParams();

		if (compareType == VoltageCompareType.Relative)
		{
			// Percent becomes a fraction here, so 75 becomes 0.75.
			sl3NodeIoParams.InpThresholdRelLo = lowerThreshold / 100.0;
			sl3NodeIoParams.InpThresholdRelMid = middleThreshold / 100.0;
			sl3NodeIoParams.InpThresholdRelHi = upperThreshold / 100.0;
			sl3NodeIoParams.InpThresholdRelShort2vplus = thresholdShortToPlusPercentOrVolt / 100.0;
		}
		else if (compareType == VoltageCompareType.Absolute)
		{
			// Volts become millivolts here, so 24 becomes 24000.0.
			sl3NodeIoParams.InpThresholdAbsMvLo = lowerThreshold * 1000.0;
			sl3NodeIoParams.InpThresholdAbsMvMid = middleThreshold * 1000.0;
			sl3NodeIoParams.InpThresholdAbsMvHi = upperThreshold * 1000.0;
			sl3NodeIoParams.InpThresholdAbsMvShort2vplus = thresholdShortToPlusPercentOrVolt * 1000.0;
		}

		node.Io[SignalName] = new Sl3NodeIO
		{
			Safe = true,
			Pin = PinNumber,
			Typ = Sl3IoType.win_input,
			Params = sl3NodeIoParams
		};
	}
}
