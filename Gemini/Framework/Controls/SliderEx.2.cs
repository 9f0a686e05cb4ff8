using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Gemini.Framework.Controls
{
    /// <summary>
    /// Slider exposes thumb drag start and end only as protected overrides; these events make them
    /// observable from outside.
    /// </summary>
    public class SliderEx : Slider
    {
        /// <summary>
        /// Occurs when the user starts to drag the slider’s thumb.
        /// </summary>
        public event DragStartedEventHandler ThumbDragStarted;

        /// <summary>
        /// Occurs when the user finishes dragging the slider’s thumb.
        /// </summary>
        public event DragCompletedEventHandler ThumbDragCompleted;

        /// <summary>
        /// Called before the ThumbDragStarted event occurs.
        /// </summary>
        /// <param name="e">The data for the event.</param>
        protected override void OnThumbDragStarted(DragStartedEventArgs e)
        {
            // Subscribers run before the base class handles the drag start.
            ThumbDragStarted?.Invoke(this, e);
            base.OnThumbDragStarted(e);
        }

        /// <summary>
        /// Called before the ThumbDragCompleted event occurs. 
        /// </summary>
        /// <param name="e">The data for the event.</param>
        protected override void OnThumbDragCompleted(DragCompletedEventArgs e)
        {
            // Subscribers run before the base class handles the drag completion.
            ThumbDragCompleted?.Invoke(this, e);
            base.OnThumbDragCompleted(e);
        }
    }
}
