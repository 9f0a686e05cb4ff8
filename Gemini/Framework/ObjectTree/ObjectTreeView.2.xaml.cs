/*
 * Code-behind for the object tree user control; the constructor only loads the XAML-defined
 * content through InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace Gemini.Framework.ObjectTree
{
    /// <summary>
    /// Interaction logic for ObjectTreeView.xaml
    /// </summary>
    public partial class ObjectTreeView : UserControl
    {
        public ObjectTreeView()
        {
            InitializeComponent();
        }
    }
}
