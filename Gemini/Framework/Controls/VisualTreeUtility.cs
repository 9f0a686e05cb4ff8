/*
 * Walks up the visual tree to the nearest ancestor of type T, never returning the starting node
 * itself. It returns null at the root, or as soon as a node that is not a Visual is reached.
 */
using System.Windows;
using System.Windows.Media;
using NullGuard;

namespace Gemini.Framework.Controls
{
    public class VisualTreeUtility
    {
        [return: AllowNull]
        public static T FindParent<T>(DependencyObject child) where T : DependencyObject
        {
            while (true)
            {
                if (!(child is Visual))
                    return null;

                var parentObject = VisualTreeHelper.GetParent(child);
                if (parentObject == null)
                    return null;

                var parent = parentObject as T;
                if (parent != null)
                    return parent;

                child = parentObject;
            }
        }
    }
}
