/*
 * Flags an input block with one error when any pin has pin number zero, however many such pins
 * there are; an empty collection passes.
 */
using GarviZa.Data.Logic.Blocks;

namespace GarviZa.Data.Validation.Blocks;

using Properties;

public class InputPinsValidationRule:
	BlockValidationRule<InputBlock>
{
	public override IEnumerable<ErrorItem> ValidateOverride(InputBlock block)
	{
		ArgumentNullException.ThrowIfNull(block);
		if (block.PinCollection.Any(p => p.PinNumber == 0))
		{
			yield return new ErrorItem(
				this,
				ValidationErrorSeverity.Error,
				Resources.Validation_InvalidPinNumber,
				block);
		}
	}
}
