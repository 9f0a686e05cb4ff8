/*
 * Input pin that limits its on type to Supply and its off type to Source, which are the base
 * defaults, and writes a combo io entry in place of the base dig_input or xpulse_in entry.
 */
using Protos.GarviZa;
using ELROLIA.Common.Firmware.Sl3;

namespace GarviZa.Data.Logic.Blocks;

public class ComboInputPin : InputPin
{
	public ComboInputPin(LogicBlock block) : base(block)
	{
		if (block == null)
			throw new ArgumentNullException(nameof(block));
		AllowedSignalTypesOn = new[] { IoSignalType.Supply };
		AllowedSignalTypesOff = new[] { IoSignalType.Source };
	}

	public override void GenerateSl3(Sl3Doc doc, Sl3Node node)
	{
		if (doc == null) throw new ArgumentNullException(nameof(doc));
		if (node == null) throw new ArgumentNullException(nameof(node));

		// Ignores IsInverted and both voltage thresholds.
		node.Io[SignalName] = new Sl3NodeIO()
		{
			Typ = Sl3IoType.combo,
			Pin = PinNumber,
			Safe = true
		};
	}
}
