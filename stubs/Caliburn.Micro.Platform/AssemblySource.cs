// Stand-in for Caliburn.Micro's WPF AssemblySource and ExtensionMethods: the assemblies searched for views
// (filled by the bootstrapper from SelectAssemblies) and an assembly's simple name.
using System.Reflection;

namespace Caliburn.Micro;

public static class AssemblySource
{
    public static readonly IObservableCollection<Assembly> Instance = new BindableCollection<Assembly>();
}

public static class ExtensionMethods
{
    public static string GetAssemblyName(this Assembly assembly) => assembly.GetName().Name!;
}
