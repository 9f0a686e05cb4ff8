/*
 * Provides a templated content control for a logic block, exposing brushes, header text and a
 * corner radius. From that radius it derives read-only radii for three regions: the input side,
 * the output side and the header. Whenever the template is applied, or CornerRadius or
 * HeaderVisibility changes, UpdateCorners splits CornerRadius among the three. With a visible
 * header, the header takes the top corners while the input and output sides take the bottom-left
 * and bottom-right. Otherwise the header gets no rounding and the sides take the full left and
 * right edges.
 */
using System.Windows;
using System.Windows.Controls;

namespace GarviZa.Modules.LogicEditor.Controls
{
    public class LogicBlockControl : ContentControl
    {
        /// <summary>
        /// Default for every corner; the read-only defaults below are built from it to match what
        /// UpdateCorners produces with a visible header.
        /// </summary>
        private const double DefaultCornerRadius = 1.0;

        public static readonly DependencyProperty ConnectorsBackgroundProperty =
            DependencyProperty.Register("ConnectorsBackground", typeof(System.Windows.Media.Brush),
                typeof(LogicBlockControl), new PropertyMetadata(null));

        public System.Windows.Media.Brush ConnectorsBackground
        {
            get { return (System.Windows.Media.Brush)GetValue(ConnectorsBackgroundProperty); }
            set { SetValue(ConnectorsBackgroundProperty, value); }
        }

        public static readonly DependencyProperty CornerRadiusProperty =
            DependencyProperty.Register("CornerRadius", typeof(CornerRadius),
                typeof(LogicBlockControl), new PropertyMetadata(new CornerRadius(DefaultCornerRadius),
                    OnCornerRadiusChanged));

        public CornerRadius CornerRadius
        {
            get { return (CornerRadius)GetValue(CornerRadiusProperty); }
            set { SetValue(CornerRadiusProperty, value); }
        }

        /// <summary>
        /// Only code holding this private key can set the value, either UpdateCorners or a subclass
        /// through the protected setter, so bindings and styles can read it but not write it.
        /// </summary>
        private static readonly DependencyPropertyKey InputCornerRadiusPropertyKey =
            DependencyProperty.RegisterReadOnly("InputCornerRadius", typeof(CornerRadius),
                 typeof(LogicBlockControl), new PropertyMetadata(
                     new CornerRadius(0, 0, 0, DefaultCornerRadius)));

        public static readonly DependencyProperty InputCornerRadiusProperty =
            InputCornerRadiusPropertyKey.DependencyProperty;

        public CornerRadius InputCornerRadius
        {
            get { return (CornerRadius)GetValue(InputCornerRadiusProperty); }
            protected set { SetValue(InputCornerRadiusPropertyKey, value); }
        }

        private static readonly DependencyPropertyKey OutputCornerRadiusPropertyKey =
            DependencyProperty.RegisterReadOnly("OutputCornerRadius", typeof(CornerRadius),
                 typeof(LogicBlockControl), new PropertyMetadata(
                     new CornerRadius(0, 0, DefaultCornerRadius, 0)));

        public static readonly DependencyProperty OutputCornerRadiusProperty =
            OutputCornerRadiusPropertyKey.DependencyProperty;

        public CornerRadius OutputCornerRadius
        {
            get { return (CornerRadius)GetValue(OutputCornerRadiusProperty); }
            protected set { SetValue(OutputCornerRadiusPropertyKey, value); }
        }

        private static readonly DependencyPropertyKey HeaderCornerRadiusPropertyKey =
            DependencyProperty.RegisterReadOnly("HeaderCornerRadius", typeof(CornerRadius),
                 typeof(LogicBlockControl), new PropertyMetadata(new CornerRadius(DefaultCornerRadius, DefaultCornerRadius, 0, 0)));

        public static readonly DependencyProperty HeaderCornerRadiusProperty =
            HeaderCornerRadiusPropertyKey.DependencyProperty;

        public CornerRadius HeaderCornerRadius
        {
            get { return (CornerRadius)GetValue(HeaderCornerRadiusProperty); }
            set { SetValue(HeaderCornerRadiusPropertyKey, value); }
        }

