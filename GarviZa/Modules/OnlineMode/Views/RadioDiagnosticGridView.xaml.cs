/*
 * Code-behind for the radio diagnostic grid. Hovering a cell bound to an OnlineLink enlarges and
 * bolds the node number at index From in the horizontal list and at index To in the vertical list.
 * Leaving the cell restores both numbers to size 16 and normal weight.
 */
namespace GarviZa.Modules.OnlineMode.Views;

using AvalonDock.Controls;
using ELROLIA.Common.IO.Online;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

/// <summary>
/// Interaction logic for RadioDiagnosticGridView.xaml
/// </summary>
public partial class RadioDiagnosticGridView : UserControl
{
    /// <summary>
    /// Indexed directly with link.From and link.To, so the TextBlocks must be in node order
    /// starting at index 0.
    /// </summary>
    private TextBlock[]? _nodeNumbersHorizontal;
    private TextBlock[]? _nodeNumbersVertical;

    public RadioDiagnosticGridView()
    {
        InitializeComponent();
    }

    private void Border_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
    {
        // Cells whose DataContext is not an OnlineLink are ignored.
        if ((sender as FrameworkElement)?.DataContext is not OnlineLink link)
            return;

        // Collected once on first hover and reused; TextBlocks added to the panels later are not
        // picked up.
        this._nodeNumbersHorizontal ??= this.HorizontalNodeNumbers.FindVisualChildren<TextBlock>().ToArray();
        this._nodeNumbersVertical ??= this.VerticalNodeNumbers.FindVisualChildren<TextBlock>().ToArray();

        this._nodeNumbersHorizontal[link.From].FontSize = 22;
        this._nodeNumbersVertical[link.To].FontSize = 22;
        this._nodeNumbersHorizontal[link.From].FontWeight = FontWeights.Bold;
        this._nodeNumbersVertical[link.To].FontWeight = FontWeights.Bold;
    }

    private void Border_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
    {
        if ((sender as FrameworkElement)?.DataContext is not OnlineLink link)
            return;

        // Repeats the lazy lookup so a leave event works even if no enter event ran first.
        this._nodeNumbersHorizontal ??= this.HorizontalNodeNumbers.FindVisualChildren<TextBlock>().ToArray();
        this._nodeNumbersVertical ??= this.VerticalNodeNumbers.FindVisualChildren<TextBlock>().ToArray();

        this._nodeNumbersHorizontal[link.From].FontSize = 16;
        this._nodeNumbersVertical[link.To].FontSize = 16;
        this._nodeNumbersHorizontal[link.From].FontWeight = FontWeights.Normal;
        this._nodeNumbersVertical[link.To].FontWeight = FontWeights.Normal;
    }
}
