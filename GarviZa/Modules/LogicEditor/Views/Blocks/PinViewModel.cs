/*
 * Base for block pin view models. It keeps the block view model and the model pin, and re-raises
 * each model pin property change under the same name. It also holds the nullable online state,
 * where null means not online. Changing State calls OnStateChanged before announcing State, so
 * derived classes can react first.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Caliburn.Micro;
using System.Diagnostics.CodeAnalysis;
using GarviZa.Data;
using GarviZa.Data.Logic.Blocks;
using GarviZa.Modules.LogicEditor.ViewModels;
using GarviZa.Modules.OnlineMode;
using GarviZa.Modules.ProjectManager;

namespace GarviZa.Modules.LogicEditor.Views.Blocks;

public abstract class PinViewModel : PropertyChangedBase
{
    private readonly IPin _pin;

    private OnlinePinState? _state;

    private readonly LogicBlockViewModel _block;

    public abstract IEnumerable<PinType> ValidPinTypes
    {
        [return: NotNull] get;
    }

    protected PinViewModel([NotNull] LogicBlockViewModel block, [NotNull] IPin pin)
    {
        _pin = pin;
        _block = block;
        _pin.PropertyChanged +=
        delegate(object? _, PropertyChangedEventArgs args)
        {
            NotifyOfPropertyChange(args.PropertyName);
        };
    }

    public OnlinePinState? State
    {
        get => _state;
        set
        {
            if (_state != value)
            {
                _state = value;
                OnStateChanged();
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(State)));
            }
        }
    }

    protected virtual void OnStateChanged()
    {
    }

    public LogicBlockViewModel Block
    {
        [return: NotNull] get => _block;
    }

    public NodeViewModel Node
    {
        // Goes through the block, so a pin always reports its block's node.
        get => Block.Node;
    }
}
