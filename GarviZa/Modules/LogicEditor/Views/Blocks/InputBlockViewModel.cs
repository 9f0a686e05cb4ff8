/*
 * Manages input blocks in the logic editor. It keeps one pin view model per pin in the block's pin
 * collection and resolves pin-number clashes on paste. It supplies the inspector members,
 * including a pin editor. In online mode it shows each pin's signal state. During emulation,
 * clicks on the text or icon drive every pin of the block together. Subclasses can change the icon
 * from toggle behaviour to press-and-hold through ToggleOnIconClick.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

using Caliburn.Micro;

using Gemini.Framework.Inspector;

using GarviZa.Data.Logic.Blocks;
using GarviZa.Modules.LogicEditor.Inspectors;
using GarviZa.Modules.LogicEditor.ViewModels;
using GarviZa.Modules.OnlineMode;

using elrolia.Util.Annotations;

using Util.Inspection;

namespace GarviZa.Modules.LogicEditor.Views.Blocks;

/// <summary>
/// Concrete view model for plain InputBlock blocks; all behaviour comes from the generic base.
/// </summary>
public class InputBlockViewModel : InputBlockViewModel<InputBlock> {
    public InputBlockViewModel(InputBlock block) : base(block) {
    }
}

public class InputBlockViewModel<TInput> : LogicBlockViewModel<TInput>, IInputBlockViewModel where TInput : InputBlock {
    private readonly IObservableCollection<InputPinViewModel> _pins = new BindableCollection<InputPinViewModel>();

    private readonly IEventAggregator _eventAggregator = IoC.Get<IEventAggregator>();

    public IObservableCollection<InputPinViewModel> Pins => _pins;

    public IEnumerable<InputPinViewModel> PinViewModels => Pins;

    /// <summary>
    /// When true, each icon press toggles the pins. When false, pins are on while the button is
    /// held and off on release.
    /// </summary>
    protected virtual bool ToggleOnIconClick => true;

    public InputBlockViewModel(TInput block) : base(block) {
        // A mode change can replace the pins, so the whole view model list is rebuilt.
        Block.PinCollection.ModeChanged += (sender, args) => RefreshPins();
        RefreshPins();
    }

    /// <summary>
    /// Old pin view models are disposed before they are dropped. Without this they would keep
    /// living alongside their replacements.
    /// </summary>
    private void RefreshPins() {
        foreach (var pin in Pins) {
            pin.Dispose();
        }

        Pins.Clear();
        Pins.AddRange(Block.PinCollection.Select(p => new InputPinViewModel(this, p)));
    }

    /// <summary>
    /// A pasted block can carry pin numbers already used by other input blocks or by output blocks.
    /// Any of this block's pins that clash are reset to 0, and the other pin view model is
    /// refreshed. Only the pasted block's own pin numbers are changed.
    /// </summary>
    public override void OnPasted() {
        var outputPins = Node.BlockViewModels.OfType<IOutputBlockViewModel>().SelectMany(i => i.PinViewModels);

        var conflicts = Node.BlockViewModels.OfType<IInputBlockViewModel>()
            .Where(i => !ReferenceEquals(i, this)).SelectMany(o => o.PinViewModels);

        //pin number selected on input can be used on output and vice-versa, so they both need to be "fixed":
        foreach (var otherPinViewModel in conflicts) {
            foreach (var pint in Pins) {
                if (otherPinViewModel.PinNumber == pint.PinNumber) {
                    pint.Pin.PinNumber = 0;
                    otherPinViewModel.Refresh();
                }
            }

        }

        foreach (var outputPinViewModel in outputPins) {
            foreach (var p in Pins) {
                if (outputPinViewModel.PinNumber == p.PinNumber) {
                    p.Pin.PinNumber = 0;
                    outputPinViewModel.Refresh();
                }
            }

        }
    }

    /// <summary>
    /// Returns the default property editors of the underlying block, followed by one editor for its
    /// pin collection.
    /// </summary>
    public override IEnumerable<IInspectorMember> GetInspectorMembers() {
        var result = new List<IInspectorMember>();
        result.AddRange(Inspection.GetPropertyDescriptorsDefaultEditors(UnderlyingLogicBlock));
        result.Add(new PinsEditorViewModel(Project, Node.Node, Block.PinCollection));
        return result;
    }

    /// <summary>
    /// Subscribes to node property changes so pin displays refresh. The subscription is removed
    /// again on removal from the graph; without a node nothing is attached.
    /// </summary>
    protected override void OnAddedToGraphOverride() {
        if (Node == null) {
            return;
        }

        Node.PropertyChanged += NodeOnPropertyChanged;
    }

    protected override void OnRemovingFromGraphOverride() {
        if (Node == null) {
            return;
        }

        Node.PropertyChanged -= NodeOnPropertyChanged;
    }

    private void NodeOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e) {
        foreach (var pin in Pins) {
            pin.Refresh();
        }
    }

    protected override void OnSimulationResetOverride(OnlineNode node) {
        InitPinsForEmul(node);
    }

    protected override void OnOnlineStart(OnlineNode node) {
        if (!IsOnlineEmul) return;

        InitPinsForEmul(node);
    }

    public override void OnOnlineUpdate(OnlineNode node) {
        base.OnOnlineUpdate(node);
        foreach (var pin in PinViewModels) {
            // Each pin is looked up by its ON signal name. A missing value shows as Unknown rather
            // than Off.
            var state = node.GetOnlineModeState(pin.Pin.SignalNameON);
            if(!state.HasValue) pin.State = OnlinePinState.Unknown;
            else pin.State = state.AsBool ? OnlinePinState.On : OnlinePinState.Off;
        }
    }

    /// <summary>
    /// Pins start On when the block is exactly one of the listed safety-type blocks or a subclass
    /// of one of them. Every other block type starts with all pins Off.
    /// </summary>
    private void InitPinsForEmul(OnlineNode node) {
        var myType = Block.GetType();

        var types = new Type[] {
            typeof(DoorSwitch),
            typeof(EStop),
            typeof(LightCurtain),
            typeof(SafetyStrip),
            typeof(VoltageWindow)
        };
        
        var setToOn = types.Any(t => t == myType || myType.IsSubclassOf(t));
        

        foreach (var pin in Pins) {
            pin.SetState(setToOn);
        }
    }

    protected override void OnStopOnline() {
        foreach (var pin in Pins) {
            // Null clears the online state shown for each pin.
            pin.State = null;
        }
    }

    public void OnTextClicked(string text, MouseButtonEventArgs e) {
        if (!IsOnlineEmul) return;

        e.Handled = true;

        // Only the exact text "on" switches the pins on; any other text switches them all off.
        var toOn = (text == "on");
        foreach (var pin in Pins) {
            pin.SetState(toOn);
        }
    }

    public void OnIconClicked(MouseButtonEventArgs e) {
        if (!IsOnlineEmul) return;

        // In toggle mode the release half of a click is ignored, so one click toggles once.
        if (ToggleOnIconClick && e.ButtonState == MouseButtonState.Released) return;

        e.Handled = true;

        // When toggling, pins go On only if every pin was Off. A mix, or any Unknown pin, switches
        // them all Off. For example, pins On and Off become Off, Off.
        var wasAllOff = Pins.All(p => p.State == OnlinePinState.Off);
        var toOn = ToggleOnIconClick ? wasAllOff : (e.ButtonState == MouseButtonState.Pressed);
        foreach (var pin in Pins) {
            pin.SetState(toOn);
        }
    }
}
