// Stand-in for Caliburn.Micro's WPF BootstrapperBase: sets Core's IoC from GetInstance/GetAllInstances, fills
// AssemblySource from SelectAssemblies, runs Configure, hooks the application's Startup and the dispatcher's
// unhandled exceptions, and shows the root view through the WindowManager.
using System.Reflection;
using System.Windows;
using System.Windows.Threading;

namespace Caliburn.Micro;

public abstract class BootstrapperBase
{
    private readonly bool _useApplication;

    protected BootstrapperBase(bool useApplication)
    {
        _useApplication = useApplication;
    }

    public void Initialize()
    {
        PlatformProvider.Current = new XamlPlatformProvider();
        StartRuntime();
        if (_useApplication)
            PrepareApplication();
    }

    protected virtual void StartRuntime()
    {
        AssemblySource.Instance.Clear();
        AssemblySource.Instance.AddRange(SelectAssemblies());

        IoC.GetInstance = GetInstance;
        IoC.GetAllInstances = GetAllInstances;

        Configure();
    }

    protected virtual void PrepareApplication()
    {
        Application.Current.Startup += OnStartup;
        Application.Current.DispatcherUnhandledException += OnUnhandledException;
    }

    protected virtual void Configure()
    {
    }

    protected virtual IEnumerable<Assembly> SelectAssemblies() => [GetType().Assembly];

    protected virtual object GetInstance(Type service, string key) => Activator.CreateInstance(service)!;

    protected virtual IEnumerable<object> GetAllInstances(Type service) => [Activator.CreateInstance(service)!];

    protected virtual void OnStartup(object sender, StartupEventArgs e)
    {
    }

    protected virtual void OnUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
    {
    }

    protected Task DisplayRootViewForAsync(Type viewModelType)
    {
        return IoC.Get<IWindowManager>().ShowWindowAsync(IoC.GetInstance(viewModelType, null));
    }

    protected Task DisplayRootViewForAsync<TViewModel>() => DisplayRootViewForAsync(typeof(TViewModel));
}
