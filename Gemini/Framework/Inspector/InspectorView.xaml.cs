/*
 * Code-behind for the inspector control, exposing a fixed 150-pixel property-name column width and
 * a star-sized value column that takes the remaining space. The setters are plain auto-properties
 * and raise no PropertyChanged event.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Gemini.Framework.Inspector;

namespace Gemini.Framework.Inspector
{
    /// <summary>
    ///   Interaction logic for Inspector.xaml
    /// </summary>
    public partial class InspectorView : UserControl, INotifyPropertyChanged
    {
        public GridLength PropertyNameColumnWidth { get; set; } = new GridLength(150, GridUnitType.Pixel);

        public GridLength PropertyValueColumnWidth { get; set; } = new GridLength(1, GridUnitType.Star);

        public event PropertyChangedEventHandler? PropertyChanged;

        public InspectorView()
        {
            InitializeComponent();
        }
    }
}
