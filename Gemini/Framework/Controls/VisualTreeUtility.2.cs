/*
 * Walks up the visual tree from an element and returns the nearest ancestor of type T, never the
 * starting element itself. The walk returns null when the root is reached or when a non-Visual is
 * hit.
 */
using System;
using System.Windows;
using System.Windows.Media;

namespace Gemini.Framework.Controls
{
    public class VisualTreeUtility
    {
        public static T FindParent<T>(DependencyObject child)
            where T : DependencyObject
        {
            if (child == null ) throw new ArgumentNullException("child", "[NullGuard] child is null.");
            // A non-Visual start, or a parent that is not a Visual (such as a 3D element), ends
            // the walk with null.
            while(child is Visual)
            {
                DependencyObject parent = VisualTreeHelper.GetParent(child);
                if (parent == null)
                    return null;

                T parentVisualType = parent as T;
                if (parentVisualType != null)
                    return parentVisualType;

                child = parent;
            }
            return null;
        }
    }
}
