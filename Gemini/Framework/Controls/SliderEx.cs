/*
 * Slider that exposes thumb drag start and completion as public events, raised before the base
 * handler runs, so callers can react to a drag without subclassing.
 */
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Gemini.Framework.Controls
{
    public class SliderEx : Slider
    {
        public event DragStartedEventHandler ThumbDragStarted;
        public event DragCompletedEventHandler ThumbDragCompleted;

        protected override void OnThumbDragStarted(DragStartedEventArgs e)
        {
            ThumbDragStarted?.Invoke(this, e);

            base.OnThumbDragStarted(e);
        }

        protected override void OnThumbDragCompleted(DragCompletedEventArgs e)
        {
            ThumbDragCompleted?.Invoke(this, e);

            base.OnThumbDragCompleted(e);
        }
    }
}
