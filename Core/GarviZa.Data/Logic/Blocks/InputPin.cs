/*
 * Holds the settings of one input pin of a logic block and turns them into SL3 node entries. Each
 * setter stores the new value, skips repeated values and raises PropertyChanged. The signal-type
 * setters also replace a value outside the allowed set with the first allowed item. GenerateSl3
 * reads the current settings. A pin whose on or off type is a pulse type gets an xpulse_in entry
 * and three logic lines. Any other pin gets a dig_input entry.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using AutoMapper.Configuration.Annotations;
using Protos.GarviZa;
using ELROLIA.Common.Firmware.Sl3;
using Util.Inspection.Attributes;

// ReSharper disable StringLiteralTypo
namespace GarviZa.Data.Logic.Blocks;

/// <summary>
/// Represents an input pin of a logic block.
/// </summary>
public class InputPin : IPin, INotifyPropertyChanged
{
	#region fields
	private bool _compareUsingSpecificVoltages;
	private int _specificVoltageMilliVoltHighSignal;
	private int _specificVoltageMilliVoltLowSignal;
	private int _pinNumber;
	private bool _canChangeInvert;
	private bool _isInverted;
	private bool _canChangeIsSpecialVoltageEnabled;
	private IEnumerable<PinType> _allowedPinTypes;
	private IoSignalType _signalTypeOn;
	private IoSignalType _signalTypeOff;
	private IEnumerable<IoSignalType> _allowedSignalTypesOn;
	private IEnumerable<IoSignalType> _allowedSignalTypesOff;
	#endregion fields
	#region properties

	/// <summary>
	/// Set once in the constructor and never null. SignalName is built from its SignalName.
	/// </summary>
	public LogicBlock Block { get; }

	#region config properties

	/// <summary>
	/// Only when this is true does GenerateSl3 pass the two millivolt thresholds below into the
	/// dig_input entry.
	/// </summary>
	[Browsable(false)]
	public bool CompareUsingSpecificVoltages
	{
		get => _compareUsingSpecificVoltages;
		set
		{
			if (_compareUsingSpecificVoltages == value) return;

			_compareUsingSpecificVoltages = value;
			OnPropertyChanged(nameof(CompareUsingSpecificVoltages));
		}
	}

	public int SpecificVoltageMilliVoltHighSignal
	{
		get => _specificVoltageMilliVoltHighSignal;
		set
		{
			if (_specificVoltageMilliVoltHighSignal == value) return;

			_specificVoltageMilliVoltHighSignal = value;
			OnPropertyChanged(nameof(SpecificVoltageMilliVoltHighSignal));
		}
	}

	public int SpecificVoltageMilliVoltLowSignal
	{
		get => _specificVoltageMilliVoltLowSignal;
		set
		{
			if (_specificVoltageMilliVoltLowSignal == value) return;

			_specificVoltageMilliVoltLowSignal = value;
			OnPropertyChanged(nameof(SpecificVoltageMilliVoltLowSignal));
		}
	}

	[InspectorOrder(1)]
	public int PinNumber
	{
		get => _pinNumber;
		set
		{
			if (_pinNumber == value) return;

			_pinNumber = value;
			OnPropertyChanged(nameof(PinNumber));
		}
	}

	public IoDirection Direction => IoDirection.Input;

	public bool CanChangeInvert
	{
		get => _canChangeInvert;
		set
		{
			if (_canChangeInvert == value) return;

			_canChangeInvert = value;
			OnPropertyChanged(nameof(CanChangeInvert));
		}
	}

	public bool IsInverted
	{
		get => _isInverted;
		set
		{
			if (_isInverted == value) return;

			_isInverted = value;
			OnPropertyChanged(nameof(IsInverted));
		}
	}

	public bool CanChangeIsSpecialVoltageEnabled
	{
		get => _canChangeIsSpecialVoltageEnabled;
		set
		{
			if (_canChangeIsSpecialVoltageEnabled == value) return;

			_canChangeIsSpecialVoltageEnabled = value;
			OnPropertyChanged(nameof(CanChangeIsSpecialVoltageEnabled));
		}
	}

	/// <summary>
	/// Allowed types of this pin.
	/// </summary>
	public IEnumerable<PinType> AllowedPinTypes
	{
		get => _allowedPinTypes;
		set
		{
			if (value == null) throw new ArgumentNullException(nameof(value));
			// For arrays, Equals compares references, so assigning a new array with the same items
			// still raises the event.
			if (Equals(_allowedPinTypes, value)) return;

			_allowedPinTypes = value;
			OnPropertyChanged(nameof(AllowedPinTypes));
		}
	}

	[InspectorExcept(IoSignalType.NSupplyPulse, IoSignalType.NSourcePulse)]
	[InspectorOrder(2)]
	public virtual IoSignalType SignalTypeOn
	{
		get => _signalTypeOn;
		set
		{
			if (_signalTypeOn == value) return;

			_signalTypeOn = value;
			// IsPulseInput depends on both signal types, so its change is raised as well. A value
			// not in AllowedSignalTypesOn is then replaced with the first allowed one through a
			// nested set. Listeners may therefore see the rejected value briefly before the
			// corrected one.
			OnPropertyChanged(nameof(IsPulseInput));
			OnSignalTypeOnChanged();
			OnPropertyChanged(nameof(SignalTypeOn));
		}
	}

	[InspectorExcept(IoSignalType.NSupplyPulse, IoSignalType.NSourcePulse)]
	[InspectorOrder(3)]
	public virtual IoSignalType SignalTypeOff
	{
		get => _signalTypeOff;
		set
		{
			if (_signalTypeOff == value) return;

			_signalTypeOff = value;
			// Same order as SignalTypeOn: IsPulseInput first, then the check against
			// AllowedSignalTypesOff, then this property's own event.
			OnPropertyChanged(nameof(IsPulseInput));
			OnSignalTypeOffChanged();
			OnPropertyChanged(nameof(SignalTypeOff));
		}
	}

	/// <summary>
	/// If the allowed set is empty, Contains returns false and First throws
	/// InvalidOperationException.
	/// </summary>
	private void OnSignalTypeOnChanged()
	{
		if (AllowedSignalTypesOn.Contains(SignalTypeOn))
			return;

		SignalTypeOn = AllowedSignalTypesOn.First();
	}

	private void OnSignalTypeOffChanged()
	{
		if (AllowedSignalTypesOff.Contains(SignalTypeOff))
			return;

		SignalTypeOff = AllowedSignalTypesOff.First();
	}

	/// <summary>
	/// Key for this pin's entry in node.Io. For example, a block signal name of x and pin 3 give
	/// x_pin_3.
	/// </summary>
	public string SignalName => $"{Block.SignalName}_pin_{PinNumber}";

	/// <summary>
	/// Not recomputed on its own: it holds the value from the last UpdateSignalNames call and is
	/// null before the first call.
	/// </summary>
	public string SignalNameON { get; private set; }

	#endregion config properties
	#endregion properties

	#region events
	// ReSharper disable once EventNeverSubscribedTo.Global
	public event PropertyChangedEventHandler PropertyChanged;
	#endregion events

	#region constructor/destructor

	/// <summary>
	/// Initializes a new instance of the <see cref="InputPin"/> class.
	/// </summary>
	/// <param name="block">The logic block that this pin belongs to.</param>
	public InputPin(LogicBlock block)
	{
		if (block == null)
			throw new ArgumentNullException(nameof(block));

		// Fields are set directly, so no PropertyChanged fires and no allowed-set check runs here.
		// Subclasses that then assign AllowedSignalTypesOn or Off through the properties do get
		// that check. The 22000 mV and 3000 mV defaults take effect only once
		// CompareUsingSpecificVoltages is true.
		_specificVoltageMilliVoltHighSignal = 22000;
		_specificVoltageMilliVoltLowSignal = 3000;
		_allowedPinTypes = new[] { PinType.Sio };
		_signalTypeOn = IoSignalType.Supply;
		_signalTypeOff = IoSignalType.Source;
		_allowedSignalTypesOn = SignalTypeHelper.InputSignalTypesOn;
		_allowedSignalTypesOff = SignalTypeHelper.InputSignalTypesOff;

		Block = block;
	}
	#endregion constructor/destructor

	#region methods
	/// <summary>
	/// SignalNameON does not follow later changes to the signal types, PinNumber or the block's
	/// name until this is called again.
	/// </summary>
	public void UpdateSignalNames()
	{
		// For a pulse input this is the final comparison result that
		// GenerateXPulseSl3AdvancedInput writes. For any other input it is the source member of
		// the io entry.
		SignalNameON = IsPulseInput ? "var." + SignalName + "_final_cmp" : "io." + SignalName + ".source";
	}

	[Ignore]
	public IEnumerable<IoSignalType> AllowedSignalTypesOn
	{
		get => _allowedSignalTypesOn;
		set
		{
			if (value == null) throw new ArgumentNullException(nameof(value));
			if (Equals(_allowedSignalTypesOn, value)) return;

			_allowedSignalTypesOn = value;
			OnAllowedSignalTypesOnChanged();
			OnPropertyChanged(nameof(AllowedSignalTypesOn));
		}
	}

	[Ignore]
	public IEnumerable<IoSignalType> AllowedSignalTypesOff
	{
		get => _allowedSignalTypesOff;
		set
		{
			if (value == null) throw new ArgumentNullException(nameof(value));
			if (Equals(_allowedSignalTypesOff, value)) return;

			_allowedSignalTypesOff = value;
			OnAllowedSignalTypesOffChanged();
			OnPropertyChanged(nameof(AllowedSignalTypesOff));
		}
	}

	/// <summary>
	/// Runs after the new set is stored, so the current SignalTypeOn is checked against it. For
	/// example, OssdInputPin sets the set to Plus only, so the default Supply becomes Plus.
	/// </summary>
	private void OnAllowedSignalTypesOnChanged()
	{
		if (AllowedSignalTypesOn.Contains(SignalTypeOn))
			return;

		SignalTypeOn = AllowedSignalTypesOn.First();
	}

	private void OnAllowedSignalTypesOffChanged()
	{
		if (AllowedSignalTypesOff.Contains(SignalTypeOff))
			return;

		SignalTypeOff = AllowedSignalTypesOff.First();
	}

	/// <summary>
	/// True if either type is a pulse type. That sends GenerateSl3 down the xpulse path even when
	/// the other type is a plain one.
	/// </summary>
	public bool IsPulseInput => SignalTypeHelper.IsPulseType(SignalTypeOn) || SignalTypeHelper.IsPulseType(SignalTypeOff);

	/// <summary>
	/// Generates SL3 firmware configuration for this input pin.
	/// </summary>
	/// <param name="doc">The SL3 document being generated.</param>
	/// <param name="node">The SL3 node for this logic block.</param>
	[SuppressMessage("Style", "IDE0060:Entfernen Sie nicht verwendete Parameter", Justification = "API convention. This parameter might be used in the future.")]
	public virtual void GenerateSl3(Sl3Doc doc, Sl3Node node)
	{
		if (doc == null) throw new ArgumentNullException(nameof(doc));
		if (node == null) throw new ArgumentNullException(nameof(node));

		// Pulse inputs return here, so CompareUsingSpecificVoltages, the thresholds and IsInverted
		// have no effect for them.
		if (IsPulseInput)
		{
			GenerateXPulseSl3AdvancedInput(doc, node);
			return;
		}

		// Stays null unless CompareUsingSpecificVoltages is true, in which case the dig_input
		// entry carries both thresholds.
		Sl3NodeIOParams? sl3NodeIoParams = null;
		if (CompareUsingSpecificVoltages)
		{
			sl3NodeIoParams = new Sl3NodeIOParams
			{
				InpThresholdAbsMvHi = SpecificVoltageMilliVoltHighSignal,
				InpThresholdAbsMvLo = SpecificVoltageMilliVoltLowSignal
			};
		}

		// Stored under SignalName, the same key the xpulse path uses.
		node.Io[SignalName] = new Sl3NodeIO
		{
			Safe = true,
			Pin = PinNumber,
			Typ = Sl3IoType.dig_input,
			Invert = IsInverted,
			Params = sl3NodeIoParams
		};
	}

	/// <summary>
	/// Generates the XPulse comparison logic for advanced input mode.
	/// </summary>
	/// <param name="doc">The SL3 document.</param>
	/// <param name="node">The SL3 node.</param>
	private void GenerateXPulseSl3AdvancedInput(Sl3Doc doc, Sl3Node node)
	{
		// Define advanced input
		node.Io[SignalName] = new Sl3NodeIO
		{
			Typ = Sl3IoType.xpulse_in,
			Params = new Sl3NodeIOParams
			{
				Phase = 0,
			},
			Invert = false,
			Pin = PinNumber,
			Safe = true,
		};

		// Calc check-values
		int GetChkValue(IoSignalType type)
		{
			// Each on or off type maps to a five-bit value. Any other type, such as Plus or
			// Analog2, throws ArgumentOutOfRangeException. This can happen when only one of the
			// two types is a pulse type and the other type is not listed here.
			return type switch
			{
				IoSignalType.Supply => 0b10010,
				IoSignalType.Source => 0b10000,
				IoSignalType.SupplyPulse => 0b00001,
				IoSignalType.SourcePulse => 0b01001,
				IoSignalType.Supply2 => 0b00101,
				IoSignalType.Source2 => 0b01101,
				IoSignalType.Supply3 => 0b00011,
				IoSignalType.Source3 => 0b01011,
				IoSignalType.Supply4 => 0b00111,
				IoSignalType.Source4 => 0b01111,
				_ => throw new ArgumentOutOfRangeException()
			};
		}

		var valueOn = GetChkValue(SignalTypeOn);
		var valueOff = GetChkValue(SignalTypeOff);

		var kOn = new List<string>(); // List for comparing on value
		var kOff = new List<string>(); // List for comparing off value
		// Splits each value into bits from bit 4 down to bit 0, as c=0 or c=1 arguments. For
		// example, SourcePulse 0b01001 gives c=0, c=1, c=0, c=0, c=1.
		for (var i = 4; i >= 0; i--)
		{
			kOff.Add($"c={(valueOff >> i) & 1}");
			kOn.Add($"c={(valueOn >> i) & 1}");
		}
		// After the five bit arguments, both comparisons take these five inputs from this pin's io
		// entry, in this fixed order.
		var sourceList = new[] { "fixed", "pulse0", "pulse1", "pulseInverted", "pulseDetected" };
		foreach (var source in sourceList)
		{
			kOn.Add($"i=io.{SignalName}.{source}");
			kOff.Add($"i=io.{SignalName}.{source}");
		}

		var outOn = $"var.{SignalName}_cmp_on";
		var outOff = $"var.{SignalName}_cmp_off";
		// Matches what UpdateSignalNames stores in SignalNameON for a pulse input.
		var outFinal = $"var.{SignalName}_final_cmp";

		//First compare on value
		node.Logic.Add($"{outOn} = compareN({string.Join(", ", kOn)})");
		//Second compare with off value
		node.Logic.Add($"{outOff} = compareN({string.Join(", ", kOff)})");

		//Then compare on with off
		node.Logic.Add($"{outFinal} = compare2(i0={outOff}, i1={outOn}) | inp00=invalid, inp01=lo, inp10=hi, inp11=invalid");
	}

	/// <summary>
	/// Protected so that subclasses can raise change events for their own properties.
	/// </summary>
	protected void OnPropertyChanged(string propertyName)
	{
		PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
	}

	#endregion methods
}
