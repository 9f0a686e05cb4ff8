/*
 * Code-behind for the UnsafeAndSafe block's XAML view; it only loads the markup through
 * InitializeComponent.
 */
using System.Windows.Controls;

namespace GarviZa.Modules.LogicEditor.Views.Blocks
{
    /// <summary>
    /// Interaction logic for UnsafeAndSafeView.xaml
    /// </summary>
    public partial class UnsafeAndSafeView : UserControl
    {
        public UnsafeAndSafeView()
        {
            InitializeComponent();
        }
    }
}
