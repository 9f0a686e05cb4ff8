/*
 * On focus, moves the caret of the ID text box to a very large index so that typing continues
 * after the existing IDs.
 */
using System.Windows;
using System.Windows.Controls;

namespace GarviZa.Modules.Communication;

/// <summary>
/// Interaction logic for EnterIdNumbersDialogView.xaml
/// </summary>
public partial class EnterIdNumbersDialogView : UserControl
{
    public EnterIdNumbersDialogView()
    {
        InitializeComponent();
    }

    private void OnTextBoxGotFocus(object sender, RoutedEventArgs e)
    {
        IDsTextBox.CaretIndex = 100000;
    }
}
