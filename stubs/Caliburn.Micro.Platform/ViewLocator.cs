// Stand-in for Caliburn.Micro's WPF ViewLocator and NameTransformer: finds the view of a view model by name
// (…ViewModel → …View, also from a ViewModels to a Views namespace, plus the rules added to NameTransformer)
// among the types of AssemblySource and of the model's assembly, and creates it (null if there is none).
using System.Text.RegularExpressions;
using System.Windows;

namespace Caliburn.Micro;

public class NameTransformer
{
    private readonly List<(Regex Pattern, string Replacement)> _rules = [];

    public void AddRule(string replacePattern, string replaceValue) => _rules.Add((new Regex(replacePattern), replaceValue));

    public IEnumerable<string> Transform(string source) =>
        _rules.Where(r => r.Pattern.IsMatch(source)).Select(r => r.Pattern.Replace(source, r.Replacement));
}

public static class ViewLocator
{
    public static NameTransformer NameTransformer = new();

    static ViewLocator()
    {
        NameTransformer.AddRule("ViewModel$", "View");
    }

    public static Func<Type, UIElement> GetOrCreateViewType = viewType =>
        viewType.IsAbstract || !typeof(UIElement).IsAssignableFrom(viewType)
            ? null!
            : (UIElement)Activator.CreateInstance(viewType)!;

    public static Func<Type, DependencyObject, object, UIElement> LocateForModelType = (modelType, displayLocation, context) =>
    {
        var name = modelType.FullName ?? modelType.Name;
        if (name.Contains('`'))
            name = name[..name.IndexOf('`')];

        var assemblies = AssemblySource.Instance.Prepend(modelType.Assembly).Distinct().ToList();
        var viewType = NameTransformer.Transform(name)
            .SelectMany(n => new[] { n, n.Replace(".ViewModels.", ".Views.") })
            .SelectMany(n => assemblies.Select(a => a.GetType(n)))
            .FirstOrDefault(t => t != null);

        return viewType == null ? null! : GetOrCreateViewType(viewType);
    };

    /// <summary>
    /// A view the model already holds (IViewAware) is used again, unless it is a window, which cannot be shown twice.
    /// </summary>
    public static Func<object, DependencyObject, object, UIElement> LocateForModel = (model, displayLocation, context) =>
    {
        if (model is IViewAware viewAware && viewAware.GetView(context) is UIElement view and not Window)
            return view;

        return LocateForModelType(model.GetType(), displayLocation, context);
    };
}
