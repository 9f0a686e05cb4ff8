/*
 * Checks each enabled, connected input of a logic block that states a required safeness against
 * the safeness of its connection, yielding one error per mismatching input.
 */
using GarviZa.Data.Logic;

namespace GarviZa.Data.Validation.Blocks;

using Properties;

public class InputRequireSafenessValidationRule:
	BlockValidationRule<LogicBlock>
{
	
	private static string InputExpectedSafeSignal => Resources.Validation_InputExpectedSafeSignal;
	private static string InputExpectedUnsafeSignal => Resources.Validation_InputExpectedUnsafeSignal;
	
	public override IEnumerable<ErrorItem> ValidateOverride(LogicBlock block)
	{
		ArgumentNullException.ThrowIfNull(block);
		foreach (InputConnector connector in block.EnabledInputs)
		{
			if (connector.Connection == null)
			{
				continue;
			}
			if (connector.RequiredSafeness is null)
			{
				continue;
			}
			if (connector.RequiredSafeness == connector.Connection?.Safeness)
			{
				continue;
			}
			// The quoted name is padded with spaces, or becomes a single space when empty, so the
			// formatted message reads the same either way.
			string name = string.IsNullOrEmpty(connector.Name) ? " " : $" \"{connector.Name}\" ";
			// Any required value other than Safe picks the unsafe-signal text.
			string msg = connector.RequiredSafeness == Safeness.Safe ? InputExpectedSafeSignal : InputExpectedUnsafeSignal;
			yield return new ErrorItem(
				this,
				ValidationErrorSeverity.Error,
				string.Format(msg, name),
				block);
		}
	}
}
