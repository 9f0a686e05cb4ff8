/*
 * Builds the inspector editors for one pin and relays their edits to the owning
 * PinsEditorViewModel. The constructor binds each editor to a pin property through a property
 * descriptor. It builds the pin-number choices from the node's pins whose type the pin allows, and
 * trims the signal-type editors to the allowed values. Every editor's Changing and Changed events
 * go to the owner's RaiseChangingExt and RaiseChangedExt. A pin-number change asks the owner to
 * recompute availability, and UpdateAvailablePins then disables numbers held by other pins.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarviZa.Data.Logic.Blocks;
using Gemini.Framework.Inspector;
using Gemini.Framework.Inspector.Inspectors;
using PropertyChangedBase = Caliburn.Micro.PropertyChangedBase;

namespace GarviZa.Modules.LogicEditor.Inspectors
{
    public class PinInspectorViewModel : PropertyChangedBase, IDisposable
    {
        #pragma warning disable IDISP008
        /// <summary>
        /// The owner that receives the forwarded edit events and the pin-number recompute requests.
        /// </summary>
        private readonly PinsEditorViewModel _editor;
        private readonly IPin _pin;
        /// <summary>
        /// Held as a field so that the ValueChanged handler can be detached in Dispose.
        /// </summary>
        private readonly BoundPropertyDescriptor _pinNumberDescriptor;
        private readonly ListEditorViewModel<int> _pinNumber;
        private readonly EnumEditorViewModel _signalTypeOff;
        private readonly EnumEditorViewModel _signalTypeOn;
        private readonly CheckBoxEditorViewModel _isInverted;
        private readonly CheckBoxEditorViewModel _enableHighLowMv;
        private readonly TextBoxEditorViewModel<int> _highMv;
        private readonly TextBoxEditorViewModel<int> _lowMv;
        #pragma warning restore IDISP008
        public IPin Pin => _pin ?? throw new InvalidOperationException("[NullGuard] Return value of property 'GarviZa.Data.Logic.Blocks.IPin GarviZa.Modules.LogicEditor.Inspectors.PinInspectorViewModel::Pin()' is null.");

        /// <summary>
        /// A value of 0 corresponds to the "--" entry, meaning no pin number is assigned.
        /// </summary>
        public int SelectedPin => PinNumberEditor.Value;
        /// <summary>
        /// Reads and writes go through the checkbox editor rather than the pin itself.
        /// </summary>
        public bool IsInverted {
            get { return IsInvertedEditor.Value;}
            set
            {
                if (IsInverted == value) return;
                IsInvertedEditor.Value = value;
                OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs(nameof(IsInverted)));
            }
        }

        public bool IsSpecialVoltageEnabled
        {
            get { return EnableSpecialVoltageEditor.Value; }
            set
            {
                if (IsSpecialVoltageEnabled == value) return;
                EnableSpecialVoltageEditor.Value = value;
                OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs(nameof(IsSpecialVoltageEnabled)));
            }
        }

        public bool CanChangeInvert => Pin.CanChangeInvert;
        public bool CanChangeIsSpecialVoltageEnabled => Pin.CanChangeIsSpecialVoltageEnabled;

        public ListEditorViewModel<int> PinNumberEditor => _pinNumber ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Gemini.Framework.Inspector.Inspectors.ListEditorViewModel`1<System.Int32> GarviZa.Modules.LogicEditor.Inspectors.PinInspectorViewModel::PinNumberEditor()' is null.");
        public EnumEditorViewModel SignalTypeOffEditor => _signalTypeOff ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Gemini.Framework.Inspector.Inspectors.EnumEditorViewModel GarviZa.Modules.LogicEditor.Inspectors.PinInspectorViewModel::SignalTypeOffEditor()' is null.");
        public EnumEditorViewModel SignalTypeOnEditor => _signalTypeOn ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Gemini.Framework.Inspector.Inspectors.EnumEditorViewModel GarviZa.Modules.LogicEditor.Inspectors.PinInspectorViewModel::SignalTypeOnEditor()' is null.");
        public CheckBoxEditorViewModel IsInvertedEditor => _isInverted ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Gemini.Framework.Inspector.Inspectors.CheckBoxEditorViewModel GarviZa.Modules.LogicEditor.Inspectors.PinInspectorViewModel::IsInvertedEditor()' is null.");
        public CheckBoxEditorViewModel EnableSpecialVoltageEditor => _enableHighLowMv ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Gemini.Framework.Inspector.Inspectors.CheckBoxEditorViewModel GarviZa.Modules.LogicEditor.Inspectors.PinInspectorViewModel::EnableSpecialVoltageEditor()' is null.");
        public TextBoxEditorViewModel<int> HighMvEditor => _highMv ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Gemini.Framework.Inspector.Inspectors.TextBoxEditorViewModel`1<System.Int32> GarviZa.Modules.LogicEditor.Inspectors.PinInspectorViewModel::HighMvEditor()' is null.");
        public TextBoxEditorViewModel<int> LowMvEditor => _lowMv ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Gemini.Framework.Inspector.Inspectors.TextBoxEditorViewModel`1<System.Int32> GarviZa.Modules.LogicEditor.Inspectors.PinInspectorViewModel::LowMvEditor()' is null.");
        
        /// <summary>
        /// Unlike IsInverted, this reads and writes the pin property directly instead of going
        /// through HighMvEditor.
        /// </summary>
        public int HighMv
        {
            get { return Pin.SpecificVoltageMilliVoltHighSignal; }
            set
            {
                if (HighMv == value) return;
                Pin.SpecificVoltageMilliVoltHighSignal = value;
                OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs(nameof(HighMv)));
            }
        }
        public int LowMv
        {
            get { return Pin.SpecificVoltageMilliVoltLowSignal; }
            set
            {
                if (LowMv == value) return;
                Pin.SpecificVoltageMilliVoltLowSignal = value;
                OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs(nameof(LowMv)));
            }
        }

        public PinInspectorViewModel(PinsEditorViewModel editor, IPin pin)
        {
            if (editor == null) throw new ArgumentNullException(nameof(editor), "[NullGuard] editor is null.");
            if (pin == null) throw new ArgumentNullException(nameof(pin), "[NullGuard] pin is null.");

            _editor = editor;
            _pin = pin;
            _pinNumberDescriptor = Inspection.GetPropertyDescriptor(_pin, nameof(GarviZa.Data.Logic.Blocks.IPin.PinNumber));
            _pinNumber = new ListEditorViewModel<int>(_pinNumberDescriptor);
            // Candidates are the numbers of node pins whose type is in AllowedPinTypes. Example:
            // node pins 3(A), 5(B) and 7(A), allowed {A}, current value 9: the concat gives 3,7,9
            // and the final list is --,3,7,9.
            var simplifierAllowed = editor.Node.Pins.Where(p => pin.AllowedPinTypes.Contains(p.Type)).Select(p => p.Number);
            // The current value is added so that a number outside the allowed set still appears
            // and stays selected.
            var itemsInInspector = new List<int> { PinNumberEditor.Value };
            var simplifierAndInspector = simplifierAllowed.Concat(itemsInInspector);
            // 0 is filtered out here because it is inserted separately as "--" at index 0; keeping
            // it would list it twice.
            var pinNumbers = simplifierAndInspector.Where(p => p != 0);
            var numbers = pinNumbers.Distinct().OrderBy(p => p).ToList();
            // Distinct and OrderBy keep the list free of repeats and in ascending order.
            PinNumberEditor.Items.AddRange(numbers.Select(i => new ListEditorItem {DisplayName = i.ToString(), Value = i}));
            PinNumberEditor.Items.Insert(0, new ListEditorItem {DisplayName = "--", Value = 0 });
            _pinNumberDescriptor.ValueChanged += PinNumberDescriptorOnChanged;
            _signalTypeOff = new EnumEditorViewModel(Inspection.GetPropertyDescriptor(pin, nameof(pin.SignalTypeOff)));
            _signalTypeOn = new EnumEditorViewModel(Inspection.GetPropertyDescriptor(pin, nameof(pin.SignalTypeOn)));
            _isInverted = new CheckBoxEditorViewModel(Inspection.GetPropertyDescriptor(pin, nameof(pin.IsInverted)));
            _enableHighLowMv = new CheckBoxEditorViewModel(Inspection.GetPropertyDescriptor(pin, nameof(pin.CompareUsingSpecificVoltages)));
            _highMv = new TextBoxEditorViewModel<int>(Inspection.GetPropertyDescriptor(pin, nameof(pin.SpecificVoltageMilliVoltHighSignal)));
            _lowMv = new TextBoxEditorViewModel<int>(Inspection.GetPropertyDescriptor(pin, nameof(pin.SpecificVoltageMilliVoltLowSignal)));

            // An enum entry is dropped when no allowed value equals it. If an allowed list is
            // empty, All is true for every entry, so that editor ends up with no choices.
            SignalTypeOnEditor.Items.RemoveAll(i => pin.AllowedSignalTypesOn.All(t => t != (Protos.GarviZa.IoSignalType)i.Value));
            SignalTypeOffEditor.Items.RemoveAll(i => pin.AllowedSignalTypesOff.All(t => t != (Protos.GarviZa.IoSignalType)i.Value));

            // Pin changes to SignalTypeOn or SignalTypeOff refresh the matching editor so that it
            // shows the new value.
            Pin.PropertyChanged += OnPinPropertyChanged;
            // All seven editors share the same two forwarding handlers.
            SignalTypeOffEditor.Changing += OnChanging;
            SignalTypeOffEditor.Changed += OnChanged;
            PinNumberEditor.Changing += OnChanging;
            PinNumberEditor.Changed += OnChanged;
            SignalTypeOnEditor.Changing += OnChanging;
            SignalTypeOnEditor.Changed += OnChanged;
            IsInvertedEditor.Changing += OnChanging;
            IsInvertedEditor.Changed += OnChanged;
            EnableSpecialVoltageEditor.Changing += OnChanging;
            EnableSpecialVoltageEditor.Changed += OnChanged;
            HighMvEditor.Changing += OnChanging;
            HighMvEditor.Changed += OnChanged;
            LowMvEditor.Changing += OnChanging;
            LowMvEditor.Changed += OnChanged;
        }

        private void OnPinPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only the two signal-type properties trigger a refresh; other pin properties are
            // ignored here.
            if (e.PropertyName == nameof(IPin.SignalTypeOn)) SignalTypeOnEditor.Refresh();
            if (e.PropertyName == nameof(IPin.SignalTypeOff)) SignalTypeOffEditor.Refresh();
        }


        private void OnChanging(object sender, Util.Inspection.IEditable e)
        {
            // The editable is passed on unchanged, so the owner sees exactly which editor started
            // the change.
            _editor.RaiseChangingExt(e);
        }

        private void OnChanged(object sender, Util.Inspection.IEditable e)
        {
            _editor.RaiseChangedExt(e);
        }

        /// <summary>
        /// An item stays enabled when its value is 0 or no occupied number equals it. Example: with
        /// occupied [3,9] and items --,3,7,9, the result is -- on, 3 off, 7 on, 9 off. An empty
        /// list enables every item.
        /// </summary>
        public void UpdateAvailablePins(List<int> occupied)
        {
            if (occupied == null) throw new ArgumentNullException(nameof(occupied), "[NullGuard] occupied is null.");

            foreach (var listEditorItem in PinNumberEditor.Items)
            {
                listEditorItem.IsEnabled = occupied.All(p => listEditorItem.Value.Equals(0) || !p.Equals(listEditorItem.Value));
            }

            // Runs after the loop so that the pin's own current number is never greyed out, even
            // when it appears in occupied.
            if (PinNumberEditor.SelectedItem != null)
            {
                PinNumberEditor.SelectedItem.IsEnabled = true;
            }
        }

        private void PinNumberDescriptorOnChanged(object sender, EventArgs e)
        {
            // Fires on any change made through the PinNumber descriptor and hands the work to the
            // owner.
            _editor.UpdateAvailablePins();
        }

        public void Dispose()
        {
            // Handlers are removed before the editors are disposed, so disposal cannot re-enter
            // this object through them.
            Pin.PropertyChanged -= OnPinPropertyChanged;
            _signalTypeOff.Changing -= OnChanging;
            _signalTypeOff.Changed -= OnChanged;
            _pinNumber.Changing -= OnChanging;
            _pinNumber.Changed -= OnChanged;
            _signalTypeOn.Changing -= OnChanging;
            _signalTypeOn.Changed -= OnChanged;
            _pinNumberDescriptor.ValueChanged -= PinNumberDescriptorOnChanged;

            _pinNumber.Dispose();
            _signalTypeOff.Dispose();
            _signalTypeOn.Dispose();
        }
    }
}
