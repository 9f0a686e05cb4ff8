using System.Windows;
using System.Windows.Media;

namespace GraphEditor;

public static class DependencyObjectExtensions
{
    /// <summary>
    /// Walks up the visual tree and returns the nearest ancestor of type T. The child itself is
    /// never returned, and the result is null when no ancestor matches.
    /// </summary>
    public static T? FindParent<T>(this DependencyObject child) where T : DependencyObject
    {
        ArgumentNullException.ThrowIfNull(child);

        // get parent item
        DependencyObject? parentObject = VisualTreeHelper.GetParent(child);

        // we've reached the end of the tree
        if (parentObject is null)
            return null;

        // check if the parent matches the type we're looking for
        if (parentObject is T parent)
            return parent;

        return FindParent<T>(parentObject);
    }
}
