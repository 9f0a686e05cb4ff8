/*
 * Wraps a single output pin so it can be shown and edited in the logic editor. Setters write
 * straight through to the model pin and raise change notifications. Display texts turn pin number
 * 0 into "--" and signal types into localized names, and IsValid checks the number against the
 * node. The constructor subscribes to the model pin so any change refreshes every binding; Dispose
 * removes that subscription when the view model is thrown away.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Gemini.Framework.Localization;
using System.Diagnostics.CodeAnalysis;
using Protos.GarviZa;
using GarviZa.Data;
using GarviZa.Data.Logic.Blocks;
using GarviZa.Modules.LogicEditor.ViewModels;

namespace GarviZa.Modules.LogicEditor.Views.Blocks;

public class OutputPinViewModel : PinViewModel, IDisposable
{
    private readonly OutputPin _pin;

    public OutputPin Pin
    {
        [return: NotNull] get => _pin;
    }

    public int PinNumber
    {
        get => Pin.PinNumber;
        set
        {
            if (PinNumber != value)
            {
                Pin.PinNumber = value;
                // IsValid depends on the number, so it is announced as changed too.
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(IsValid)));
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(PinNumber)));
            }
        }
    }

    public IoSignalType SignalTypeOff
    {
        get => Pin.SignalTypeOff;
        set
        {
            if (SignalTypeOff != value)
            {
                Pin.SignalTypeOff = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(SignalTypeOff)));
            }
        }
    }

    public IoSignalType SignalTypeOn
    {
        get => Pin.SignalTypeOn;
        set
        {
            if (SignalTypeOn != value)
            {
                Pin.SignalTypeOn = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(SignalTypeOn)));
            }
        }
    }

    public string PinNumberText
    {
        // 0 means no pin is assigned.
        [return: NotNull] get => Pin.PinNumber == 0
            ? $"--"
            : (Pin.PinNumber.ToString() ?? throw new InvalidOperationException("[NullGuard] Return value of property 'System.String GarviZa.Modules.LogicEditor.Views.Blocks.OutputPinViewModel::PinNumberText()' is null."));
    }

    public string SignalTypeOnText
    {
        // Falls back to the enum member name when the resource cache has no localized name.
        [return: NotNull] get => ResourceCache.Global.GetEnumName<IoSignalType>(Pin.SignalTypeOn) ?? Pin.SignalTypeOn.ToString();
    }

    public string SignalTypeOffText
    {
        [return: NotNull] get => ResourceCache.Global.GetEnumName<IoSignalType>(Pin.SignalTypeOff) ?? Pin.SignalTypeOff.ToString();
    }

    /// <summary>
    /// A number is valid only when it is nonzero, no other pin of any block in the node uses it,
    /// and the node's pin list defines it with one of this pin's allowed types. For example, number
    /// 4 is invalid if another block's pin uses it, even when the node defines pin 4.
    /// </summary>
    public bool IsValid
    {
        get
        {
            if (PinNumber != 0)
            {
                // The own pin is left out by reference so it does not count as a duplicate of
                // itself.
                if (Node.Node.Blocks.OfType<IHavePins>().SelectMany((IHavePins b) => b.Pins).Where((IPin p) => p != this.Pin)
                    .All((IPin p) => p.PinNumber != this.PinNumber))
                {
                    return Node.Node.Pins.Where((PinDefinition p) => this.ValidPinTypes.Contains(p.Type)).Any((PinDefinition p) => p.Number == this.PinNumber);
                }
            }
            return false;
        }
    }

    public OutputPinViewModel([NotNull] LogicBlockViewModel output, [NotNull] OutputPin pin) : base(output, pin)
    {
        if (output == null)
        {
            throw new ArgumentNullException("output");
        }
        if (pin == null)
        {
            throw new ArgumentNullException("pin");
        }
        _pin = pin;
        // Any model change may alter texts or validity, so Refresh re-raises notification for all
        // properties.
        Pin.PropertyChanged += PinOnPropertyChanged;
    }

    public void Dispose()
    {
        Pin.PropertyChanged -= PinOnPropertyChanged;
    }

    private void PinOnPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        Refresh();
    }

    public override IEnumerable<PinType> ValidPinTypes
    {
        [return: NotNull] get => Pin.AllowedPinTypes ?? throw new InvalidOperationException("[NullGuard] Return value of property 'System.Collections.Generic.IEnumerable`1<GarviZa.Data.PinType> GarviZa.Modules.LogicEditor.Views.Blocks.OutputPinViewModel::ValidPinTypes()' is null.");
    }
}
