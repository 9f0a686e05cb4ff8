// Stand-in for AvalonDock.Controls' visual tree helper: every descendant of the given type, depth first.
using System.Windows;
using System.Windows.Media;

namespace AvalonDock.Controls;

public static class Extensions
{
    public static IEnumerable<T> FindVisualChildren<T>(this DependencyObject depObj) where T : DependencyObject
    {
        for (var i = 0; i < VisualTreeHelper.GetChildrenCount(depObj); i++)
        {
            var child = VisualTreeHelper.GetChild(depObj, i);
            if (child is T found)
                yield return found;
            foreach (var childOfChild in child.FindVisualChildren<T>())
                yield return childOfChild;
        }
    }
}
