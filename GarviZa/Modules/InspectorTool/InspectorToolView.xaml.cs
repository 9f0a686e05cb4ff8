using System.Windows.Controls;

namespace GarviZa.Modules.InspectorTool
{
    /// <summary>
    /// Interaction logic for InspectorToolView.xaml
    /// </summary>
    public partial class InspectorToolView : UserControl
    {
        public InspectorToolView()
        {
            InitializeComponent();
        }
    }
}
