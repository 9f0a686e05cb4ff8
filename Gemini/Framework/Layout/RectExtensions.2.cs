/*
 * Adds GetCenterPoint to WPF Rect: a rect at (10, 20) sized 100 by 50 gives (10 + 50, 20 + 25) =
 * (60, 45).
 */
using System.Windows;
using JetBrains.Annotations;

namespace Gemini.Framework.Layout
{
    [UsedImplicitly]
    public static class RectExtensions
    {
        [UsedImplicitly]
        public static Point GetCenterPoint(this Rect rect) =>
            new Point(rect.X + (rect.Width/2), rect.Y + (rect.Height/2));
    }
}
