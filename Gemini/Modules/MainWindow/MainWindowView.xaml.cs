/*
 * Code-behind of the main window. It shows a fading overlay over the window while the dialog
 * manager reports an open dialog, and it passes files dragged onto the window to the view model.
 * OnApplyTemplate creates the overlay and subscribes to dialog changes, so the overlay handler
 * relies on that having run first. Drag-enter asks the view model whether any handler accepts the
 * files, which sets the copy or none cursor. Drop keeps only paths that exist as files and starts
 * handling without awaiting it.
 */
using System;
using System.IO;
using System.Linq;
using AdonisUI.Controls;
using Caliburn.Micro;
using Gemini.Framework.Adorners;
using Gemini.Framework.Dialogs;
using Util;
using Util.Logging;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Gemini.Modules.MainWindow
{
    using System;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using System.Windows.Input;

    public partial class MainWindowView : AdonisWindow
    {
        private static readonly ILogger Log = Logging.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private IDialogManager _dialogManager;

        public MainWindowView()
        {
            this.InitializeComponent();
            this.MouseLeftButtonDown += this.OnMouseLeftButtonDown;
        }

        public OverlayFadeAdorner WindowOverlay { get; set; }
        
        public double OverlayFadeTime = 0.0;

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            var layer = TheAdorner.AdornerLayer;
            // The overlay covers TheGrid and starts hidden, so nothing is dimmed until a dialog
            // opens.
            this.WindowOverlay = new OverlayFadeAdorner(this.TheGrid){ Visibility = Visibility.Hidden };
            layer.Add(this.WindowOverlay);
            // The dialog manager is resolved from the Caliburn.Micro IoC container, and its
            // changes toggle the overlay.
            this._dialogManager = IoC.Get<IDialogManager>();
            this._dialogManager.IsDialogOpenChanged += OnIsDialogOpenChanged;
        }

        private void OnIsDialogOpenChanged(object sender, EventArgs e)
        {
            var dialogManager = (IDialogManager)sender;
            var isOpen = dialogManager.IsDialogOpen;
            // WindowOverlay is created in OnApplyTemplate before this handler is subscribed, so it
            // is set whenever this runs.
            this.WindowOverlay!.Visibility = isOpen ? Visibility.Visible : Visibility.Hidden;
        }

        private void OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
        }

        private void TopMostPropertyChangedHandler(object sender, EventArgs e)
        {
        }

        private void MainWindowView_OnDragEnter(object sender, DragEventArgs e)
        {
            if(e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                // File-drop data that is not a string array gets the no-drop cursor.
                if(!(e.Data.GetData(DataFormats.FileDrop) is string[] files))
                {
                    e.Effects = DragDropEffects.None;
                    return;
                }

                // Without the expected view model, Effects keeps its current value.
                if(!(this.DataContext is MainWindowViewModel viewModel))
                    return;

                e.Effects = viewModel
                    .CanHandleFiles(files)
                    ? DragDropEffects.Copy
                    : DragDropEffects.None;
            }
        }

        private void MainWindowView_OnDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                if (!(e.Data.GetData(DataFormats.FileDrop) is string[] files))
                    return;

                // File.Exists is false for directories and missing paths, so a dropped folder is
                // filtered out here.
                files = files.Where(File.Exists).ToArray();

                if(!(this.DataContext is MainWindowViewModel viewModel))
                    return;

                // The drop event returns without waiting for the handlers to finish.
                viewModel.HandleFileDropAsync(files).FireAndForgetSafeAsync();
            }
        }
    }
}
