/*
 * Presents a push button input block: an icon chosen by button colour, its pin number text,
 * whether that number is valid, and whether the button lights in online mode. Block property
 * changes re-announce validity, and colour changes also re-announce the icon. Online updates light
 * the button when its first input connector is logic one or any of its pins is On, and stopping
 * online mode turns the light off.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Diagnostics.CodeAnalysis;
using Protos.GarviZa;
using GarviZa.Data.Logic.Blocks;
using GarviZa.Modules.OnlineMode;

namespace GarviZa.Modules.LogicEditor.Views.Blocks;

public class PushButtonViewModel : InputBlockViewModel<PushButton>
{
    private bool _isLighting;

    /// <summary>
    /// The lower-cased colour name selects the image file, so every colour needs a matching
    /// resource file.
    /// </summary>
    public override Uri IconSource => new Uri("pack://application:,,,/GarviZa;component/Resources/PushButton/" + ButtonColor.ToString().ToLowerInvariant() + ".png");

    public PushButton_DTO.Types.PushButtonColor ButtonColor => Block.ButtonColor;

    public override Uri PdfIconOverride => IconSource;

    public string PinNumber
    {
        [return: NotNull] get => Block.PinNumber == 0
            ? $"--"
            : (Block.PinNumber.ToString() ?? throw new InvalidOperationException("[NullGuard] Return value of property 'System.String GarviZa.Modules.LogicEditor.Views.Blocks.PushButtonViewModel::PinNumber()' is null."));
    }

    public bool IsLighting
    {
        get => _isLighting;
        set
        {
            if (_isLighting != value)
            {
                _isLighting = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(IsLighting)));
            }
        }
    }

    protected override bool ToggleOnIconClick => false;

    public PushButtonViewModel(PushButton block) : base(block)
    {
        if (block == null)
        {
            throw new ArgumentNullException("block");
        }
        Block.PropertyChanged += BlockOnPropertyChanged;
    }

    public bool IsValid
    {
        get
        {
            // Valid when nonzero and no other pin in the node has the same number; unlike output
            // pins, the number is not checked against the node's pin definitions. Single throws
            // unless the block has exactly one pin.
            if (Block.PinNumber != 0)
            {
                return Node.Node.Blocks.OfType<IHavePins>().SelectMany((IHavePins b) => b.Pins).Where((IPin p) => p != Block.PinCollection.Single())
                    .All((IPin p) => p.PinNumber != Block.PinNumber);
            }
            return false;
        }
    }

    private void BlockOnPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        if (e.PropertyName == "ButtonColor")
        {
            NotifyOfPropertyChange(() => IconSource);
        }
        // Validity is re-announced on any block change, since the pin number may have changed.
        NotifyOfPropertyChange(() => IsValid);
    }

    protected override void OnStopOnline()
    {
        base.OnStopOnline();
        IsLighting = false;
    }

    public override void OnOnlineUpdate([NotNull] OnlineNode node)
    {
        if (node == null)
        {
            throw new ArgumentNullException("node");
        }
        base.OnOnlineUpdate(node);
        // A missing input connector counts as not lit rather than throwing, because of
        // FirstOrDefault and the null-conditional.
        bool flag = InputConnectors.FirstOrDefault()?.LogicState == LogicSignalState.One;
        flag = flag || Pins.Any((InputPinViewModel p) => p.State == OnlinePinState.On);
        IsLighting = flag;
    }

    private bool ItemEnabledPredicate(int pinNr)
    {
        if (pinNr == 0)
        {
            return true;
        }
        return Node.Node.Blocks.OfType<IHavePins>().SelectMany((IHavePins p) => p.Pins)
            .Select((IPin p) => p.PinNumber)
            .All((int p) => p != pinNr);
    }
}
