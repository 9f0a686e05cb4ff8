using System.ComponentModel;
using System.Runtime.CompilerServices;
using AutoMapper.Configuration.Annotations;
using ELROLIA.Common.Firmware.Sl3;
using Protos.GarviZa;
using Util.Inspection.Attributes;

namespace GarviZa.Data.Logic.Blocks;

/// <summary>
/// One output pin of an output block. The block drives it through the pin's ctrl signal and reads
/// its error signal; pins above 14 are relays.
/// </summary>
public class OutputPin : IPin, INotifyPropertyChanged
{
	private int _pinNumber;
	private bool _isInverted;
	private bool _compareUsingSpecificVoltages;
	private int _specificVoltageMilliVoltHighSignal;
	private int _specificVoltageMilliVoltLowSignal;
	private IoSignalType _signalTypeOn = IoSignalType.LogicHigh;
	private IoSignalType _signalTypeOff = IoSignalType.GroundedLogic;
	private IEnumerable<IoSignalType> _allowedSignalTypesOn = [IoSignalType.LogicHigh];
	private IEnumerable<IoSignalType> _allowedSignalTypesOff = [IoSignalType.GroundedLogic];

	public event PropertyChangedEventHandler? PropertyChanged;

	public OutputBlock Block { get; }

	public IoDirection Direction => IoDirection.Output;

	/// <summary>
	/// Sio for transistor outputs, Relay for relay outputs.
	/// </summary>
	public IEnumerable<PinType> AllowedPinTypes { get; }

	[InspectorOrder(1)]
	public int PinNumber { get => _pinNumber; set => Set(ref _pinNumber, value); }

	public bool IsInverted { get => _isInverted; set => Set(ref _isInverted, value); }

	public bool CanChangeInvert { get; set; }

	public bool CanChangeIsSpecialVoltageEnabled { get; }

	[Browsable(false)]
	public bool CompareUsingSpecificVoltages { get => _compareUsingSpecificVoltages; set => Set(ref _compareUsingSpecificVoltages, value); }

	public int SpecificVoltageMilliVoltHighSignal { get => _specificVoltageMilliVoltHighSignal; set => Set(ref _specificVoltageMilliVoltHighSignal, value); }

	public int SpecificVoltageMilliVoltLowSignal { get => _specificVoltageMilliVoltLowSignal; set => Set(ref _specificVoltageMilliVoltLowSignal, value); }

	/// <summary>
	/// A type outside the allowed list is replaced by the first allowed one.
	/// </summary>
	[InspectorOrder(2)]
	public IoSignalType SignalTypeOn { get => _signalTypeOn; set => Set(ref _signalTypeOn, AllowedSignalTypesOn.Contains(value) ? value : AllowedSignalTypesOn.First()); }

	[InspectorOrder(3)]
	public IoSignalType SignalTypeOff { get => _signalTypeOff; set => Set(ref _signalTypeOff, AllowedSignalTypesOff.Contains(value) ? value : AllowedSignalTypesOff.First()); }

	[Ignore]
	public IEnumerable<IoSignalType> AllowedSignalTypesOn
	{
		get => _allowedSignalTypesOn;
		set
		{
			_allowedSignalTypesOn = value ?? throw new ArgumentNullException(nameof(value));
			SignalTypeOn = SignalTypeOn;
		}
	}

	[Ignore]
	public IEnumerable<IoSignalType> AllowedSignalTypesOff
	{
		get => _allowedSignalTypesOff;
		set
		{
			_allowedSignalTypesOff = value ?? throw new ArgumentNullException(nameof(value));
			SignalTypeOff = SignalTypeOff;
		}
	}

	public string SignalName => $"{Block.SignalName}_pin_{PinNumber}";

	/// <summary>
	/// The signal that switches the pin.
	/// </summary>
	public string ControlSignalName => $"io.{SignalName}.ctrl";

	/// <summary>
	/// The pin's own error signal, e.g. a short or a failed readback.
	/// </summary>
	public string SignalNameError => $"io.{SignalName}.error";

	/// <summary>
	/// Relays monitor their contacts externally; this input of theirs takes the inverted error
	/// clear. Null for transistor pins.
	/// </summary>
	public string? InvResetExtErrorControlSignal => PinNumber > 14 ? $"io.{SignalName}.inv_reset_ext_err" : null;

	public OutputPin(OutputBlock block, CompatibleOutputType types)
	{
		Block = block ?? throw new ArgumentNullException(nameof(block));
		AllowedPinTypes = types switch
		{
			CompatibleOutputType.Transistor => [PinType.Sio],
			CompatibleOutputType.Relay => [PinType.Relay],
			_ => [PinType.Sio, PinType.Relay],
		};
	}

	/// <summary>
	/// Declares the pin and copies the control signal onto it.
	/// </summary>
	public void GenerateSl3(Sl3Doc doc, Sl3Node node, bool safe, string control)
	{
		ArgumentNullException.ThrowIfNull(doc);
		ArgumentNullException.ThrowIfNull(node);

		node.Io[SignalName] = new Sl3NodeIO
		{
			Typ = SignalTypeOn == IoSignalType.Pn ? Sl3IoType.ossd : PinNumber > 14 ? Sl3IoType.relay : Sl3IoType.dig_output,
			Pin = PinNumber,
			Safe = safe,
			Invert = IsInverted,
		};
		node.Copies.Add($"{ControlSignalName} = {control}");
	}

	private void Set<T>(ref T field, T value, [CallerMemberName] string? propertyName = null)
	{
		if (EqualityComparer<T>.Default.Equals(field, value)) return;
		field = value;
		PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
	}
}
