/*
 * Sets up the Simple Injector container and startup of the Gemini/Caliburn shell.
 * PreInitializeOverride adds the assemblies to search for plugins, and RegisterServices registers
 * singletons, collections discovered through SelectAssemblies(), and an AutoMapper built after the
 * project serializers. RegisterServices reads SMCommandLineArgs.Instance, so the static App
 * constructor must have parsed the command line first. On Startup the main window and the startup
 * manager are launched without being awaited, then the toolbox and inspector tools are opened.
 * Unhandled exceptions from both the dispatcher and the AppDomain go to
 * SaveBackupProjectAndCrashReport, which stores the open project in the app state, saves that
 * state and writes a crash report.
 */
using System.Reflection;
using System.Windows;
using AutoMapper;
using Caliburn.Micro;
using Gemini;
using Gemini.Framework;
using Gemini.Framework.Async;
using Gemini.Framework.Inspector;
using Gemini.Framework.Util;
using Gemini.Modules.Shell;
using Gemini.Modules.StatusBar;
using Microsoft.Extensions.Logging;
using Protos.GarviZa;
using SimpleInjector;
using GarviZa.Data;
using GarviZa.Data.Serialization;
using GarviZa.Modules.AppState;
using GarviZa.Modules.AutomaticUpdate;
using GarviZa.Modules.Communication;
using GarviZa.Modules.Diagnostic;
using GarviZa.Modules.ErrorList;
using GarviZa.Modules.InspectorTool;
using GarviZa.Modules.LogicEditor;
using GarviZa.Modules.LogicEditor.Navigation;
using GarviZa.Modules.MainWindow;
using GarviZa.Modules.OnlineMode;
using GarviZa.Modules.ProjectManager;
using GarviZa.Modules.SettingsEditor;
using GarviZa.Modules.StatusBar;
using GarviZa.Modules.Startup;
using GarviZa.Modules.Tests;
using GarviZa.Modules.Help.About;
using GarviZa.Services;
using GarviZa.Modules.Toolbox;
using GarviZa.Modules.UserInfoForm;
using ELROLIA.Common.Firmware;
using ELROLIA.Common.Framework;
using ELROLIA.Common.IO;
using Util.Serialization;
using Util.Serialization.Mapping;
using static GraphEditor.Controls.GraphControl;
using static Util.TaskExtensions;
using IExceptionHandler = Util.IExceptionHandler;
using static Util.Paths;

namespace GarviZa;

public class Bootstrapper : ApplicationBootstrapper
{
    private readonly ILogger<Bootstrapper> _logger = Logging.GetLogger<Bootstrapper>();

    protected override void ConfigureRegistrationsOverride(Container container)
    {
        RegisterServices(container);
    }

    protected override void PreInitializeOverride()
    {
        // Where to look for plugins.
        Assemblies.AddRange(new List<Assembly>
        {
            typeof(Bootstrapper).Assembly,
            typeof(GarviZa.Data.Project).Assembly,
            typeof(GraphEditor.Controls.GraphControl).Assembly,
            typeof(Inspection).Assembly,
            typeof(ELROLIA.Common.Firmware.JTVersion).Assembly,
        });
    }

    /// <summary>
    /// Builds one IMapper from the maps in the data, serialization and application assemblies and
    /// registers it as an instance. The lambda hands the mapper the container for resolving any
    /// type it needs, so those types must be registered.
    /// </summary>
    private void ConfigureMapper(Container container)
    {
        var mapperFactory = new MapperFactory([typeof(Data.Project).Assembly, typeof(IAnyFactory).Assembly, typeof(Bootstrapper).Assembly]);
        IMapper mapper = mapperFactory.GetMapper(t => container.GetInstance(t));
        container.RegisterInstance<IMapper>(mapper);
    }

