/*
 * Shows the Windows Forms save-file dialog on the UI thread and delivers the outcome through a
 * task. ShowDialogAsync queues the work with Execute.BeginOnUIThread and returns a
 * TaskCompletionSource task that completes once the modal dialog returns. Closed is raised after
 * the result is set. The non-generic interface method and ShowResultDialogAsync both forward to
 * it.
 */
using System;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using Caliburn.Micro;
using Microsoft.Extensions.Logging;
using ELROLIA.Common.Framework;
using Gemini.Annotations;

namespace Gemini.Framework.Dialogs
{
	public class SaveFileDialog : IResultDialog<FileDialogResult>
	{
		private static readonly ILogger Log = Logging.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		private readonly string _initialDirectory;
		private readonly string _fileName;
		private readonly string _fileExtension;
		private readonly string _filter;

		public event EventHandler Closed;

		public IDialogManager DialogManager { get; set; }

		public SaveFileDialog([NotNull] string initialDirectory, [NotNull] string fileName, [NotNull] string fileExtension, [NotNull] string filter)
		{
			if (initialDirectory == null) throw new ArgumentNullException("initialDirectory");
			if (fileName == null) throw new ArgumentNullException("fileName");
			if (fileExtension == null) throw new ArgumentNullException("fileExtension");
			if (filter == null) throw new ArgumentNullException("filter");

			_initialDirectory = initialDirectory;
			_fileName = fileName;
			_fileExtension = fileExtension;
			_filter = filter;
		}

		/// <summary>
		/// Explicit implementation, so a call through the non-generic interface gets the same typed
		/// task.
		/// </summary>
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
			var tcs = new TaskCompletionSource<FileDialogResult>();

			Execute.BeginOnUIThread(() =>
			{
				var result = ShowSaveFileDialog(_initialDirectory, _fileName, _fileExtension, _filter);
				// The task completes before Closed is raised.
				tcs.SetResult(result);
				Closed?.Invoke(this, EventArgs.Empty);
			});

			return tcs.Task;
		}

		/// <summary>
		/// Runs synchronously and blocks until the modal dialog is dismissed, after logging the
		/// requested settings.
		/// </summary>
		private static FileDialogResult ShowSaveFileDialog(string initialDirectory, string fileName, string fileExtension, string filter)
		{
			Log.LogInformation($"Opening SaveFileDialog at {initialDirectory}, fileName {fileName}, extension {fileExtension}, filter {filter}.");

			// ValidateNames restricts the dialog to valid file names, and DefaultExt is appended
			// when the user types no extension.
			var dialog = new System.Windows.Forms.SaveFileDialog
			{
				ValidateNames = true,
				InitialDirectory = initialDirectory,
				FileName = fileName,
				DefaultExt = fileExtension,
				Filter = filter
			};

			// Any outcome other than OK, such as Cancel, yields an unconfirmed result with a null
			// path.
			if (dialog.ShowDialog() == DialogResult.OK)
			{
				var result = new FileDialogResult(true, dialog.FileName);
				Log.LogInformation(result.YesWasClicked ? "Save file " + result.FullPath : "Canceled.");
				return result;
			}

			return new FileDialogResult(false, null);
		}
	}
}
