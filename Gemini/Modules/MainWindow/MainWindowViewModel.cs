/*
 * View model of the main window: a Caliburn.Micro conductor whose active item is the shell. Its
 * window state, size, title and closing flag raise change notifications only when the value
 * actually changes. When its view loads, it keeps the window, raises ViewLoaded and maximizes.
 * Closing asks every registered shutdown guard in turn, then the base conductor, and marks the
 * window as closing only if all agree. Dragged files are offered to registered file-drop handlers.
 * OnDrop separately raises FilesDropped for a single .simple file.
 */
using Caliburn.Micro;
using Gemini.Modules.Shell;
using elrolia.Util.Annotations;
using System;
using System.Linq;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using Util;
using Util.Logging;
using System.Reflection;

namespace Gemini.Modules.MainWindow
{
    public class MainWindowViewModel : Conductor<IShell>, IMainWindow
    {
        private static readonly ILogger Log = Logging.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        
        /// <summary>
        /// Set in OnViewLoaded and null before the view has loaded.
        /// </summary>
        private Window _window;

        #region MEMBER VARIABLES

        private object _other;
        private WindowState _windowState;
        /// <summary>
        /// The 800 by 600 defaults apply until a binding sets a size.
        /// </summary>
        private double _width = 800;
        private double _height = 600;
        private string _title;
        private bool _closing;

        #endregion

        #region EVENTS
        
        public event EventHandler ViewLoaded;

        public event EventHandler<string[]> FilesDropped;

        #endregion


        #region PROPERTIES (DEPENDENCY)

        public IShell Shell
        {
            // Shell is the conductor's ActiveItem; the equality check skips reassigning and
            // notifying for the same shell.
            get => ActiveItem;
            set
            {
                if (Equals(Shell, value)) return;
                ActiveItem = value;
                NotifyOfPropertyChange(() => Shell);
            }
        }
        
        public object Other
        {
            get => _other;
            set
            {
                if (Equals(_other, value)) return;
                _other = value;
                NotifyOfPropertyChange(() => Other);
            }
        }

        #endregion


        #region PROPERTIES (IMainWindow)

        public WindowState WindowState
        {
            get => _windowState;
            set
            {
                if (_windowState == value) return;
                _windowState = value;
                NotifyOfPropertyChange(() => WindowState);
            }
        }
        
        public double Width
        {
            get => _width;
            set
            {
                if (_width == value) return;
                _width = value;
                NotifyOfPropertyChange(() => Width);
            }
        }

        public double Height
        {
            get => _height;
            set
            {
                if (_height == value) return;
                _height = value;
                NotifyOfPropertyChange(() => Height);
            }
        }

        public string Title
        {
            get => _title;
            set
            {
                // Ordinal comparison, so "main" to "Main" counts as a change and notifies.
                if (string.Equals(_title, value, StringComparison.Ordinal)) return;
                _title = value;
                NotifyOfPropertyChange(() => Title);
            }
        }
        
        public bool Closing
        {
            get => _closing;
            // The setter is private, and only CanCloseAsync sets this, to true.
            private set
            {
                if (_closing == value) return;
                _closing = value;
                NotifyOfPropertyChange(() => Closing);
            }
        }
        
        #endregion


        #region Lifetime

        protected override void OnViewLoaded(object view)
        {
            // The view is cast to Window, so a view of any other type throws InvalidCastException
            // here.
            _window = (Window)view;
            base.OnViewLoaded(view);
            // Subscribers to ViewLoaded run before WindowState is set to Maximized.
            this.RaiseViewLoaded();
            this.WindowState = WindowState.Maximized;
        }

        protected virtual void RaiseViewLoaded()
        {
            this.ViewLoaded?.Invoke(this, EventArgs.Empty);
        }

        #endregion

        #region DRAG DROP

        public bool CanDrop(string fileName)
        {
            // Exact, case-sensitive match: "a.simple" passes, while "a.SIMPLE" and "a.simple.bak"
            // (extension ".bak") do not.
            return Path.GetExtension(fileName) == ".simple";
        }
        
        // Handles drop event.
        [UsedImplicitly]
        public async Task OnDrop(DragEventArgs e)
        {
            string dataFormat = DataFormats.FileDrop;
            var files = e.Data.GetData(dataFormat) as string[];

            // Only the first dropped path is considered; any others are ignored.
            var filename = files?.FirstOrDefault();
            if(filename is not null && this.CanDrop(filename))
                this.OnFilesDropped(new []{filename});
        }

        public override async Task<bool> CanCloseAsync(CancellationToken ct = default)
        {
            var shutdownTasks = IoC.GetAll<IGuardShutdown>();
            // Guards are asked one at a time. The first that refuses or is cancelled ends the
            // check with false, and other exceptions are not caught here.
            foreach (var shutdownTask in shutdownTasks)
            {
                try
                {
                    if (!await shutdownTask.CanShutdownAsync(ct))
                    {
                        Log.Info($"{shutdownTask} prevented shutdown.");
                        return false;
                    }
                }
                catch (OperationCanceledException)
                {
                    Log.Debug($"Shutdown was canceled during task: {shutdownTask}.");
                    return false;
                }
            }
            // The base conductor is consulted only after every guard agreed.
            if (!await base.CanCloseAsync(ct))
                return false;
            // Closing turns true only once every check has passed.
            this.Closing = true;
            return true;
        }

        private void OnFilesDropped(string[] paths)
        {
            this.FilesDropped?.Invoke(this, paths);
        }

        public bool CanHandleFiles(string[] files)
        {
            var fileHandlers = IoC.GetAll<IFileDropHandler>();
            // Returns true at the first handler that accepts the files; with no registered
            // handlers the result is false.
            foreach(var handler in fileHandlers)
            {
                if(handler.CanHandleFiles(files))
                    return true;
            }

            return false;
        }

        public async Task HandleFileDropAsync(string[] files)
        {
            Log.Debug("Handling dropped files:");
            Log.Debug(string.Join(",\n", files));
            
            var fileHandlers = IoC.GetAll<IFileDropHandler>();
            // Every handler that accepts the files gets the full list in turn. An
            // exception stops the remaining handlers.
            foreach(var handler in fileHandlers)
                if(handler.CanHandleFiles(files))
                    await handler.HandleFileDrop(files);
        }

        #endregion
    }
}
