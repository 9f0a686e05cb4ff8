/*
 * Border that, per axis, rounds its measured size up to a whole multiple of a snap step and then
 * subtracts a trim amount. All four dependency properties default to 0, which leaves snapping and
 * trimming off, and changing any of them re-runs measure, arrange and render. MeasureOverride
 * first measures the content normally, adjusts height and width, and clamps them to the space
 * offered. It measures the content again only when the result is smaller than what the content
 * asked for.
 */
using System.Windows;
using System.Windows.Controls;

namespace Gemini.Framework.Controls
{
    public class SizeSnappingBorder : Border
    {
        public static readonly DependencyProperty WidthSnapProperty =
            DependencyProperty.Register("WidthSnap", typeof(double), typeof(SizeSnappingBorder),
                new FrameworkPropertyMetadata(0d, FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange | FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty HeightSnapProperty =
            DependencyProperty.Register("HeightSnap", typeof(double), typeof(SizeSnappingBorder),
                new FrameworkPropertyMetadata(0d, FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange | FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty TrimWidthProperty =
            DependencyProperty.Register("TrimWidth", typeof(double), typeof(SizeSnappingBorder),
                new FrameworkPropertyMetadata(0d, FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange | FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty TrimHeightProperty =
            DependencyProperty.Register("TrimHeight", typeof(double), typeof(SizeSnappingBorder),
                new FrameworkPropertyMetadata(0d, FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange | FrameworkPropertyMetadataOptions.AffectsRender));

        public double WidthSnap
        {
            get { return (double)GetValue(WidthSnapProperty); }
            set { SetValue(WidthSnapProperty, value); }
        }

        public double HeightSnap
        {
            get { return (double)GetValue(HeightSnapProperty); }
            set { SetValue(HeightSnapProperty, value); }
        }

        public double TrimWidth
        {
            get { return (double)GetValue(TrimWidthProperty); }
            set { SetValue(TrimWidthProperty, value); }
        }

        public double TrimHeight
        {
            get { return (double)GetValue(TrimHeightProperty); }
            set { SetValue(TrimHeightProperty, value); }
        }

        static SizeSnappingBorder()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SizeSnappingBorder), new FrameworkPropertyMetadata(typeof(SizeSnappingBorder)));
        }

        protected override Size MeasureOverride(Size availableSize)
        {
            var desiredSize = base.MeasureOverride(availableSize);

            var height = desiredSize.Height;
            var width = desiredSize.Width;

            // Example: desired height 37 with HeightSnap 10 gives remainder 7, so height becomes
            // 40, and TrimHeight 2 then leaves 38. The remainder is computed before the HeightSnap
            // > 0 test but is only used once that test passes.
            var heightRemainder = height % HeightSnap;
            if (HeightSnap > 0 && heightRemainder > 0)
            {
                height += HeightSnap - heightRemainder;
            }

            // Trim applies even when no snapping happened, and the result is floored at 0 so a
            // large trim cannot produce a negative size.
            height -= TrimHeight;
            if (height < 0)
            {
                height = 0;
            }

            if (WidthSnap > 0 && (width % WidthSnap) > 0)
            {
                width += WidthSnap - width % WidthSnap;
            }

            width -= TrimWidth;
            if (width < 0)
            {
                width = 0;
            }

            // An infinite available size means unconstrained, so only finite limits clamp; without
            // this step, snapping could ask for more than the parent offers.
            if (availableSize.Width < double.PositiveInfinity)
            {
                width = System.Math.Min(width, availableSize.Width);
            }

            if (availableSize.Height < double.PositiveInfinity)
            {
                height = System.Math.Min(height, availableSize.Height);
            }

            var newSize = new Size(width, height);

            // When snapping, trimming or clamping made the size smaller than the content wanted,
            // the content is measured again at the reduced size, and that measurement is returned
            // in place of the computed size.
            if (desiredSize.Height > height || desiredSize.Width > width)
            {
                newSize = base.MeasureOverride(newSize);
            }

            return newSize;
        }
    }
}
