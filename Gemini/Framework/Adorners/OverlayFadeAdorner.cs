/*
 * Dims the adorned element by drawing a translucent black rectangle over all of it. The overlay is
 * sized from the element's current ActualWidth and ActualHeight each time it renders, so it
 * follows the element's layout size.
 */
using System.Windows;
using System.Windows.Media;

namespace Gemini.Framework.Adorners
{
    using elrolia.Util.Annotations;
    public class OverlayFadeAdorner : System.Windows.Documents.Adorner
    {
        [NotNullAttribute]
        private readonly FrameworkElement ui;

        [NotNullAttribute]
        public FrameworkElement Element => ui;

        public OverlayFadeAdorner([NotNullAttribute] FrameworkElement element)
            : base(element)
        {
            if (element == null) throw new System.ArgumentNullException(nameof(element));

            ui = element;
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            var rect = new Rect(0, 0, Element.ActualWidth, Element.ActualHeight);
            // Alpha 136 of 255 makes the black about 53% opaque, so the element stays faintly
            // visible.
            var color = Color.FromArgb(136, 0, 0, 0);
            var brush = new SolidColorBrush(color);

            drawingContext.DrawRectangle(brush, new Pen(brush, 0), rect);
        }
    }
}