    private void RegisterServices(Container container)
    {
        // GarviZa's main window and file drop handlers replace the ones Gemini registered.
        container.Options.AllowOverridingRegistrations = true;
        // With overriding allowed, this registration replaces the IMainWindow that Gemini
        // registered instead of throwing a duplicate-registration error.
        container.Register<IMainWindow, MainWindowViewModel>(Lifestyle.Singleton);
        // Registers every IFileDropHandler implementation found in the selected assemblies as one
        // collection.
        container.Collection.Register<IFileDropHandler>(SelectAssemblies());
        // Throws InvalidOperationException through the Instance getter if the command line has not
        // been parsed yet.
        container.RegisterInstance(SMCommandLineArgs.Instance);
        // A static setting rather than a container registration, so it has to be assigned here,
        // before any code that reads the bucket URL runs.
        Serial.S3Helper.BucketUrl = SMCommandLineArgs.Instance.DefsBucketUrl;
        container.Register<IAppInfo, AppInfo>(Lifestyle.Singleton);
        container.Register<IApp, AppInfo>(Lifestyle.Singleton);
        // Open-generic registration, so any constructor asking for ILogger<T> gets a Logger<T>.
        // Logger<T> is built from the ILoggerFactory registered on the next line.
        container.Register(typeof(ILogger<>), typeof(Logger<>), Lifestyle.Singleton);
        container.RegisterInstance(Logging.LoggerFactory);

        container.Register<IStatusBar, StatusBarViewModel>(Lifestyle.Singleton);
        container.Register<IInspectorTool, InspectorToolViewModel>(Lifestyle.Singleton);

        container.Register<IProjectManager, ProjectManagerViewModel>(Lifestyle.Singleton);
        container.Register<IErrorList, ErrorListViewModel>(Lifestyle.Singleton);
        container.Register<IExceptionHandler, DefaultExceptionHandler>(Lifestyle.Singleton);
        container.Register<IDiagnosticsManager, DiagnosticsManager>(Lifestyle.Singleton);

        container.Register<IBlockViewModelFactory, BlockViewModelFactory>(Lifestyle.Singleton);
        container.Register<Serial.Data.IDefsManager, DefsManager>(Lifestyle.Singleton);
        container.Register<ISmapiService, SmapiServiceAccessLayer>(Lifestyle.Singleton);
        container.Register<IAppTester, AppTester>(Lifestyle.Singleton);
        // The tests run by AppTester are every IAppTest implementation found in the selected
        // assemblies.
        container.Collection.Register<IAppTest>(SelectAssemblies());
        // Transient, so each request builds a new dialog instead of reusing one that was already
        // closed.
        container.Register<AboutDialog>(Lifestyle.Transient);

        // These use the default lifestyle, which the Gemini bootstrapper sets to singleton.
        container.Register<ISettingsManager, SettingsManager>();
        container.Register<IUpdateManager, UpdateManager>();
        container.Register<IStartupManager, StartupManager>();
        container.Register<IAppState, AppState>();
        container.Register<IUserInfoForm, UserInfoFormViewModel>(Lifestyle.Singleton);
        // Transient: each consumer gets its own helper, unlike the singletons around it.
        container.Register<IOnlineModeHelper, GarviZa.Modules.OnlineMode.OnlineModeHelper>(Lifestyle.Transient);
        container.Register<INavigationManager, NavigationManager>(Lifestyle.Singleton);

        // Device object management
        container.Register<IBinCollectionManager, BinCollectionManager>(Lifestyle.Singleton);
        container.Register<IBinCollectionFilter, GarviZaBinCollectionFilter>(Lifestyle.Singleton);
        container.Register<IDeviceFactory, DeviceFactory>();
        // Registered as a ready-made instance with default option values, so every resolution
        // shares this one object.
        container.RegisterInstance(new DeviceFactoryOptions());

        #region Register Project required services (serializers etc.)

        // For each assembly, register any relevant serializers
        var regs = new ProjectRequiredServiceRegistrations();
        // Registers the serializers and other project services found in each selected assembly.
        // This runs before ConfigureMapper, which builds the mapper that those registrations feed
        // into.
        regs.Register(container, SelectAssemblies());
        // The mapper also takes the maps of this assembly (standard node parameters).
        ConfigureMapper(container);

        #endregion

        #region Toolbox

        container.Register<IToolbox, ToolboxViewModel>(Lifestyle.Singleton);
        container.Register<ITypeIconLocator, TypeIconLocator>();
        // Every toolbox library definition found in the selected assemblies becomes part of one
        // collection.
        container.Collection.Register<IToolboxLibraryDefinition>(SelectAssemblies());

        #endregion

        #region Settings

        container.Register<ISettingsDialog, SettingsEditorDialog>(Lifestyle.Transient);

        // Each ISettingsCategory implementation found becomes a category in the settings dialog's
        // collection.
        container.Collection.Register<ISettingsCategory>(SelectAssemblies());

        #endregion

        // Startup tasks run one after another in this order: the theme before anything is shown, a
        // possible update before the user is asked anything, the hardware definitions before the
        // targets and the project that read them, a project opened before the start screen looks for
        // one, and the long compiler download last.
        container.Collection.Register<IStartupTask>(
            typeof(LoadThemeStartupTask),
            typeof(UpdateManager),
            typeof(AppActivationManager),
            typeof(UserInfoFormViewModel),
            typeof(DiagnosticsManager),
            typeof(EnsureExtractedDefinitionsTask),
            typeof(DefsManager),
            typeof(ProjectTargetManager),
            typeof(ProjectManagerViewModel),
            typeof(GarviZa.Modules.ProjectManager.NoProjectOpen.NoProjectOpenViewModel),
            typeof(EnsureExtractedCompilersTask));
        // Collects every IGuardShutdown implementation in the selected assemblies.
        container.Collection.Register<IGuardShutdown>(SelectAssemblies());
    }

