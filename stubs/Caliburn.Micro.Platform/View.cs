// Stand-in for Caliburn.Micro's WPF View.Model attached property: a ContentControl shows the view located for
// the model, with the model as its DataContext and attached to the model (IViewAware).
using System.Windows;
using System.Windows.Controls;

namespace Caliburn.Micro;

public static class View
{
    public static readonly DependencyProperty ModelProperty =
        DependencyProperty.RegisterAttached("Model", typeof(object), typeof(View), new PropertyMetadata(null, OnModelChanged));

    public static object GetModel(DependencyObject d) => d.GetValue(ModelProperty);

    public static void SetModel(DependencyObject d, object value) => d.SetValue(ModelProperty, value);

    private static void OnModelChanged(DependencyObject targetLocation, DependencyPropertyChangedEventArgs args)
    {
        if (targetLocation is not ContentControl host || args.OldValue == args.NewValue)
            return;

        var model = args.NewValue;
        if (model == null)
        {
            host.Content = null;
            return;
        }

        var view = ViewLocator.LocateForModel(model, targetLocation, null!);
        // A view reused from the model's cache may still be held by the control that showed it before.
        if (view is FrameworkElement { Parent: ContentControl oldHost } && oldHost != host)
            oldHost.Content = null;
        ViewModelBinder.Bind(model, view, null!);
        host.Content = view;
    }
}
