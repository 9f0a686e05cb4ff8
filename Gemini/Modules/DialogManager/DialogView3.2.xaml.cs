/*
 * Code-behind for a window that hosts one dialog, with that dialog as its DataContext. A fade
 * overlay adorner over WindowBorder dims the window while its dialog is still open but another
 * dialog sits above it in the dialog manager's list. RefreshOverlay works this out again on every
 * DialogsChanged event and whenever the window is activated or deactivated. The title bar drags
 * the window, and every instance shows the entry program's icon, which is loaded once for the
 * whole type.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Caliburn.Micro;
using Gemini.Framework.Adorners;
using Gemini.Framework.Dialogs;
using NullGuard;
using Image = System.Windows.Controls.Image;

namespace Gemini.Modules.DialogManager
{
    public partial class DialogView3
    {
        IDialogManager? _dialogManager;

        static readonly BitmapSource? ApplicationIcon = GetApplicationIcon();

        [AllowNull]
        public OverlayFadeAdorner WindowOverlay { get; set; }

        public DialogView3()
        {
            InitializeComponent();

            IconImage.Source = ApplicationIcon!;
        }

        /// <summary>
        /// The overlay starts collapsed, and only RefreshOverlay changes its visibility; the
        /// DialogsChanged handler is removed when the window closes, so the manager stops calling
        /// into a closed view.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            var adornerLayer = TheAdorner.AdornerLayer;
            WindowOverlay = new OverlayFadeAdorner(WindowBorder) {Visibility = Visibility.Collapsed};
            adornerLayer.Add(WindowOverlay);

            _dialogManager = IoC.Get<IDialogManager>();
            _dialogManager.DialogsChanged += DialogManagerOnDialogsChanged;

            Closed += (_, _) => _dialogManager.DialogsChanged -= DialogManagerOnDialogsChanged;
            Activated += (_, _) => RefreshOverlay();
            Deactivated += (_, _) => RefreshOverlay();
        }

        void DialogManagerOnDialogsChanged(object sender, EventArgs e)
        {
            RefreshOverlay();
        }

        /// <summary>
        /// With dialogs A then B open, A's window gets a visible overlay and B's overlay stays
        /// hidden; a window whose dialog is not in the list, or that has no manager yet, keeps its
        /// overlay hidden.
        /// </summary>
        void RefreshOverlay()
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

                return;
            }
            
            if (WindowOverlay != null) 
                WindowOverlay.Visibility = _dialogManager.CurrentDialog == DataContext
                    ? Visibility.Hidden
                    : Visibility.Visible;
        }

        void TitleBarBorderOnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }

        /// <summary>
        /// Returns null when there is no entry assembly or when no icon can be extracted;
        /// Int32Rect.Empty converts the whole icon.
        /// </summary>
        static BitmapSource? GetApplicationIcon()
        {
            var entryAssembly = Assembly.GetEntryAssembly()?.ManifestModule.FullyQualifiedName;

            if (entryAssembly == null)
                return null;

            var sysIcon = System.Drawing.Icon.ExtractAssociatedIcon(entryAssembly);

            if (sysIcon == null)
                return null;
            
            return Imaging.CreateBitmapSourceFromHIcon(sysIcon.Handle, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
        }

        void FrameworkElement_OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            CenterWindow();
        }

        void CenterWindow()
        {
        }
    }
}
