/*
 * Shows an output block's pins in the logic editor and keeps them in step with the block's model.
 * The constructor builds one pin view model per model pin and rebuilds the list whenever the pin
 * collection changes mode. While the block is in a graph, node property changes make every pin
 * re-check itself. Pasting clears clashing pin numbers, and the inspector shows the block's
 * properties plus a pins editor. Online updates turn node signals into per-pin states, and
 * stopping online mode sets them back to null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Caliburn.Micro;
using Gemini.Framework.Inspector;
using System.Diagnostics.CodeAnalysis;
using GarviZa.Data.Logic.Blocks;
using GarviZa.Modules.LogicEditor.Inspectors;
using GarviZa.Modules.LogicEditor.ViewModels;
using GarviZa.Modules.OnlineMode;
using Util.Inspection;

namespace GarviZa.Modules.LogicEditor.Views.Blocks;

public class OutputBlockViewModel<TOutput> : LogicBlockViewModel<TOutput>, IOutputBlockViewModel
    where TOutput : OutputBlock
{
    /// <summary>
    /// Holds the view models for the block's current pins; RefreshPins replaces the whole list at
    /// once.
    /// </summary>
    private readonly IObservableCollection<OutputPinViewModel> _pins = new BindableCollection<OutputPinViewModel>();

    public IObservableCollection<OutputPinViewModel> Pins
    {
        [return: NotNull] get => _pins;
    }

    public IEnumerable<OutputPinViewModel> PinViewModels
    {
        [return: NotNull] get => Pins;
    }

    public OutputBlockViewModel(TOutput block) : base(block)
    {
        // Rebuilding on ModeChanged keeps the pin list matching the model's pins, and the call
        // after it fills the list the first time.
        Block.PinCollection.ModeChanged +=
        delegate
        {
            RefreshPins();
        };
        RefreshPins();
    }

    /// <summary>
    /// Each old view model is disposed before clearing so it detaches its handler from its model
    /// pin; otherwise discarded view models would keep reacting to pin changes.
    /// </summary>
    private void RefreshPins()
    {
        foreach (OutputPinViewModel pin in Pins)
        {
            pin.Dispose();
        }
        Pins.Clear();
        Pins.AddRange(
        from p in Block.PinCollection
        select new OutputPinViewModel(this, p));
    }

    public override void OnPasted()
    {
        // Gathers the pins of every other output block in the same node; this block is left out by
        // reference so its own pins are not matched against themselves.
        IEnumerable<OutputPinViewModel> pinClones = from o in (Node.BlockViewModels.OfType<IOutputBlockViewModel>()
                                                               .Where(i => !ReferenceEquals((object?)i, (object?)this)))
                                                    from pin in o.PinViewModels
                                                    select pin;
        // Gathers the pins of every input block in the node.
        IEnumerable<InputPinViewModel> source = from o in (Node.BlockViewModels.OfType<IInputBlockViewModel>())
                                                select o.PinViewModels into o
                                                from pin in o
                                                select pin;
        // A pasted block keeps the copied pin numbers, so any of its pins whose number an input
        // pin already uses is reset to 0, the unassigned value shown as "--". For example, if this
        // block has pin 3 and an input block also uses 3, this block's pin becomes 0 and the input
        // pin refreshes its display.
        foreach (InputPinViewModel input in source)
        {
            foreach (OutputPinViewModel output in Pins)
            {
                if (input.PinNumber == output.PinNumber)
                {
                    output.Pin.PinNumber = 0;
                    input.Refresh();
                }
            }
        }
        // Same rule against other output blocks: on a clash this block's pin is cleared and the
        // existing block keeps its number.
        foreach (OutputPinViewModel clone in pinClones)
        {
            foreach (OutputPinViewModel output2 in Pins)
            {
                if (clone.PinNumber == output2.PinNumber)
                {
                    output2.Pin.PinNumber = 0;
                    clone.Refresh();
                }
            }
        }
    }

    /// <summary>
    /// Lists the underlying block's editable properties, followed by a pins editor bound to this
    /// node's pin collection.
    /// </summary>
    public override IEnumerable<IInspectorMember> GetInspectorMembers()
    {
        List<IInspectorMember> list = new List<IInspectorMember>();
        list.AddRange(Inspection.GetPropertyDescriptorsDefaultEditors(UnderlyingLogicBlock));
        list.Add(new PinsEditorViewModel(Project, Node.Node, Block.PinCollection));
        return list;
    }

    /// <summary>
    /// Pin validity depends on the node, so pins are re-checked on node changes only while the
    /// block is in the graph; removing the handler on removal stops a detached block from updating.
    /// </summary>
    protected override void OnAddedToGraphOverride()
    {
        Node.PropertyChanged += NodeOnPropertyChanged;
    }

    protected override void OnRemovingFromGraphOverride()
    {
        Node.PropertyChanged -= NodeOnPropertyChanged;
    }

    private void NodeOnPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        foreach (OutputPinViewModel pin in Pins)
        {
            pin.Refresh();
        }
    }

    /// <summary>
    /// Marks every pin Unknown until the first online update sets a real state.
    /// </summary>
    protected override void OnOnlineStart([NotNull] OnlineNode node)
    {
        _ = Block as SynchronizedOutput;
        foreach (OutputPinViewModel pin in Pins)
        {
            pin.State = OnlinePinState.Unknown;
        }
        _ = InputConnectors.First()?.Connection;
    }

    public override void OnOnlineUpdate([NotNull] OnlineNode node)
    {
        if (node == null)
        {
            throw new ArgumentNullException("node");
        }
        base.OnOnlineUpdate(node);
        // Pin states are only derived when emulating online mode; otherwise only the base update
        // runs.
        if (!IsOnlineEmul)
        {
            return;
        }
        foreach (OutputPinViewModel pinViewModel in PinViewModels)
        {
            // Pulse-type pins take their state from the signal of the first input connector; First
            // throws if the block has no input connectors.
            if (SignalTypeHelper.IsPulseType(pinViewModel.SignalTypeOn) || SignalTypeHelper.IsPulseType(pinViewModel.SignalTypeOff))
            {
                OnlineSignalStateV2 onlineModeState = node.GetOnlineModeState(InputConnectors.First().UnderlyingInputConnector.SignalName);
                pinViewModel.State = onlineModeState.AsBool ? OnlinePinState.On : OnlinePinState.Off;
            }
            else
            {
                // Other pins use their own control signal, but a true error signal takes
                // precedence and shows Error whatever the control signal says.
                OnlineSignalStateV2 controlSignalState = node.GetOnlineModeState(pinViewModel.Pin.ControlSignalName);
                if (node.GetOnlineModeState(pinViewModel.Pin.SignalNameError).AsBool)
                {
                    pinViewModel.State = OnlinePinState.Error;
                }
                else
                {
                    pinViewModel.State = controlSignalState.AsBool ? OnlinePinState.On : OnlinePinState.Off;
                }
            }
        }
    }

    /// <summary>
    /// Null clears the online state, so pins show no online indication.
    /// </summary>
    protected override void OnStopOnline()
    {
        foreach (OutputPinViewModel pin in Pins)
        {
            pin.State = null;
        }
    }
}

public class OutputBlockViewModel : OutputBlockViewModel<OutputBlock>
{
    public OutputBlockViewModel(OutputBlock block) : base(block)
    {
        if (block == null)
        {
            throw new ArgumentNullException("block");
        }
    }
}
