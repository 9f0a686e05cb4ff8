/*
 * Input pin limited to on type Supply and off type Source, which are the base defaults, so neither
 * type changes.
 */
using Protos.GarviZa;

namespace GarviZa.Data.Logic.Blocks;

public class VdcInputPin : InputPin
{
	public VdcInputPin(LogicBlock block) : base(block)
	{
		if (block == null)
			throw new ArgumentNullException(nameof(block));
		AllowedSignalTypesOff = new[] { IoSignalType.Source };
		AllowedSignalTypesOn = new[] { IoSignalType.Supply };
	}
}
