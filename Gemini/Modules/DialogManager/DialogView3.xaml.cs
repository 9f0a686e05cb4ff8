/*
 * Code-behind for a dialog window that dims itself with an overlay adorner whenever its dialog is
 * open but not the topmost one. Once its template is applied it subscribes to the dialog manager's
 * DialogsChanged and re-checks the overlay on that event and on activation and deactivation,
 * unsubscribing when the window closes. It also shows the entry executable's icon and lets the
 * title bar drag the window.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Caliburn.Micro;
using Gemini.Framework.Adorners;
using Gemini.Framework.Dialogs;
using Gemini.Framework.Util;
using Microsoft.Win32;
using Icon = System.Drawing.Icon;

namespace Gemini.Modules.DialogManager
{
    public partial class DialogView3 : Window
    {
        /// <summary>
        /// Computed once for the type and shared by every instance; null when there is no entry
        /// assembly or no icon.
        /// </summary>
        private static readonly BitmapSource? ApplicationIcon = GetApplicationIcon();
        private IDialogManager? _dialogManager;

        public DialogView3()
        {
            InitializeComponent();

            IconImage.Source = ApplicationIcon;
        }

        public OverlayFadeAdorner? WindowOverlay { get; set; }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            var adorner = TheAdorner.AdornerLayer;
            // Starts collapsed, so nothing is dimmed until RefreshOverlay decides.
            WindowOverlay = new OverlayFadeAdorner(WindowBorder)
            {
                Visibility = Visibility.Collapsed
            };
            adorner.Add(WindowOverlay);

            _dialogManager = IoC.Get<IDialogManager>();
            _dialogManager.DialogsChanged += DialogManagerOnDialogsChanged;

            Closed += (_, _) =>
            {
                _dialogManager.DialogsChanged -= DialogManagerOnDialogsChanged;
            };
            
            Activated += (_, _) => RefreshOverlay();
            Deactivated += (_, _) => RefreshOverlay();
        }
        
        private void DialogManagerOnDialogsChanged(object? sender, EventArgs e)
        {
            RefreshOverlay();
        }
        
        /// <summary>
        /// Shows the overlay only when this window's DataContext is one of the open dialogs and not
        /// the current one. With dialogs [A, B] open, A's window is dimmed and B's is not; a
        /// DataContext that is not an IDialog never matches, so its overlay stays hidden.
        /// </summary>
        private void RefreshOverlay()
        {
            if (_dialogManager == null)
            {
                if (WindowOverlay != null)
                    WindowOverlay.Visibility = Visibility.Hidden;
                return;
            }
            
            if (!_dialogManager.CurrentDialogs.Contains(DataContext as IDialog))
            {
                if (WindowOverlay != null)
                    WindowOverlay.Visibility = Visibility.Hidden;
            }
            else
            {
                if (WindowOverlay != null)
                    WindowOverlay.Visibility = _dialogManager.CurrentDialog == DataContext ? Visibility.Hidden : Visibility.Visible;
            }
        }

        private void TitleBarBorderOnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Lets the window be dragged by its custom title bar; DragMove needs the left button
            // held down.
            DragMove();
        }

        private static BitmapSource? GetApplicationIcon()
        {
            var module = System.Reflection.Assembly.GetEntryAssembly()?.ManifestModule;
            var file = module?.FullyQualifiedName;
            if (file == null)
                return null;

            Icon? icon = System.Drawing.Icon.ExtractAssociatedIcon(file);
            // Converts the native icon handle to a WPF bitmap at the icon's own size.
            return icon == null ? null : Imaging.CreateBitmapSourceFromHIcon(icon.Handle, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
        }

        private void FrameworkElement_OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            CenterWindow();
        }

        private void CenterWindow()
        {
        }
    }
}
