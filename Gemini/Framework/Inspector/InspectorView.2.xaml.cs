/*
 * Code-behind for the inspector view exposing its two column widths: property names get a fixed
 * 150 pixels and values take the remaining space as one star; the attribute adds change
 * notification to these properties.
 */
using System.Windows;
using System.Windows.Controls;

namespace Gemini.Framework.Inspector
{
    [PropertyChanged.AddINotifyPropertyChangedInterface]
    public partial class InspectorView 
    {
        public InspectorView()
        {
            InitializeComponent();
        }

        public GridLength PropertyNameColumnWidth { get; set; } = new GridLength(150, GridUnitType.Pixel);
        
        public GridLength PropertyValueColumnWidth { get; set; } = new GridLength(1, GridUnitType.Star);
    }
}
