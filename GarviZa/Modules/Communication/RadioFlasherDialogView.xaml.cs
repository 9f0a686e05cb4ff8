/*
 * Code-behind for the flasher dialog view; it keeps the scroll viewer pinned to the bottom as
 * content grows.
 */
using System.Windows.Controls;

namespace GarviZa.Modules.Communication
{
    /// <summary>
    /// Interaction logic for RadioFlasherDialogView.xaml
    /// </summary>
    public partial class RadioFlasherDialogView : UserControl
    {
        public RadioFlasherDialogView()
        {
            InitializeComponent();
        }

        private void ScrollViewer_OnScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // Scrolls only when the content height grew, so scrolling by the user, which leaves
            // the extent unchanged, is not overridden.
            if (e.ExtentHeightChange > 0)
            {
                ScrollViewer.ScrollToVerticalOffset(ScrollViewer.ExtentHeight);
            }
        }
    }
}
