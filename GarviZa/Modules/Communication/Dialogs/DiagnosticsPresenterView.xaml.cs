/*
 * Code-behind for the diagnostics presenter view; its constructor only loads the XAML-defined
 * layout through InitializeComponent.
 */
using System.Windows.Controls;

using ELROLIA.Common.Util;

namespace GarviZa.Modules.Communication.Dialogs;

/// <summary>
/// Interaction logic for DiagnosticsPresenterView.xaml
/// </summary>
public partial class DiagnosticsPresenterView : UserControl
{
    public DiagnosticsPresenterView()
    {
        InitializeComponent();
    }
}
