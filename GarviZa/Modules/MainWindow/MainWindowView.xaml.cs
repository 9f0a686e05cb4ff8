/*
 * Code-behind for the main window: it dims the window with a fade overlay while a dialog is open,
 * and turns file drag-and-drop into calls on the view model. The overlay is built once the
 * template is applied, and its visibility then follows the dialog manager's open-state event.
 * Drag-enter asks the view model whether some handler accepts the files, which sets the cursor
 * effect. Drop passes only files that exist on disk to asynchronous handling without awaiting it.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using Caliburn.Micro;
using Gemini.Framework.Adorners;
using Gemini.Framework.Dialogs;
using AdonisUI.Controls;
using Gemini.Framework.Async;
using ELROLIA.Common;
using Util;
using Util.Exceptions;

namespace GarviZa.Modules.MainWindow
{
    /// <summary>
    /// Interaction logic for MainWindowView.xaml
    /// </summary>
    public partial class MainWindowView : AdonisWindow
    {
        private IDialogManager _dialogManager;

        public OverlayFadeAdorner WindowOverlay { get; set; }

        public MainWindowView()
        {
            InitializeComponent();

            MouseLeftButtonDown += OnMouseLeftButtonDown;
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            var adornerLayer = TheAdorner.AdornerLayer;

            WindowOverlay = new OverlayFadeAdorner(TheGrid)
            {
                Visibility = Visibility.Collapsed
            };

            adornerLayer.Add(WindowOverlay);

            _dialogManager = IoC.Get<IDialogManager>();

            _dialogManager.IsDialogOpenChanged += OnIsDialogOpenChanged;
        }

        private void OnIsDialogOpenChanged(object sender, EventArgs e)
        {
            var isDialogOpen = ((IDialogManager) sender).IsDialogOpen;

            // WindowOverlay has a public setter, so it can be cleared after being built; a missing
            // overlay is reported by throwing rather than ignored.
            if (WindowOverlay == null) throw new UnexpectedNullException();
            WindowOverlay.Visibility = isDialogOpen ? Visibility.Visible : Visibility.Collapsed;
        }

        private void OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
        }

        private void TopMostPropertyChangedHandler(object sender, EventArgs e)
        {
        }

        private void MainWindowView_OnDragEnter(object sender, DragEventArgs e)
        {
            // Drags that carry no files are left untouched and keep whatever effect the drag
            // already had.
            if (!e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                return;
            }

            if (!(e.Data.GetData(DataFormats.FileDrop) is string[] files))
            {
                e.Effects = DragDropEffects.None;
                return;
            }

            if (!(DataContext is MainWindowViewModel vm))
            {
                return;
            }

            // Copy when at least one registered drop handler accepts the whole set; otherwise
            // None, which shows the no-drop cursor.
            e.Effects = vm.CanHandleFiles(files)
                ? DragDropEffects.Copy
                : DragDropEffects.None;
        }

        private void MainWindowView_OnDrop(object sender, DragEventArgs e)
        {
            if (!e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                return;
            }

            if (!(e.Data.GetData(DataFormats.FileDrop) is string[] files))
            {
                return;
            }

            // Paths that no longer exist are removed here; a drop where every path is missing
            // still reaches the view model as an empty array.
            files = files.Where(File.Exists).ToArray();

            if (!(DataContext is MainWindowViewModel vm))
            {
                return;
            }

            // The task is started and handed to FireAndForgetSafeAsync, so the drop event returns
            // at once without waiting for handling to finish.
            vm.HandleFileDropAsync(files).FireAndForgetSafeAsync();
        }
    }
}
