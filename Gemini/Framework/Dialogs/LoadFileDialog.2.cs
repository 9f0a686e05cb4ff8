/*
 * Shows the WPF open-file dialog and reports the user's choice as a FileDialogResult through a
 * task. ShowDialogAsync queues the modal dialog with Caliburn.Micro's Execute.BeginOnUIThread and
 * returns a TaskCompletionSource task at once. When the dialog closes, the task receives the
 * result and then the Closed event is raised. Both interface entry points call ShowDialogAsync, so
 * each call opens a new dialog.
 */
using System;
using System.Reflection;
using System.Threading.Tasks;
using Caliburn.Micro;
using Microsoft.Win32;
using Util.Logging;

namespace Gemini.Framework.Dialogs
{
    public class LoadFileDialog : IResultDialog<FileDialogResult>
    {
        private readonly string _initialDirectory;
        private readonly string _fileExtension;
        private readonly string _filter;
        /// <summary>
        /// The logger is named after this class, which reflection finds when the static field is
        /// initialized.
        /// </summary>
        private static readonly ILogger Log = Logging.GetLogger(MethodBase.GetCurrentMethod()?.DeclaringType!);

        public LoadFileDialog(string initialDirectory, string fileExtension, string filter)
        {
            _initialDirectory = initialDirectory;
            _fileExtension = fileExtension;
            _filter = filter;
        }

        Task IDialog.ShowDialogAsync() => ShowDialogAsync() ??
                                          throw new InvalidOperationException();

        public Task<FileDialogResult> ShowResultDialogAsync() => ShowDialogAsync() ??
                                                                 throw new InvalidOperationException();

        public Task<FileDialogResult> ShowDialogAsync()
        {
            var tcs = new TaskCompletionSource<FileDialogResult>();
            Execute.BeginOnUIThread(() =>
            {
                var result = ShowLoadFileDialog(this._initialDirectory, this._fileExtension, this._filter);
                // The result is set before Closed fires, so the task is already complete when
                // Closed handlers run.
                tcs.SetResult(result);
                this.Closed?.Invoke(this, EventArgs.Empty);
            });
            return tcs.Task;
        }

        public event EventHandler? Closed;

        private static FileDialogResult ShowLoadFileDialog(string initialDirectory, string fileExtension, string filter)
        {
            Log.Info(
                $"Opening LoadFileDialog at {initialDirectory}, extension {fileExtension}, filter {filter}.");
            // The constructor accepts nulls unchecked, so nulls are replaced with empty strings
            // here before reaching the Win32 dialog.
            var openFileDialog = new OpenFileDialog
            {
                ValidateNames = true,
                DefaultExt = fileExtension ?? string.Empty,
                Filter = filter ?? string.Empty,
                InitialDirectory = initialDirectory ?? string.Empty,
            };

            // ShowDialog returns a nullable bool, and null is treated the same as cancel.
            var dialogResult = openFileDialog.ShowDialog() ?? false;
            var fileDialogResult = new FileDialogResult(dialogResult, openFileDialog.FileName);
            // FullPath is read only on the confirmed branch, since it throws after a cancel.
            Log.Info(fileDialogResult.YesWasClicked ? "Load file " + fileDialogResult.FullPath : "Canceled.");
            return fileDialogResult;
        }
    }
}
