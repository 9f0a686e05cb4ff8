/*
 * Shows the WPF save-file dialog with a preset directory, suggested file name, default extension
 * and filter, and delivers the outcome as a FileDialogResult task. The constructor requires all
 * four strings, so the Win32 dialog is configured without null handling. ShowDialogAsync queues
 * the dialog with Execute.BeginOnUIThread, completes its TaskCompletionSource with the result and
 * then raises Closed.
 */
using System;
using System.Reflection;
using System.Threading.Tasks;
using Caliburn.Micro;
using Util.Logging;

namespace Gemini.Framework.Dialogs
{
    public class SaveFileDialog : IResultDialog<FileDialogResult>
    {
        private readonly string _initialDirectory;
        private readonly string _fileName;
        private readonly string _fileExtension;
        private readonly string _filter;
        private static readonly ILogger Log = Logging.GetLogger(MethodBase.GetCurrentMethod()?.DeclaringType!);

        /// <summary>
        /// Unlike LoadFileDialog, null arguments are rejected here; the ShowSaveFileDialog
        /// extension method turns nulls into empty strings before calling this.
        /// </summary>
        public SaveFileDialog(string initialDirectory, string fileName, string fileExtension, string filter)
        {
            _initialDirectory =
                initialDirectory ?? throw new ArgumentNullException(nameof(initialDirectory));
            _fileName = fileName ?? throw new ArgumentNullException(nameof(fileName));
            _fileExtension = fileExtension ?? throw new ArgumentNullException(nameof(fileExtension));
            _filter = filter ?? throw new ArgumentNullException(nameof(filter));
        }

        /// <summary>
        /// Explicit IDialog implementation, so a caller holding only IDialog can await the dialog
        /// as a plain Task.
        /// </summary>
        Task IDialog.ShowDialogAsync() => ShowDialogAsync() ??
                                          throw new InvalidOperationException();

        public Task<FileDialogResult> ShowResultDialogAsync() => ShowDialogAsync() ??
                                                                 throw new InvalidOperationException();

        public Task<FileDialogResult> ShowDialogAsync()
        {
            var tcs = new TaskCompletionSource<FileDialogResult>();
            // Returns before the dialog opens; the task completes only after the user closes it on
            // the UI thread.
            Execute.BeginOnUIThread(() =>
            {
                var result =
                    ShowSaveFileDialog(this._initialDirectory, this._fileName, this._fileExtension, this._filter);
                tcs.SetResult(result);
                this.Closed?.Invoke(this, EventArgs.Empty);
            });
            return tcs.Task;
        }

        public event EventHandler? Closed;

        private static FileDialogResult ShowSaveFileDialog(string initialDirectory, string fileName, string fileExtension
            , string filter)
        {
            Log.Info(
                $"Opening SaveFileDialog at {initialDirectory}, fileName {fileName}, extension {fileExtension}, filter {filter}.");
            // The fully qualified name is needed because this class is itself named SaveFileDialog
            // and would otherwise be the one resolved.
            var openFileDialog = new Microsoft.Win32.SaveFileDialog
            {
                ValidateNames = true,
                InitialDirectory = initialDirectory,
                FileName = fileName,
                DefaultExt = fileExtension,
                Filter = filter,
            };

            // A null ShowDialog result counts as cancel, which gives a result whose path accessors
            // throw.
            var dialogResult = openFileDialog.ShowDialog() ?? false;

            var fileDialogResult = new FileDialogResult(dialogResult, openFileDialog.FileName);
            // The confirmed check must come first, because FullPath throws when YesWasClicked is
            // false.
            Log.Info(fileDialogResult.YesWasClicked ? "Save file " + fileDialogResult.FullPath : "Canceled.");
            return fileDialogResult;
        }
    }
}
