using ELROLIA.Common.Firmware.Sl3;

namespace GarviZa.Data.Logic.Blocks;

/// <summary>
/// Pulse output pin of an XPulse2Output; the block copies its fixed and pulse inputs onto the pin.
/// </summary>
public class NewXpulseOutputPin : OutputPin
{
	public NewXpulseOutputPin(OutputBlock block) : base(block, CompatibleOutputType.Transistor)
	{
	}

	/// <summary>
	/// Declares the pin as pulse output, with the phase of its XPulse2Output.
	/// </summary>
	public void GenerateXPulseSl3(Sl3Doc doc, Sl3Node node, bool safe)
	{
		ArgumentNullException.ThrowIfNull(doc);
		ArgumentNullException.ThrowIfNull(node);

		node.Io[SignalName] = new Sl3NodeIO
		{
			Typ = Sl3IoType.xpulse_out,
			Pin = PinNumber,
			Safe = safe,
			Params = new Sl3NodeIOParams { Phase = ((XPulse2Output)Block).Phase },
		};
	}
}
