using ELROLIA.Common.Firmware.Sl3;

namespace GarviZa.Data.Logic.Blocks;

/// <summary>
/// Represents a new XPulse input pin.
/// </summary>
public class NewXpulseInputPin : InputPin
{
	public NewXpulseInputPin(LogicBlock block) : base(block)
	{
	}

	/// <summary>
	/// Generates SL3 firmware code for this XPulse input pin.
	/// </summary>
	/// <param name="doc">The SL3 document being generated.</param>
	/// <param name="node">The SL3 node for this logic block.</param>
	public override void GenerateSl3(Sl3Doc doc, Sl3Node node)
	{

		if (doc == null) throw new ArgumentNullException(nameof(doc));
		if (node == null) throw new ArgumentNullException(nameof(node));

		node.Io[SignalName] = new Sl3NodeIO
		{
			Typ = Sl3IoType.xpulse_in,
			Pin = PinNumber,
			Safe = true,
			Params = new Sl3NodeIOParams
			{
				Phase = 0
			}
		};
	}
}
