/*
 * Keeps a logic block's pins grouped into configuration modes and exposes only the pins of the
 * active mode. AddMode registers a mode with its distinct pins and subscribes to each pin's
 * changes once. The first mode added becomes the active one. Changing Mode reconciles the active
 * pin list against the new mode and resets the pin number of each pin that drops out. It then
 * raises ModeChanged, LogicChanged and PropertyChanged in that order. Enumeration and
 * IPinCollection.Pins both read that same active list.
 */
using System.CodeDom.Compiler;
using System.Collections;
using System.ComponentModel;
using AutoMapper.Configuration.Annotations;
using JetBrains.Annotations;
using Protos.GarviZa;
using Util;

namespace GarviZa.Data.Logic.Blocks
{

    public partial class PinCollection<TPin> : IPinCollection, IEnumerable<TPin>, INotifyPropertyChanged
        where TPin : class, IPin
    {
        /// <summary>
        /// Active pins of the current mode, in the order they joined; a pin shared by the old and
        /// new mode keeps its position across a switch.
        /// </summary>
        private readonly List<TPin> _currentPins = [];
        /// <summary>
        /// Pins already hooked to LogicChanged. A pin used by several modes is subscribed once, so
        /// each of its property changes raises one LogicChanged.
        /// </summary>
        private readonly List<IPin> _subscribedPins = [];

        private PinConfigurationMode _mode;

        [NotNull]
        [ItemNotNull]
        private readonly Dictionary<PinConfigurationMode, PinCollectionConfiguration>  _modes = new();

        [CanBeNull]
        public event EventHandler LogicChanged;

        [CanBeNull]
        public event EventHandler ModeChanged;

        [CanBeNull]
        public event PropertyChangedEventHandler PropertyChanged;

        public PinConfigurationMode Mode
        {
            get => _mode;
            set
            {
                // Assigning the current mode again is a no-op: no reconciliation and no events.
                if (_mode == value)
                {
                    return;
                }
                _mode = value;
                OnModeChanged();
                OnPropertyChanged(nameof(Mode));
            }
        }

        [NotifyPropertyChangedInvocator]
        private void OnModeChanged()
        {
            DoOnModeChanged();
        }

        public IEnumerable<PinConfigurationMode> PossibleModes => Modes.Keys;
        public IEnumerable<PinCollectionConfiguration> PossibleConfigurations => Modes.Values;

        [Ignore]
        public Dictionary<PinConfigurationMode, PinCollectionConfiguration>  Modes => _modes;

        [NotNull]
        public PinCollectionConfiguration AddMode(PinConfigurationMode mode, params TPin[] pins)
        {
            _ = pins ?? throw new ArgumentNullException(nameof(pins));
            return AddMode(mode, pins.ToList())!;
        }

        [NotNull]
        public PinCollectionConfiguration AddMode(PinConfigurationMode mode, IEnumerable<TPin> pins)
        {
            _ = pins ?? throw new ArgumentNullException(nameof(pins));
            // Materialises the input once, so the duplicate check and the stored configuration
            // read the same sequence.
            var enumerable = pins as TPin[] ?? pins.ToArray();


            if (_modes.ContainsKey(mode))
            {
                throw new InvalidOperationException($"Mode '{mode}' already defined.");
            }

            // Duplicates are found with the pins' default equality; for example AddMode(m, p1, p1)
            // throws before anything is stored.
            if (enumerable.Distinct().Count() != enumerable.Count())
            {
                throw new InvalidOperationException("Same pin added twice.");
            }

            var config = _modes[mode] = new PinCollectionConfiguration(mode, enumerable.Cast<IPin>().ToList());
            // The first mode added becomes active at once. That fills _currentPins through
            // DoOnModeChanged before the pins are subscribed below.
            if (Mode == PinConfigurationMode.Unspecified)
            {
                Mode = mode;
            }

            foreach (var pin in config.Pins!)
            {
                if (!_subscribedPins.Contains(pin))
                {
                    pin.PropertyChanged += (_, _) => RaiseLogicChanged();
                    _subscribedPins.Add(pin);
                }
            }
            return config!;
        }

        private void DoOnModeChanged()
        {
            // An undefined mode falls back to the last entry of Modes, and the assignment
            // re-enters this method through the setter. With no modes defined, Last() throws
            // InvalidOperationException.
            if (PossibleModes.Contains(Mode) is false)
            {
                Mode = PossibleModes.Last();
            }

            var prevPins = _currentPins.ToList()!;
            var newPins = Modes[Mode].Pins!.Cast<TPin>().ToList()!;

            // Example: switching from a mode with {p1} to one with {p1, p2} keeps p1 in place and
            // appends p2; switching back removes p2 and sets its PinNumber to 0.
            _currentPins.RemoveAll(prevPin => !newPins.Contains(prevPin));
            _currentPins.AddRange(newPins.Where(newPin => !prevPins.Contains(newPin)));

            // Set Zero for disabled pins
            foreach (var pin in prevPins.Where(p => !_currentPins.Contains(p)))
            {
                pin.PinNumber = 0;
            }

            // ModeChanged fires before LogicChanged, and both fire before the setter raises
            // PropertyChanged for Mode.
            RaiseModeChanged();
            RaiseLogicChanged();
        }


        public IEnumerator<TPin> GetEnumerator()
        {
            return _currentPins.GetEnumerator()!;
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator()!;
        }

        IEnumerable<IPin> IPinCollection.Pins => _currentPins;

        private void RaiseLogicChanged()
        {
            LogicChanged?.Invoke(this, EventArgs.Empty);
        }
        
        private void RaiseModeChanged()
        {
            ModeChanged?.Invoke(this, EventArgs.Empty);
        }

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    public class InputPinCollection : PinCollection<InputPin>
    {
    }

    public class OutputPinCollection : PinCollection<OutputPin>
    {
    }

    public class PinCollectionConfiguration
    {
        private readonly List<IPin>  _pins;

        /// <summary>
        /// Keeps the given list itself; AddMode passes a freshly built list for each mode.
        /// </summary>
        public PinCollectionConfiguration(PinConfigurationMode mode, List<IPin>  pins)
        {
            _ = pins ?? throw new ArgumentNullException(nameof(pins));

            Mode = mode;
            _pins = pins;

        }

        public string DisplayName { get; set; }
        public PinConfigurationMode Mode { get; }

        [NotNull]
        public List<IPin> Pins => _pins;
    }
}
