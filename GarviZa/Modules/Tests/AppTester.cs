/*
 * Declares an app-testing entry point and an implementation. The constructor stores the shell
 * services and collects every injected IAppTest into a list. Run waits 100 ms and then returns a
 * new AppTestingResult.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading.Tasks;
using Gemini;
using Gemini.Framework.Dialogs;
using Gemini.Modules.MainWindow;
using Gemini.Modules.Shell;
using NullGuard;
using GarviZa.Modules.ProjectManager;
using Util;

namespace GarviZa.Modules.Tests {
	public interface IAppTester {
		Task<AppTestingResult> Run();
	}

	public class AppTester : IAppTester {
		private readonly IMainWindow _mainWindow;
		private readonly IProjectManager _projectManager;
		private readonly IShell _shell;
		private readonly IDialogManager _dialogManager;
		private readonly List<IAppTest> _tests;

		public AppTester(
			IMainWindow mainWindow,
			IProjectManager projectManager,
			IShell shell,
			IDialogManager dialogManager,
			IEnumerable<IAppTest> tests)
		{
			_mainWindow = mainWindow;
			_projectManager = projectManager;
			_shell = shell;
			_dialogManager = dialogManager;
			// ToList enumerates the injected sequence once, at construction, and keeps the tests
			// in a list.
			_tests = tests.ToList();
		}

		public async Task<AppTestingResult> Run() {
			await Task.Delay(100);
			return new AppTestingResult();
		}
	}

}
