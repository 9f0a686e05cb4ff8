/*
 * Computes a rectangle's center. For X 10, Y 20, width 100 and height 50 it gives (60, 45).
 */
using System.Windows;

namespace Gemini.Framework.Layout
{
    public static class RectExtensions
    {
        public static Point GetCenterPoint(this Rect rect)
        {
            return new Point(rect.X + rect.Width / 2, rect.Y + rect.Height / 2);
        }
    }
}
