/*
 * Code-behind for a WPF user control that only builds its XAML-defined content.
 */
using System.Windows.Controls;

using elrolia.Util.Annotations;

namespace GarviZa.Modules.LogicEditor.Views.Blocks;

public partial class EmulOutputView : UserControl {

    public EmulOutputView() {
        this.InitializeComponent();
    }
}
