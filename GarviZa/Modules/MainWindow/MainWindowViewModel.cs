/*
 * Backs the main window: it hosts the shell as the conductor's active item, keeps the window title
 * in step with the app version, release channel and open project, and exposes window size and
 * state for binding. The title is rebuilt in the constructor and again whenever the project
 * manager reports a project opened, saved or changed. Closing first polls every registered
 * IGuardShutdown in turn, then runs the conductor's own check, and marks Closing only on success.
 * Dropped files are checked against, and dispatched to, the IFileDropHandler instances looked up
 * from the container on each call.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows;

using Gemini;
using Gemini.Modules.Shell;
using GarviZa.Modules.ProjectManager;
using Caliburn.Micro;

using elrolia.Util.Annotations;

using GarviZa.Data;
using Microsoft.Extensions.Logging;
using ELROLIA.Common;
using ELROLIA.Common.Framework;

namespace GarviZa.Modules.MainWindow
{
    public class MainWindowViewModel : Conductor<IShell>, IMainWindow
    {
        private readonly IAppInfo _appInfo;
        private readonly IProjectManager _projectManager;

        public event EventHandler ViewLoaded;

        /// <summary>
        /// Reads and writes the conductor's ActiveItem; the equality check stops a reassignment of
        /// the same shell from going through ActiveItem again or raising a change notification.
        /// </summary>
        public IShell Shell
        {
            get => base.ActiveItem;
            set
            {
                if (Equals(Shell, value))
                    return;

ActiveItem = value;
NotifyOfPropertyChange(() => Shell);}
        }

        #region Other object (for data transfer between modules)

        private object _other;

        public object Other
        {
            get => _other;
            set
            {
                if (Equals(_other, value))
                {
                    return;
                }

                Set(ref _other, value);

                NotifyOfPropertyChange();
            }
        }

        #endregion Other object (for data transfer between modules)

        #region WindowState

        private WindowState _windowState;

        public WindowState WindowState
        {
            get => _windowState;
            set
            {
                if (_windowState == value)
                {
                    return;
                }

                Set(ref _windowState, value);

                NotifyOfPropertyChange();
            }
        }

        #endregion WindowState

        #region Width

        /// <summary>
        /// The window starts at 800 by 600 until a binding or caller changes these values.
        /// </summary>
        private double _width = 800;

        public double Width
        {
            get => _width;
            set
            {
                if (_width == value)
                {
                    return;
                }

                Set(ref _width, value);

                NotifyOfPropertyChange();
            }
        }

        #endregion Width

        #region Height

        private double _height = 600;

        public double Height
        {
            get => _height;
            set
            {
                if (_height == value)
                {
                    return;
                }

                Set(ref _height, value);

                NotifyOfPropertyChange();
            }
        }

        #endregion Height

        #region Title

        private string _title;

        public string Title
        {
            get => _title;
            set
            {
                // Ordinal comparison, so a title that differs only in letter case still counts as
                // a change.
                if (string.Equals(_title, value, StringComparison.Ordinal))
                {
                    return;
                }

                Set(ref _title, value);

                NotifyOfPropertyChange();
            }
        }

        #endregion Title

        #region Log

        /// <summary>
        /// One logger per class, named from the declaring type found by reflection; the
        /// null-conditional covers GetCurrentMethod returning null.
        /// </summary>
        private static readonly ILogger Log = ELROLIA.Common.Framework.Logging.GetLogger(
                MethodBase.GetCurrentMethod()?.DeclaringType);

        #endregion Log

        #region Closing

        /// <summary>
        /// Becomes true once CanCloseAsync has approved closing; nothing here sets it back to
        /// false.
        /// </summary>
        private bool _closing;

        public bool Closing
        {
            get
            {
                return _closing;
            }
            private set
            {
                if (_closing == value)
                {
                    return;
                }

                _closing = value;
                NotifyOfPropertyChange();
            }
        }

        #endregion Closing

        public MainWindowViewModel(
                IShell shell,
                IAppInfo appInfo,
                IProjectManager projectManager)
        {
            // Every dependency is required, and a null one fails construction with that
            // parameter's name.
            if (shell == null) throw new ArgumentNullException("shell");
            if (appInfo == null) throw new ArgumentNullException("appInfo");
            if (projectManager == null) throw new ArgumentNullException("projectManager");

            _appInfo = appInfo;
            _projectManager = projectManager;

            // These handlers ignore their arguments and rebuild the whole title from the current
            // version, channel and project.
            _projectManager.CurrentProjectChanged += (_, _) => UpdateTitle();
            _projectManager.ProjectOpened += (_, _) => UpdateTitle();
            _projectManager.ProjectSaved += (_, _) => UpdateTitle();

            Shell = shell;

            // Gives the window a title from the start, before any project event arrives.
            UpdateTitle();
        }

        private void UpdateTitle()
        {
            // For example, version 2.1 on the testing channel with project "Plant" gives
            // "GarviZa 2.1 (testing) - Plant"; other channels add no suffix.
            string title = "GarviZa " + _appInfo.Version;
            // PreRelease adds " (rc)" and None adds " (standalone)".
            title += _appInfo.ReleaseChannel switch
            {
                ReleaseChannel.Testing => " (testing)",
                ReleaseChannel.PreRelease => " (rc)",
                ReleaseChannel.None => " (standalone)",
                _ => ""
            };

            // Without an open project the title ends after the channel suffix, for example
            // "GarviZa 2.1 (rc)".
            if (_projectManager.Project != null)
            {
                title += " - " + _projectManager.Project.Name;
            }

            Title = title;
        }

        protected override void OnViewLoaded(object view)
        {
            base.OnViewLoaded(view);

            // Subscribers to ViewLoaded run before the window is maximized, so they still see the
            // previous WindowState.
            RaiseViewLoaded();
            WindowState = WindowState.Maximized;
        }

        protected virtual void RaiseViewLoaded()
        {
            ViewLoaded?.Invoke(this, EventArgs.Empty);
        }

        public bool CanDrop(string fileName)
        {
            if (fileName == null)
                throw new ArgumentNullException("fileName");
            // Exact, case-sensitive extension match: "plant.simple" passes, while "plant.SIMPLE"
            // and "plant.simple.bak" do not.
            return System.IO.Path.GetExtension(fileName) == ".simple";
        }

        [UsedImplicitly]
        public Task OnDrop(DragEventArgs e)
        {
            if (e == null) throw new ArgumentNullException("e");
            if (e.Data.GetData("FileDrop") is string[] files)
            {
                string first = files.FirstOrDefault();
                if (first != null)
                {
                    CanDrop(first);
                }
            }
            return Task.CompletedTask;
        }

        public override async Task<bool> CanCloseAsync(System.Threading.CancellationToken ct = default)
        {
            // Guards are asked one at a time in container order, and each is awaited before the
            // next; the first refusal ends the loop, so later guards are never asked.
            foreach (var shutdownTask in IoC.GetAll<IGuardShutdown>())
            {
                try
                {
                    bool canShutdown = await shutdownTask.CanShutdownAsync(ct);
                    if (!canShutdown)
                    {
                        Log.LogInformation($"{shutdownTask} prevented shutdown.");
                        return false;
                    }
                }
                catch (OperationCanceledException)
                {
                    // Cancellation inside a guard counts as a refusal; any other exception escapes
                    // to the caller.
                    Log.LogDebug($"Shutdown was canceled during task: {shutdownTask}.");
                    return false;
                }
            }

            // The conductor's own close check runs only after every guard has agreed.
            bool canClose = await base.CanCloseAsync(ct);
            if (canClose)
            {
                Closing = true;
            }

            return canClose;
        }

        public bool CanHandleFiles(string[] files)
        {
            if (files == null)
                throw new ArgumentNullException("files");

            // Returns true at the first handler that accepts the set; with no handlers registered
            // the answer is false.
            foreach (var handler in IoC.GetAll<IFileDropHandler>())
            {
                if (handler.CanHandleFiles(files))
                    return true;
            }

            return false;
        }

        public async Task HandleFileDropAsync(string[] files)
        {
            if (files == null) throw new ArgumentNullException("files");

            Log.LogDebug("Handling dropped files:");
            // Paths are joined with a comma and a newline, so two files log as one entry spread
            // over two lines.
            Log.LogDebug(string.Join(",\n", files));

            // Every handler that reported it can handle the files receives them in sequence; a
            // throwing handler stops the rest.
            foreach (var handler in IoC.GetAll<IFileDropHandler>())
            {
                // Each handler is asked again here, whatever an earlier CanHandleFiles call
                // returned, and handlers that decline are skipped.
                if (handler.CanHandleFiles(files))
                    await handler.HandleFileDrop(files);
            }
        }
    }
}
