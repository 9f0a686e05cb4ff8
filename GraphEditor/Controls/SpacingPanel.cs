/*
 * Lays children out in a single column. Measure gives each child the full width and unlimited
 * height, takes the widest child as the panel width and sums a per-child height. Arrange places
 * children top to bottom using the same height rule.
 */
namespace GraphEditor.Controls;

using System;
using System.Windows;
using System.Windows.Controls;

/// <summary>
/// Stacks its children vertically; when Spacing is set, each child gets that height.
/// </summary>
public class SpacingPanel : Panel
{
    public double Spacing
    {
        get => (double)GetValue(SpacingProperty);
        set => SetValue(SpacingProperty, value);
    }

    public static readonly DependencyProperty SpacingProperty =
        DependencyProperty.Register(nameof(Spacing), typeof(double), typeof(SpacingPanel),
            new FrameworkPropertyMetadata(0.0,
                FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange));

    protected override Size MeasureOverride(Size constraint)
    {
        Size measuredSize;
        measuredSize = new Size();

        // Infinite height lets each child report its natural height. Example: three children with
        // Spacing 24 measure 72 high regardless of their own heights; with Spacing 0 or below,
        // their desired heights are summed.
        var childConstraint = new Size(constraint.Width, double.PositiveInfinity);

        foreach (UIElement child in Children)
        {
            child.Measure(childConstraint);
            Size childSize = child.DesiredSize;

            measuredSize.Width = Math.Max(measuredSize.Width, childSize.Width);

            double height = childSize.Height;
            if (Spacing > 0.0)
            {
                height = Spacing;
            }

            measuredSize.Height += height;
        }

        return measuredSize;
    }

    protected override Size ArrangeOverride(Size arrangeBounds)
    {
        var newBounds = new Rect(arrangeBounds);
        double lastHeight = 0.0;

        for (int i = 0; i < Children.Count; ++i)
        {
            UIElement child = Children[i];

            // Each slot starts where the previous slot ended, beginning at the top of the arranged
            // bounds.
            newBounds.Y += lastHeight;

            lastHeight = child.DesiredSize.Height;
            if (Spacing > 0.0)
            {
                lastHeight = Spacing;
            }

            newBounds.Height = lastHeight;

            // Uses the larger of the panel width and the child width, so a wide child can extend
            // past the panel's right edge.
            newBounds.Width = Math.Max(arrangeBounds.Width, child.DesiredSize.Width);
            child.Arrange(newBounds);
        }

        return arrangeBounds;
    }
}
