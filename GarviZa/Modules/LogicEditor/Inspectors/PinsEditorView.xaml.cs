/*
 * Code-behind for a WPF user control that loads its XAML and exposes three column widths, each
 * defaulting to an equal 0.5-star share.
 */
using System.Windows;
using System.Windows.Controls;

namespace GarviZa.Modules.LogicEditor.Inspectors;

public partial class PinsEditorView : UserControl
{
    public GridLength ColumnOneWidth { get; set; } = new GridLength(0.5, GridUnitType.Star);
    public GridLength ColumnTwoWidth { get; set; } = new GridLength(0.5, GridUnitType.Star);
    public GridLength ColumnThreeWidth { get; set; } = new GridLength(0.5, GridUnitType.Star);

    public PinsEditorView()
    {
        InitializeComponent();
    }
}
