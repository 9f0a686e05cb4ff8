/*
 * Input pin limited to off type Source and on type Plus; assigning the on set changes the default
 * Supply to Plus.
 */
using Protos.GarviZa;

namespace GarviZa.Data.Logic.Blocks;

public class OssdInputPin : InputPin
{
	public OssdInputPin(LogicBlock block) : base(block)
	{
		if (block == null)
			throw new ArgumentNullException(nameof(block));
		AllowedSignalTypesOff = new[] { IoSignalType.Source };
		AllowedSignalTypesOn = new[] { IoSignalType.Plus };
	}
}
