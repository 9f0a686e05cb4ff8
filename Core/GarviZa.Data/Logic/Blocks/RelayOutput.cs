using Protos.GarviZa;
using Util.Serialization.Attributes;

namespace GarviZa.Data.Logic.Blocks;

/// <summary>
/// Output on one relay pin, with the switching operations at the rated current entered by the
/// user.
/// </summary>
[AnyMap("9eb31b2f-4bb7-458e-86c0-1762b1664912", typeof(RelayOutput_DTO))]
public class RelayOutput : SynchronizedOutput
{
	private RelaySwitchingOperations _operationsCurrent;

	public RelaySwitchingOperations OperationsCurrent
	{
		get => _operationsCurrent;
		set
		{
			if (_operationsCurrent == value) return;
			_operationsCurrent = value;
			OnPropertyChanged(nameof(OperationsCurrent));
		}
	}

	public RelayOutput()
	{
		PinCollection.AddMode(PinConfigurationMode.X1, new OutputPin(this, CompatibleOutputType.Relay));
	}
}
