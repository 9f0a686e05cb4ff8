using GarviZa.Data.Logic.Blocks;

namespace GarviZa.Data.Validation.Blocks;

using Properties;

/// <summary>
/// Checks the thresholds of pins that compare against specific voltages; pins that don't use them
/// are skipped.
/// </summary>
public class InputPinSpecialVoltageValidationRule:
	BlockValidationRule<InputBlock>
{
	public override IEnumerable<ErrorItem> ValidateOverride(InputBlock block)
	{
		ArgumentNullException.ThrowIfNull(block);
		foreach (InputPin pin in block.PinCollection)
		{
			if (!pin.CompareUsingSpecificVoltages)
			{
				continue;
			}
			// Only the first spacing failure is reported. For example, low 5000 and high 5400 fail
			// the ratio test (1.08). Low 2000 and high 2800 pass the ratio test (1.4) but fail the
			// 1000 mV gap test.
			if (pin.SpecificVoltageMilliVoltHighSignal < pin.SpecificVoltageMilliVoltLowSignal)
			{
				// high signal level needs to be higher than low signal level
				yield return new ErrorItem(
					this,
					ValidationErrorSeverity.Error,
					Resources.Validation_PinSpecialVoltageHighLessThanLow,
					block);
			}
			else if (pin.SpecificVoltageMilliVoltHighSignal / (double) pin.SpecificVoltageMilliVoltLowSignal < 1.1)
			{
				// high signal level needs to be at least 10% higher than low signal level to ensure that the two levels are usable
				yield return new ErrorItem(
					this,
					ValidationErrorSeverity.Error,
					Resources.Validation_PinSpecialVoltageHighLowTooClose,
					block);
			}
			else if (pin.SpecificVoltageMilliVoltHighSignal - (double) pin.SpecificVoltageMilliVoltLowSignal < 1000)
			{
				// high and low levels need to be separated by at least 1 V to ensure that the two levels are processible by blocksim and usable
				yield return new ErrorItem(
					this,
					ValidationErrorSeverity.Error,
					Resources.Validation_PinSpecialVoltageHighLowTooCloseVoltage,
					block);
			}
			// The range checks below run independently of the spacing checks, so one pin can
			// produce up to three errors.
			if (pin.SpecificVoltageMilliVoltHighSignal > 30000)
			{
				// upper threshold limited at 30 V
				yield return new ErrorItem(
					this,
					ValidationErrorSeverity.Error,
					Resources.Validation_PinUpperThresholdTooHigh,
					block);
			}
			// A low threshold of 0 mV is always reported here, even when the ratio test above
			// gives no result.
			if (pin.SpecificVoltageMilliVoltLowSignal < 1000)
			{
				// lower threshold limited at 1 V
				yield return new ErrorItem(
					this,
					ValidationErrorSeverity.Error,
					Resources.Validation_PinLowerThresholdTooLow,
					block);
			}
		}
	}
}
