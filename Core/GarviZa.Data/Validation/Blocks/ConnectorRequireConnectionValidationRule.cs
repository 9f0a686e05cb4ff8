using GarviZa.Data.Logic;

namespace GarviZa.Data.Validation.Blocks;

using Properties;

/// <summary>
/// Reports unconnected enabled inputs as errors and unconnected safe outputs as warnings. Items are
/// yielded lazily, so nothing is checked until the result is enumerated.
/// </summary>
public class ConnectorRequireConnectionValidationRule:
	BlockValidationRule<LogicBlock>
{
	
	private static string InputMissingConnection => Resources.Validation_InputNotConnected;
	private static string OutputMissingConnection => Resources.Validation_OutputNotConnected;
	
	public override IEnumerable<ErrorItem> ValidateOverride(LogicBlock block)
	{
		ArgumentNullException.ThrowIfNull(block);
		foreach (InputConnector connector in block.EnabledInputs)
		{
			// inputs missing connection:
			//   error, if NoConnectionValidation is Error for the input
			//   inputs with connection, or with another NoConnectionValidation, are fine
			if (connector.Connection == null  &&  connector.NoConnectionValidation == NoConnectionValidation.Error)
			{
				// The padding lets the message read naturally whether or not a name is present; an
				// empty name becomes a single space.
				string name = string.IsNullOrEmpty(connector.Name) ? " " : $" \"{connector.Name}\" ";
				yield return new ErrorItem(
					this,
					ValidationErrorSeverity.Error,
					string.Format(InputMissingConnection, name, block.DisplayName),
					block);
			}
		}
		// Only safe outputs are checked. Unsafe outputs may stay unconnected without any report.
		foreach (OutputConnector connector in block.EnabledOutputs.Where(o => o.IsSafe))
		{
			// outputs missing connection:
			//   warning if NoConnectionValidation is not None (that is, it's optional at design stage, but that fact is just a warning)
			if (connector.Connections.Any() || connector.NoConnectionValidation == NoConnectionValidation.None)
			{
				continue;
			}
			{
				string name = string.IsNullOrEmpty(connector.Name) ? " " : $" \"{connector.Name}\" ";
				yield return new ErrorItem(
					this,
					connector.NoConnectionValidation == NoConnectionValidation.None ? ValidationErrorSeverity.Error : ValidationErrorSeverity.Warning,
					string.Format(OutputMissingConnection, name),
					block);
			}
		}
	}
}
