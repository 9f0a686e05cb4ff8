using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace GraphEditor.Controls;

/// <summary>
/// Shows its content scaled by ContentScale and shifted so that the content point (ContentOffsetX,
/// ContentOffsetY) sits at its top-left corner. It fills the space it is given and lays its
/// content out at the content's own size. Points passed in are in content coordinates.
/// </summary>
public class ZoomAndPanControl : ContentControl
{
    public static readonly DependencyProperty ContentScaleProperty =
        DependencyProperty.Register(nameof(ContentScale), typeof(double), typeof(ZoomAndPanControl),
            new FrameworkPropertyMetadata(1.0, OnTransformPropertyChanged));

    public static readonly DependencyProperty ContentOffsetXProperty =
        DependencyProperty.Register(nameof(ContentOffsetX), typeof(double), typeof(ZoomAndPanControl),
            new FrameworkPropertyMetadata(0.0, OnTransformPropertyChanged));

    public static readonly DependencyProperty ContentOffsetYProperty =
        DependencyProperty.Register(nameof(ContentOffsetY), typeof(double), typeof(ZoomAndPanControl),
            new FrameworkPropertyMetadata(0.0, OnTransformPropertyChanged));

    private const double MinContentScale = 0.01;
    private const double MaxContentScale = 10.0;
    private static readonly Duration AnimationDuration = TimeSpan.FromSeconds(0.4);

    private readonly ScaleTransform _scaleTransform = new();
    private readonly TranslateTransform _offsetTransform = new();

    public double ContentScale
    {
        get => (double)GetValue(ContentScaleProperty);
        set => SetValue(ContentScaleProperty, value);
    }

    public double ContentOffsetX
    {
        get => (double)GetValue(ContentOffsetXProperty);
        set => SetValue(ContentOffsetXProperty, value);
    }

    public double ContentOffsetY
    {
        get => (double)GetValue(ContentOffsetYProperty);
        set => SetValue(ContentOffsetYProperty, value);
    }

    /// <summary>
    /// The visible area measured in content coordinates.
    /// </summary>
    public double ContentViewportWidth => ActualWidth / ContentScale;

    public double ContentViewportHeight => ActualHeight / ContentScale;

    private static void OnTransformPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var control = (ZoomAndPanControl)d;
        control._scaleTransform.ScaleX = control._scaleTransform.ScaleY = control.ContentScale;
        control._offsetTransform.X = -control.ContentOffsetX;
        control._offsetTransform.Y = -control.ContentOffsetY;
    }

    public override void OnApplyTemplate()
    {
        base.OnApplyTemplate();

        // The offset is applied in content coordinates, then the result is scaled.
        if (VisualChildrenCount > 0 && GetVisualChild(0) is UIElement content)
        {
            content.RenderTransform = new TransformGroup { Children = { _offsetTransform, _scaleTransform } };
        }
    }

    protected override Size MeasureOverride(Size constraint)
    {
        base.MeasureOverride(new Size(double.PositiveInfinity, double.PositiveInfinity));

        return new Size(double.IsInfinity(constraint.Width) ? 0 : constraint.Width,
            double.IsInfinity(constraint.Height) ? 0 : constraint.Height);
    }

    protected override Size ArrangeOverride(Size arrangeBounds)
    {
        if (VisualChildrenCount > 0 && GetVisualChild(0) is UIElement content)
        {
            content.Arrange(new Rect(content.DesiredSize));
        }

        return arrangeBounds;
    }

    /// <summary>
    /// The whole area takes the mouse, also where no content is drawn, so zooming and panning work
    /// everywhere in it.
    /// </summary>
    protected override HitTestResult? HitTestCore(PointHitTestParameters hitTestParameters)
    {
        return new Rect(RenderSize).Contains(hitTestParameters.HitPoint)
            ? new PointHitTestResult(this, hitTestParameters.HitPoint)
            : null;
    }

    /// <summary>
    /// Zooms so that the content point under contentZoomFocus stays where it is on screen.
    /// </summary>
    public void ZoomAboutPoint(double newContentScale, Point contentZoomFocus)
    {
        newContentScale = Math.Clamp(newContentScale, MinContentScale, MaxContentScale);

        Vector screenOffset = (contentZoomFocus - new Point(ContentOffsetX, ContentOffsetY)) * ContentScale;
        Point newOffset = contentZoomFocus - screenOffset / newContentScale;

        SetZoom(newContentScale, newOffset, false);
    }

    /// <summary>
    /// Fits the content rectangle into the visible area and centres it.
    /// </summary>
    public void ZoomTo(Rect contentRect)
    {
        ZoomToCenter(FitScale(contentRect), CenterOf(contentRect), false);
    }

    public void AnimatedZoomTo(Rect contentRect)
    {
        ZoomToCenter(FitScale(contentRect), CenterOf(contentRect), true);
    }

    /// <summary>
    /// Zooms to the scale with the content point contentCenter in the middle of the visible area.
    /// </summary>
    public void AnimatedZoomTo(double contentScale, Point contentCenter)
    {
        ZoomToCenter(contentScale, contentCenter, true);
    }

    private double FitScale(Rect contentRect)
    {
        return Math.Min(ActualWidth / contentRect.Width, ActualHeight / contentRect.Height);
    }

    private static Point CenterOf(Rect rect)
    {
        return new Point(rect.X + rect.Width / 2, rect.Y + rect.Height / 2);
    }

    private void ZoomToCenter(double contentScale, Point contentCenter, bool animate)
    {
        contentScale = Math.Clamp(contentScale, MinContentScale, MaxContentScale);

        var offset = new Point(contentCenter.X - ActualWidth / contentScale / 2,
            contentCenter.Y - ActualHeight / contentScale / 2);

        SetZoom(contentScale, offset, animate);
    }

    private void SetZoom(double contentScale, Point offset, bool animate)
    {
        SetAnimated(ContentScaleProperty, contentScale, animate);
        SetAnimated(ContentOffsetXProperty, offset.X, animate);
        SetAnimated(ContentOffsetYProperty, offset.Y, animate);
    }

    /// <summary>
    /// Sets the value at once; when animated, the shown value moves there from the current one, and
    /// the set value holds once the animation ends.
    /// </summary>
    private void SetAnimated(DependencyProperty property, double value, bool animate)
    {
        var from = (double)GetValue(property);

        // Stops a running animation so that the new value shows.
        BeginAnimation(property, null);
        SetValue(property, value);

        if (animate)
        {
            BeginAnimation(property, new DoubleAnimation(from, value, AnimationDuration) { FillBehavior = FillBehavior.Stop });
        }
    }
}