    /// <summary>
    /// Neither call below is awaited. The tool windows are therefore shown while the main window
    /// and the startup tasks may still be completing.
    /// </summary>
    protected override void OnStartup(object sender, StartupEventArgs e)
    {
        _logger.LogInformation("Displaying main window.");
        // Show the main window.
        DisplayRootViewForAsync<IMainWindow>().FireAndForgetSafeAsync();
        // e.Args carries the raw arguments, including options the command-line parser ignored as
        // unknown, so startup tasks can read them.
        IoC.Get<IStartupManager>().OnStartup(e.Args).FireAndForgetSafeAsync();

        var shell = IoC.Get<IShell>();
        shell.ShowTool<IToolbox>();
        shell.ShowTool<IInspectorTool>();
    }

    /// <summary>
    /// The base preparation runs first; the AppDomain handler then covers exceptions that are not
    /// raised on the dispatcher.
    /// </summary>
    protected override void PrepareApplication()
    {
        base.PrepareApplication();

        AppDomain.CurrentDomain.UnhandledException += OnAppDomainUnhandledException;
    }
    
    /// <summary>
    /// The whole body is wrapped in try/catch so that a failure while saving or logging cannot
    /// raise a second exception from inside the crash handler.
    /// </summary>
    private void OnAppDomainUnhandledException(object sender, UnhandledExceptionEventArgs e)
    {
        var appDomainLogger = Logging.GetLogger<Bootstrapper>();

        try
        {
            var exception = e.ExceptionObject as Exception;
            if (exception != null)
            {
                appDomainLogger.LogCritical(exception, "An unhandled exception occurred. Saving app state and backup project and terminating.");
            }
            else
            {
                appDomainLogger.LogCritical("An unhandled exception occurred. Saving app state and backup project and terminating.");
            }

            // e is passed as null, so the report is built from ExceptionObject, which may be
            // something other than an Exception.
            SaveBackupProjectAndCrashReport(null, e.ExceptionObject, "AppDomain");
        }
        catch (Exception)
        {
        }
        // No need to re-terminate; the runtime already triggers termination.
    }

    /// <summary>
    /// Dispatcher exceptions arrive as a typed Exception, so it goes in the first argument and the
    /// object argument is null.
    /// </summary>
    protected override void OnUnhandledException(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
    {
        try
        {
            SaveBackupProjectAndCrashReport(e.Exception, null, "Dispatcher");
        }
        catch (Exception)
        {
            // Ignored
        }
    }

    /// <summary>
    /// Saves the project as a backup in the application state, saves the app state and then saves a crash report.
    /// </summary>
    /// <param name="e">The exception that caused the crash, if known.</param>
    /// <param name="exceptionObject">The unhandled exception object, used when <paramref name="e"/> is null.</param>
    /// <param name="source">Where the unhandled exception was caught.</param>
    private void SaveBackupProjectAndCrashReport(Exception? e, object? exceptionObject, string source)
    {
        // Services are looked up through IoC at crash time because the handler holds no references
        // of its own.
        var projectManager = IoC.Get<IProjectManager>();
        var appStateModule = IoC.Get<IAppState>();

        Project_DTO? projectCopy = null;

        // Save Backup Project
        if (projectManager.ProjectViewModel != null && projectManager.Project != null)
        {
            // An empty path is stored when the project view model has no file path.
            string path = projectManager.ProjectViewModel?.FilePath ?? "";
            // The same DTO copy is used for both the backup and the crash report, so the project
            // is converted only once.
            projectCopy = IoC.Get<IProjectConverter>().Convert(projectManager.Project!);
            appStateModule.State.BackupProject = new BackupProject_DTO()
            {
                Path = path,
                Project = projectCopy
            };
        }

        // Saved app state
        appStateModule.SaveState();


        // Save crash report.
        var diagnosticsManager = IoC.Get<IDiagnosticsManager>();
        // The typed exception wins. If only an object was given and it is not an Exception, the
        // cast yields null and the else branch runs.
        Exception? potentialException = e ?? exceptionObject as Exception;

        if (potentialException != null)
        {
            var appReport = diagnosticsManager.GetExceptionReport(potentialException);
            // Marks this report as a crash. GetExceptionReport alone does not say whether the
            // application terminated.
            appReport.ExceptionReport.Crashed = true;
            appReport.ProjectFile = projectCopy;
            appReport.AppMessage = $"The application crashed due to an exception. Source: {source}.";

            diagnosticsManager.SaveDiagnosticReport(appReport);
        }
        else
        {
            // No exception object is usable, so a base report is filled in by hand with a fixed
            // message. The project copy is still attached.
            var appReport = diagnosticsManager.GetReportBase();
            appReport.ProjectFile = projectCopy;
            appReport.ExceptionReport = new ExceptionReport_DTO
            {
                Crashed = true,
                Exception = "Exception was null. AppDomain exception?"
            };

            diagnosticsManager.SaveDiagnosticReport(appReport);
        }
    }
}
