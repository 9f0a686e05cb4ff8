/*
 * Raises a single warning for an input block when every pin matches one of three Zero signal-type
 * patterns, so that no pin falls outside them.
 */
using GarviZa.Data.Logic.Blocks;

namespace GarviZa.Data.Validation.Blocks;

using Properties;

public class InputPinsAllZeroONValidationRule:
	BlockValidationRule<InputBlock>
{
	public override IEnumerable<ErrorItem> ValidateOverride(InputBlock block)
	{
		ArgumentNullException.ThrowIfNull(block);
		// All is true for an empty pin collection, so a block with no pins also gets the warning.
		if (block.PinCollection.All(p => (p is
			{
				SignalTypeOn: Protos.GarviZa.IoSignalType.Zero,
				IsInverted: false
			} or
			{
				SignalTypeOn: Protos.GarviZa.IoSignalType.Zero,
				SignalTypeOff: Protos.GarviZa.IoSignalType.Zero
			} or
			{
				SignalTypeOn: not Protos.GarviZa.IoSignalType.Zero,
				SignalTypeOff: Protos.GarviZa.IoSignalType.Zero,
				IsInverted: true
			})))
		{
			yield return new ErrorItem(
				this,
				ValidationErrorSeverity.Warning,
				Resources.Validation_AllPinsOnZero,
				block);
		}
	}
}
