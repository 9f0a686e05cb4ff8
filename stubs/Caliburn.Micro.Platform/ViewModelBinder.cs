// Stand-in for Caliburn.Micro's WPF ViewModelBinder and its action convention: binding a located view to its model
// sets the DataContext and attaches the view (IViewAware). A Button or MenuItem whose x:Name is a method name calls
// that method when clicked, on the first DataContext up the tree that has it (so inside an item template the item
// or a parent model), with parameters filled by MessageBinder (e.g. the item); a Can<Name> property of that target
// guards IsEnabled, a Can<Name> method is asked before the call.
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Media;

namespace Caliburn.Micro;

public static class ViewModelBinder
{
    static ViewModelBinder()
    {
        EventManager.RegisterClassHandler(typeof(ButtonBase), ButtonBase.ClickEvent, new RoutedEventHandler(OnClick));
        EventManager.RegisterClassHandler(typeof(MenuItem), MenuItem.ClickEvent, new RoutedEventHandler(OnClick));
        EventManager.RegisterClassHandler(typeof(ButtonBase), FrameworkElement.LoadedEvent, new RoutedEventHandler(OnLoaded));
        EventManager.RegisterClassHandler(typeof(MenuItem), FrameworkElement.LoadedEvent, new RoutedEventHandler(OnLoaded));
    }

    public static void Bind(object viewModel, DependencyObject view, object context)
    {
        if (view is FrameworkElement element)
            element.DataContext = viewModel;
        (viewModel as IViewAware)?.AttachView(view, context);
    }

    private static (DependencyObject View, object Target, MethodInfo Method)? FindAction(FrameworkElement source)
    {
        for (DependencyObject? d = source; d != null; d = (d is Visual ? VisualTreeHelper.GetParent(d) : null) ?? LogicalTreeHelper.GetParent(d))
            if (d is FrameworkElement { DataContext: { } target } && target.GetType().GetMethods().FirstOrDefault(m => m.Name == source.Name) is { } method)
                return (d, target, method);
        return null;
    }

    private static void OnLoaded(object sender, RoutedEventArgs e)
    {
        if (sender is not FrameworkElement { Name.Length: > 0 } source || source.ReadLocalValue(UIElement.IsEnabledProperty) != DependencyProperty.UnsetValue
            || FindAction(source) is not { } action || action.Target.GetType().GetProperty("Can" + source.Name) is not { } guard)
            return;
        source.SetBinding(UIElement.IsEnabledProperty, new Binding(guard.Name) { Source = action.Target });
    }

    private static void OnClick(object sender, RoutedEventArgs e)
    {
        if (sender != e.OriginalSource || sender is not FrameworkElement { Name.Length: > 0 } source || FindAction(source) is not { } action)
            return;
        var context = new ActionExecutionContext { Method = action.Method, Target = action.Target, Source = source, View = action.View };
        if (action.Target.GetType().GetMethods().FirstOrDefault(m => m.Name == "Can" + source.Name && m.ReturnType == typeof(bool)) is { } guard
            && guard.Invoke(action.Target, MessageBinder.DetermineParameters(context, guard.GetParameters())) is false)
            return;
        ActionMessage.InvokeAction(context);
    }
}
