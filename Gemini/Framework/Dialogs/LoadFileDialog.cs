/*
 * Shows the platform open-file dialog as an async IResultDialog. ShowDialogAsync queues the native
 * modal call on the UI thread and returns a TaskCompletionSource task at once; when the dialog
 * closes, the task gets a FileDialogResult and then Closed is raised. Both interface entry points
 * route to that same method.
 */
using System.Reflection;
using System.Threading.Tasks;
using Caliburn.Micro;
using Microsoft.Extensions.Logging;
using Microsoft.Win32;
using ELROLIA.Common;
using Execute = Caliburn.Micro.Execute;

namespace Gemini.Framework.Dialogs
{
    public class LoadFileDialog : IResultDialog<FileDialogResult>
    {
        private readonly string _initialDirectory;
        private readonly string _fileExtension;
        private readonly string _filter;

        public IDialogManager DialogManager { get; set; }
        public event System.EventHandler Closed;

        public LoadFileDialog(string initialDirectory, string fileExtension, string filter)
        {
            _initialDirectory = initialDirectory;
            _fileExtension = fileExtension;
            _filter = filter;
        }

        Task IDialog.ShowDialogAsync()
        {
            return ShowDialogAsync();
        }

        public Task<FileDialogResult> ShowResultDialogAsync()
        {
            return ShowDialogAsync();
        }

        public Task<FileDialogResult> ShowDialogAsync()
        {
            TaskCompletionSource<FileDialogResult> tcs = new TaskCompletionSource<FileDialogResult>();

            // BeginOnUIThread queues the work instead of running it inline, so the returned task
            // is still incomplete when this method returns, even when called on the UI thread.
            Execute.BeginOnUIThread(() =>
                {
                    var result = ShowLoadFileDialog(_initialDirectory, _fileExtension, _filter);
                    // The result is set before Closed is raised, so continuations on the task can
                    // run before Closed handlers do.
                    tcs.SetResult(result);
                    Closed?.Invoke(this, System.EventArgs.Empty);
                }
            );

            return tcs.Task;
        }

        /// <summary>
        /// GetCurrentMethod inside a static initializer belongs to this class, so the logger is
        /// keyed by LoadFileDialog.
        /// </summary>
        private static readonly ILogger Log = ELROLIA.Common.Framework.Logging.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private static FileDialogResult ShowLoadFileDialog(string initialDirectory, string fileExtension, string filter)
        {
            Log.LogInformation($"Opening LoadFileDialog at {initialDirectory}, extension {fileExtension}, filter {filter}.");

            OpenFileDialog dialog = new OpenFileDialog
            {
                ValidateNames = true,
                DefaultExt = fileExtension ?? string.Empty,
                Filter = filter ?? string.Empty,
                InitialDirectory = initialDirectory ?? string.Empty,
            };
            // ShowDialog returns a nullable bool, and null counts as not confirmed; the dialog's
            // FileName is stored even on cancel.
            var result = new FileDialogResult(dialog.ShowDialog() ?? false, dialog.FileName);

            Log.LogInformation(result.YesWasClicked ? $"Load file {result.FullPath}"
                : $"Canceled.");

            return result;
        }
    }
}
