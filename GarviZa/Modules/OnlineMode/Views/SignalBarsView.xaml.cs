/*
 * User control that shows a signal-bar icon chosen through the RssiSignalBars dependency property.
 * The property defaults to Icons.SignalBars3 and can be set or bound from XAML.
 */
namespace GarviZa.Modules.OnlineMode.Views;

using ELROLIA.Common.Framework;
using System.Windows;
using System.Windows.Controls;

public partial class SignalBarsView : UserControl
{
    public static readonly DependencyProperty RssiSignalBarsProperty =
          DependencyProperty.Register(
              nameof(RssiSignalBars),
              typeof(string),
              typeof(SignalBarsView),
              new PropertyMetadata(Icons.SignalBars3)
        );
    public string? RssiSignalBars
    {
        // Returns null when the stored value is not a string.
        get => this.GetValue(RssiSignalBarsProperty) as string;
        set => this.SetValue(RssiSignalBarsProperty, value);
    }

    public SignalBarsView()
    {
        InitializeComponent();
    }
}
