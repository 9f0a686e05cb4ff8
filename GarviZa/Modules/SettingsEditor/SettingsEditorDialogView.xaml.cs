/*
 * Code-behind for the settings dialog view; it only loads the markup.
 */
using System.Windows.Controls;

namespace GarviZa.Modules.SettingsEditor;

/// <summary>
/// Interaction logic for SettingsEditorDialogView.xaml
/// </summary>
public partial class SettingsEditorDialogView : UserControl
{
    #region Constructors

    public SettingsEditorDialogView()
    {
        InitializeComponent();
    }

    #endregion Constructors
}
