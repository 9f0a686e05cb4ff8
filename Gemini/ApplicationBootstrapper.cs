/*
 * Starts a Caliburn.Micro application on a Simple Injector container. The constructor sets up
 * logging, runs the PreInitializeOverride hook, fills Assemblies and hooks the framework
 * conventions. It then calls Initialize, which leads to Configure and all registrations.
 * Collection registrations scan Assemblies for implementations, and Caliburn's GetInstance and
 * GetAllInstances resolve from the same container. At startup the view for IMainWindow is shown.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using Caliburn.Micro;
using Gemini.Framework.Caliburn;
using Gemini.Framework.Commands;
using Gemini.Framework.Dialogs;
using Gemini.Framework.MainMenu;
using Gemini.Framework.Themes;
using Gemini.Framework.ToolBars;
using Gemini.Framework.Tools;
using Gemini.Modules.DialogManager;
using Gemini.Modules.MainMenu;
using Gemini.Modules.MainMenu.ViewModels;
using Gemini.Modules.MainWindow;
using Gemini.Modules.Shell;
using Gemini.Modules.ToolBars;
using Gemini.Modules.ToolBars.ViewModels;
using SimpleInjector;
using Util;
using Util.Logging;

namespace Gemini
{
	public class ApplicationBootstrapper : BootstrapperBase
	{
		private static readonly ILogger Log = Logging.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
		
		private readonly Container _container = new Container();
		private Stopwatch _sw = Stopwatch.StartNew();
		
		/// <summary>
		/// Returned from SelectAssemblies and read by every Collection.Register call, so it must be
		/// complete before Initialize triggers Configure.
		/// </summary>
		protected List<Assembly> Assemblies { get; } = new List<Assembly>();

		/// <summary>
		/// PreInitialize has to run before Initialize, because Initialize leads to Configure, which
		/// needs Assemblies already filled.
		/// </summary>
		public ApplicationBootstrapper() : base(true)
		{
			PreInitialize();
			Log.Debug("initializing", ".ctor");

			Initialize();
		}

		private void PreInitialize()
		{
			Logging.Initialize();
			
			// Runs before the two built-in assemblies are added, so assemblies a subclass adds
			// here come first. It is called from the base constructor, so fields set in a
			// subclass's constructor body are still unset at this point.
			PreInitializeOverride();

			Assemblies.AddRange(new[]
			{
				typeof(CRC).Assembly,
				typeof(ApplicationBootstrapper).Assembly
			});

			LoadAssemblies();

			AsyncAwaitActionMessageSupport.Hook();
			ViewLocatorConventions.Hook();
		}

		protected override void StartRuntime()
		{
			base.StartRuntime();
		}

		protected virtual void PreInitializeOverride()
		{
		}

		protected override void Configure()
		{
			Log.Debug("Configuring", nameof(Configure));

			ConfigureRegistrations();
		}

		protected void ConfigureRegistrations()
		{
			// Singleton is the default lifestyle. With unregistered concrete type resolution
			// turned off, asking for any type that was never registered fails instead of building
			// it on the fly.
			_container.Options.DefaultLifestyle = Lifestyle.Singleton;
			_container.Options.ResolveUnregisteredConcreteTypes = false;
			
			RegisterBaseServices();
			RegisterUiComponents();
			RegisterThemes();
			RegisterCommandDefinitions();

			// Runs after every built-in registration, so a subclass adds to a container that
			// already holds them.
			ConfigureRegistrationsOverride(_container);
		}

		private void ContainerOnResolveUnregisteredType(object sender, UnregisteredTypeEventArgs e)
		{
			Log.Warn($"Resolving unregistered type {e.UnregisteredServiceType}!");
		}

		protected virtual void ConfigureRegistrationsOverride(Container container)
		{
		}

		private void RegisterBaseServices()
		{
			_container.RegisterInstance<IServiceProvider>(_container);
			_container.Register<IWindowManager, WindowManager>(Lifestyle.Singleton);
			_container.Register<IEventAggregator, EventAggregator>(Lifestyle.Singleton);
			_container.Register<IThemeManager, ThemeManager>(Lifestyle.Singleton);
			_container.Register<ICommandKeyGestureBinder, CommandKeyGestureBinder>(Lifestyle.Singleton);
			_container.Register<ICommandService, CommandService>(Lifestyle.Singleton);
			_container.Register<ICommandRouter, CommandRouter>(Lifestyle.Singleton);
			_container.Register<IDialogManager, DialogManager>(Lifestyle.Singleton);
			_container.Collection.Register<IFileDropHandler>(SelectAssemblies());
		}

		/// <summary>
		/// An override that skips base leaves out IMainWindow, which OnStartup resolves, and the
		/// menu and tool bar services.
		/// </summary>
		protected virtual void RegisterUiComponents()
		{
			// The main window must be a singleton
			// We need it in several places (inluding the windowmanager InputBindingBehavior)
			_container.Register<IMainWindow, MainWindowViewModel>(Lifestyle.Singleton);
			_container.Register<IShell, ShellViewModel>(Lifestyle.Singleton);

			// Main Menu
			_container.Register<IMenuBuilder, MenuBuilder>(Lifestyle.Singleton);
			_container.Collection.Register<IMenuDefinition>(SelectAssemblies());
			_container.Register<IMainMenu, MainMenuViewModel>(Lifestyle.Singleton);

			// Tool Bars
			_container.Collection.Register(typeof(IToolBarDefinition), SelectAssemblies());
			_container.Register<IToolBar, ToolBarViewModel>(Lifestyle.Singleton);
			// The builder fills the IToolBar in its constructor, so the tool bar is populated when
			// the builder is first resolved.
			_container.Register<IToolBarBuilder, Modules.ToolBars.ToolBarBuilder>(Lifestyle.Singleton);

			// Tools
			_container.Collection.Register<ITool>(SelectAssemblies());
		}

		private void RegisterThemes()
		{
			_container.Collection.Register(typeof(ITheme), SelectAssemblies());
		}

		private void RegisterCommandDefinitions()
		{
			_container.Collection.Register(typeof(CommandDefinition), SelectAssemblies());
			_container.Collection.Register(typeof(IGlobalCommandHandler), SelectAssemblies());
			_container.Collection.Register(typeof(IAllowRunCommand), SelectAssemblies());
		}

		protected override IEnumerable<Assembly> SelectAssemblies() => Assemblies;

		protected override object GetInstance(Type service, string key)
		{
			// The key is ignored; lookup is by type alone.
			return _container.GetInstance(service);
		}

		protected override IEnumerable<object> GetAllInstances(Type service)
		{
			// Any service whose type name ends in View gets an empty result without consulting the
			// container.
			if (service.Name.EndsWith("View"))
				return Array.Empty<object>();

			return _container.GetAllInstances(service);
		}

		protected override void OnStartup(object sender, System.Windows.StartupEventArgs e)
		{
			// The returned task is not awaited here.
			DisplayRootViewForAsync(typeof(IMainWindow)).FireAndForgetSafeAsync();
		}

		private void LoadAssemblies()
		{
			// Loads each listed assembly again by name, discards the result and logs the time
			// taken.
			var sw = Stopwatch.StartNew();

			foreach (var asm in Assemblies)
			{
				// ReSharper disable once UnusedVariable
				var loadedAssembly = Assembly.Load(asm.GetName());
			}

			sw.Stop();

			Log.Debug($"Assembly discovery and loading took {sw.Elapsed.TotalSeconds:f2} seconds.");
		}
	}
}
