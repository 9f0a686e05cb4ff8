/*
 * Border that rounds its measured size up to the next multiple of WidthSnap or HeightSnap,
 * subtracts TrimWidth or TrimHeight, clamps at zero, then caps the result at the available size.
 * All four values are dependency properties defaulting to 0, which turns snapping and trimming
 * off. Because they affect measure and arrange, changing any of them triggers a new layout pass.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Gemini.Framework.Controls
{
    public class SizeSnappingBorder : Border
    {
        public static readonly DependencyProperty WidthSnapProperty;
        public static readonly DependencyProperty HeightSnapProperty;
        public static readonly DependencyProperty TrimWidthProperty;
        public static readonly DependencyProperty TrimHeightProperty;

        public double WidthSnap
        {
            get { return (double) GetValue(WidthSnapProperty); }
            set { SetValue(WidthSnapProperty, value); }
        }

        public double HeightSnap
        {
            get { return (double) GetValue(HeightSnapProperty); }
            set { SetValue(HeightSnapProperty, value); }
        }

        public double TrimWidth
        {
            get { return (double) GetValue(TrimWidthProperty); }
            set { SetValue(TrimWidthProperty, value); }
        }

        public double TrimHeight
        {
            get { return (double) GetValue(TrimHeightProperty); }
            set { SetValue(TrimHeightProperty, value); }
        }

        static SizeSnappingBorder()
        {
            WidthSnapProperty = DependencyProperty.Register("WidthSnap",
                typeof(double), typeof(SizeSnappingBorder), new FrameworkPropertyMetadata(0.0,
                    FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange | FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

            HeightSnapProperty = DependencyProperty.Register("HeightSnap",
                typeof(double), typeof(SizeSnappingBorder), new FrameworkPropertyMetadata(0.0,
                    FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange | FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));


            TrimWidthProperty = DependencyProperty.Register("TrimWidth",
                typeof(double), typeof(SizeSnappingBorder), new FrameworkPropertyMetadata(0.0,
                    FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange | FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

            TrimHeightProperty = DependencyProperty.Register("TrimHeight",
                typeof(double), typeof(SizeSnappingBorder), new FrameworkPropertyMetadata(0.0,
                    FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange | FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

            // Lets a style keyed on the SizeSnappingBorder type apply, instead of Border's default
            // style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SizeSnappingBorder), new FrameworkPropertyMetadata(typeof(SizeSnappingBorder)));
        }

        protected override Size MeasureOverride(Size availableSize)
        {
            // The base Border measure supplies the child's natural size; snapping starts from
            // that.
            Size desiredSize = base.MeasureOverride(availableSize);
            double newHeight = desiredSize.Height;
            double newWidth = desiredSize.Width;

            // For doubles x % 0 is NaN, so with HeightSnap at 0 heightMod is NaN, but the
            // HeightSnap > 0 test skips rounding. Example: desired height 47, HeightSnap 10 gives
            // heightMod 7 and newHeight 47 + 10 - 7 = 50.
            double heightMod = desiredSize.Height % HeightSnap;
            if (HeightSnap > 0 && heightMod % HeightSnap > 0)
            {
                newHeight = newHeight + HeightSnap - heightMod;
            }
            // Trimming comes after snapping: 50 with TrimHeight 2 gives 48. Larger trims are
            // clamped to 0 on the next line.
            newHeight -= TrimHeight;
            if (newHeight < 0) newHeight = 0;


            // Same rounding for width: desired 30, WidthSnap 16 gives 30 % 16 = 14 and newWidth 30
            // + 16 - 14 = 32. An exact multiple such as 32 stays as it is.
            if (WidthSnap > 0 && ((desiredSize.Width % WidthSnap) > 0))
            {
                newWidth = (newWidth + WidthSnap) - (desiredSize.Width % WidthSnap);
            }
            newWidth -= TrimWidth;
            if (newWidth < 0) newWidth = 0;


            // An infinite available size means unconstrained, so capping only applies to finite
            // limits. A snapped height of 48 with 40 available becomes 40.
            if (availableSize.Width < double.PositiveInfinity)
            {
                newWidth = Math.Min(newWidth, availableSize.Width);
            }
            if (availableSize.Height < double.PositiveInfinity)
            {
                newHeight = Math.Min(newHeight, availableSize.Height);
            }


            var newSize = new Size(newWidth, newHeight);

            // When snapping, trimming or capping shrank either dimension below the child's natural
            // size, the base measure runs again with the smaller size, so the child is measured
            // against the space it will actually get.
            if (desiredSize.Height > newHeight || desiredSize.Width > newWidth)
            {
                Size testSize = base.MeasureOverride(newSize);

            }
            return newSize;
        }
    }
}