        public static readonly DependencyProperty HeaderProperty =
            DependencyProperty.Register("Header", typeof(string),
                typeof(LogicBlockControl), new PropertyMetadata(null));

        public string Header
        {
            get { return (string)GetValue(HeaderProperty); }
            set { SetValue(HeaderProperty, value); }
        }

        public static readonly DependencyProperty HeaderBackgroundProperty =
            DependencyProperty.Register("HeaderBackground", typeof(System.Windows.Media.Brush),
                typeof(LogicBlockControl), new PropertyMetadata(null));

        public System.Windows.Media.Brush HeaderBackground
        {
            get { return (System.Windows.Media.Brush)GetValue(HeaderBackgroundProperty); }
            set { SetValue(HeaderBackgroundProperty, value); }
        }

        /// <summary>
        /// Defaults to Visible, which is the case the read-only radius defaults assume.
        /// </summary>
        public static readonly DependencyProperty HeaderVisibilityProperty =
            DependencyProperty.Register("HeaderVisibility", typeof(Visibility),
                typeof(LogicBlockControl), new PropertyMetadata(Visibility.Visible,
                    OnHeaderVisibilityChanged));

        public Visibility HeaderVisibility
        {
            get { return (Visibility)GetValue(HeaderVisibilityProperty); }
            set { SetValue(HeaderVisibilityProperty, value); }
        }

        /// <summary>
        /// Header text defaults to a white brush unless a style or caller sets another.
        /// </summary>
        public static readonly DependencyProperty HeaderForegroundProperty =
            DependencyProperty.Register("HeaderForeground", typeof(System.Windows.Media.Brush),
                typeof(LogicBlockControl), new PropertyMetadata(System.Windows.Media.Brushes.White));

        public System.Windows.Media.Brush HeaderForeground
        {
            get { return (System.Windows.Media.Brush)GetValue(HeaderForegroundProperty); }
            set { SetValue(HeaderForegroundProperty, value); }
        }

        /// <summary>
        /// Points the default style key at this type, so WPF looks up the control's own default
        /// style and template in the theme resources.
        /// </summary>
        static LogicBlockControl()
        {
            DefaultStyleKeyProperty.OverrideMetadata(
                typeof(LogicBlockControl),
                new FrameworkPropertyMetadata(typeof(LogicBlockControl)));
        }

        /// <summary>
        /// Recomputes the radii once the template is applied, so they match the current
        /// CornerRadius and HeaderVisibility even if neither changed since construction.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            UpdateCorners();
        }

        private void UpdateCorners()
        {
            if (HeaderVisibility == Visibility.Visible)
            {
                // Example: CornerRadius (4,4,4,4) with a visible header gives input (0,0,0,4),
                // output (0,0,4,0) and header (4,4,0,0), in top-left, top-right, bottom-right,
                // bottom-left order.
                InputCornerRadius = new CornerRadius(0, 0, 0, CornerRadius.BottomLeft);
                OutputCornerRadius = new CornerRadius(0, 0, CornerRadius.BottomRight, 0);
                HeaderCornerRadius = new CornerRadius(CornerRadius.TopLeft, CornerRadius.TopRight, 0, 0);
            }
            else
            {
                // Example: with the header hidden and CornerRadius (4,4,4,4), input becomes
                // (4,0,0,4) covering both left corners, output becomes (0,4,4,0) and the header
                // gets (0,0,0,0).
                InputCornerRadius = new CornerRadius(CornerRadius.TopLeft, 0, 0, CornerRadius.BottomLeft);
                OutputCornerRadius = new CornerRadius(0, CornerRadius.TopRight, CornerRadius.BottomRight, 0);
                HeaderCornerRadius = new CornerRadius(0);
            }
        }

        private static void OnHeaderVisibilityChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The cast holds because this callback is registered only in this type's property
            // metadata.
            var ctrl = (LogicBlockControl)d;
            ctrl.UpdateCorners();
        }

        private static void OnCornerRadiusChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Same cast reasoning; any change to CornerRadius redistributes all three derived
            // radii.
            var ctrl = (LogicBlockControl)d;
            ctrl.UpdateCorners();
        }
    }
}
