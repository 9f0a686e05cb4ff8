/*
 * Connects one input pin model to the logic editor view. Edits to the pin number and signal types
 * are written to the model and announced to the view, and any change raised by the model itself
 * triggers a full Refresh. The constructor makes that subscription and Dispose removes it. During
 * online emulation, clicks toggle the pin, and SetState turns the requested state into a fixed
 * voltage, or a copied output voltage, on the EmulC3Runner.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Input;
using Caliburn.Micro;
using Gemini.Framework.Localization;
using Microsoft.Extensions.Logging;
using Protos.GarviZa;
using GarviZa.Data;
using GarviZa.Data.Logic.Blocks;
using GarviZa.Modules.LogicEditor.ViewModels;
using GarviZa.Modules.OnlineMode;
using ELROLIA.Common;

namespace GarviZa.Modules.LogicEditor.Views.Blocks
{
	public class InputPinViewModel : PinViewModel, IDisposable
	{
		private static readonly ILogger Log = ELROLIA.Common.Framework.Logging.GetLogger(System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);

		private readonly InputPin _pin; // backing field

		private readonly IEventAggregator _eventAggregator;

		/// <summary>
		/// The model which this view displays
		/// </summary>
		public InputPin Pin
		{
			get { return _pin; }
		}

		public bool IsSimulating => Block.IsOnlineEmul;

		public int PinNumber
		{
			get { return Pin.PinNumber; }
			set
			{
				if (PinNumber == value) { return; }
				Pin.PinNumber = value;
				// IsValid and PinIndex both derive from PinNumber, so their bindings are notified
				// along with it.
				OnPropertyChanged(new PropertyChangedEventArgs(nameof(IsValid)));
				OnPropertyChanged(new PropertyChangedEventArgs(nameof(PinIndex)));
				OnPropertyChanged(new PropertyChangedEventArgs(nameof(PinNumber)));
			}
		}

		public IoSignalType SignalTypeOff
		{
			get { return Pin.SignalTypeOff; }
			set
			{
				if (SignalTypeOff == value) { return; }
				Pin.SignalTypeOff = value;
				OnPropertyChanged(new PropertyChangedEventArgs(nameof(SignalTypeOff)));
			}
		}

		public IoSignalType SignalTypeOn
		{
			get { return Pin.SignalTypeOn; }
			set
			{
				if (SignalTypeOn == value) { return; }
				Pin.SignalTypeOn = value;
				OnPropertyChanged(new PropertyChangedEventArgs(nameof(SignalTypeOn)));
			}
		}

		public bool IsInverted => Pin.IsInverted;

		public bool IsValid
		{
			get
			{
				// Has the pin been verified as being clear for use?
				if (Node != null && PinNumber != 0)
				{
					// Other pins are compared by reference, so only this model instance is
					// excluded. Example: pin 5 is valid only if no other block pin uses 5 and the
					// node has a pin numbered 5 whose type is in ValidPinTypes.
					var others = Node.Node.Blocks.OfType<IHavePins>().SelectMany(b => b.Pins).Where(p => p != Pin);

					if (others.All(p => p.PinNumber != PinNumber))
					{
						return Node.Node.Pins.Where(p => ValidPinTypes.Contains(p.Type)).Any(p => p.Number == PinNumber);
					}
				}
				// Reached when there is no node, when the number is 0 (unassigned), or when either
				// check fails.
				return false;
			}
		}

		/// <summary>
		/// 0 means no pin is assigned and is shown as dashes.
		/// </summary>
		public string PinNumberText => Pin.PinNumber == 0 ? "--" : Pin.PinNumber.ToString();

		/// <summary>
		/// Falls back to the raw enum name when the resource cache has no name for it.
		/// </summary>
		public string SignalTypeOnText => ResourceCache.Global.GetEnumName(Pin.SignalTypeOn) ?? Pin.SignalTypeOn.ToString();

		public string SignalTypeOffText => ResourceCache.Global.GetEnumName(Pin.SignalTypeOff) ?? Pin.SignalTypeOff.ToString();

		public override IEnumerable<PinType> ValidPinTypes => Pin.AllowedPinTypes;

		/// <summary>
		/// Example: NodeIndex 3 and SignalName "X" give "emul.n03_X.inp".
		/// </summary>
		private string EmulCtrlName => $"emul.n{Node.NodeIndex:d2}_{Pin.SignalName}.inp";

		protected override void OnStateChanged()
		{
			NotifyOfPropertyChange(nameof(IsSimulating));
		}

		public InputPinViewModel([DisallowNull]LogicBlockViewModel block, [DisallowNull]InputPin pin)
			: base(block, pin)
		{
			if (block == null) throw new ArgumentNullException(nameof(block));
			if (pin == null) throw new ArgumentNullException(nameof(pin));
			_eventAggregator = IoC.Get<IEventAggregator>();

			_pin = pin;
			// The model's event holds a reference to this view model until Dispose detaches it.
			Pin.PropertyChanged += OnUnderlyingPinChanged;
		}

		public void Dispose()
		{
			Pin.PropertyChanged -= OnUnderlyingPinChanged;
		}

		private void OnUnderlyingPinChanged(object sender, PropertyChangedEventArgs e)
		{
			Refresh();
		}

		public void OnOnlineStart()
		{
			NotifyOfPropertyChange(nameof(IsSimulating));
		}

		public void OnClicked([DisallowNull]MouseButtonEventArgs args)
		{
			if (args == null) throw new ArgumentNullException(nameof(args));
			// Outside online emulation the click is left unhandled, so it routes on as usual.
			if (!Block.IsOnlineEmul) { return; }

			// Not for routing
			args.Handled = true;

			// Make it flip!
			SetState(State != OnlinePinState.On);
		}

		/// <summary>
		/// Zero-based form of the one-based pin number; an unassigned pin (0) gives -1.
		/// </summary>
		public int PinIndex => PinNumber - 1;

		public void SetState(bool on)
		{
			// Does nothing unless the block is emulating with an EmulC3Runner as its online data.
			if (!Block.IsOnlineEmul) { return; }
			var runner = Block.OnlineData as EmulC3Runner;
			if (runner == null) { return; }

			// Inverted pins flip the requested state
			if (IsInverted)
			{
				on = !on;
			}

			OutputPin outputToBounce = null;
			// Pulse-type pins take their voltage from a matching output pin instead of a fixed
			// level.
			if (SignalTypeHelper.IsPulseType(Pin.SignalTypeOn))
			{
				// If this signal toggles on and off by pair...
				if (SignalTypeHelper.IsPulseType(Pin.SignalTypeOff))
				{
					// ...copy from an output pin with the same signal pair
					outputToBounce = Node.Node.Blocks.OfType<IHavePins>().SelectMany(b => b.Pins).OfType<OutputPin>().FirstOrDefault(pin => pin.SignalTypeOn == Pin.SignalTypeOn && pin.SignalTypeOff == Pin.SignalTypeOff);
					// When both the on and off types are pulses, the copy is made whatever state
					// was requested.
					runner.CopyVoltage(outputToBounce, Pin);
					return;
				}

				// ...otherwise use an output pin with the same on-signal
				outputToBounce = Node.Node.Blocks.OfType<IHavePins>().SelectMany(b => b.Pins).OfType<OutputPin>().FirstOrDefault(pin => pin.SignalTypeOn == Pin.SignalTypeOn);
				if (on)
				{
					runner.CopyVoltage(outputToBounce, Pin);
				}
				else
				{
					// Stop copying and hold the input just above zero
					runner.CopyVoltage(null, Pin);
					runner.SetNodeInputVolt(Pin, 0.01);
				}
				return;
			}

			// Both levels depend only on SignalTypeOn. For UnMagnet the on level is below the off
			// level, the reverse of the other types.
			double high, low;
			switch (Pin.SignalTypeOn)
			{
				case IoSignalType.UnOut:
					high = 23.99;
					break;
				case IoSignalType.UnOut12V:
					high = 11.99;
					break;
				case IoSignalType.UnOut0V:
					high = 0.01;
					break;
				case IoSignalType.UnMagnet:
					high = 14.393999999999998;
					break;
				default:
					high = 24.0;
					break;
			}

			switch (Pin.SignalTypeOn)
			{
				case IoSignalType.UnOut:
					low = 0.01;
					break;
				case IoSignalType.UnOut12V:
					low = 0.01;
					break;
				case IoSignalType.UnOut0V:
					low = 0.01;
					break;
				case IoSignalType.UnMagnet:
					low = 23.99;
					break;
				default:
					low = 0.0;
					break;
			}

			// Example: a non-inverted UnOut12V pin set on gets 11.99 and set off gets 0.01, while
			// an inverted default-type pin set on gets 0.0.
			var newValue = on
				? high
				: low;
			runner.SetNodeInputVolt(Pin, newValue);
		}
	}
}
