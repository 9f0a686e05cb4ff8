/*
 * Save-file counterpart of LoadFileDialog: it queues the platform save dialog on the UI thread,
 * completes the returned task with a FileDialogResult, then raises Closed. The native dialog is
 * pre-filled with the suggested name and asks before overwriting an existing file.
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
	public class SaveFileDialog : IResultDialog<FileDialogResult>
	{
		private static readonly ILogger Log =
			ELROLIA.Common.Framework.Logging.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		private readonly string _fileExtension;
		private readonly string _filter;
		private readonly string _initialDirectory;
		private readonly string _suggestedFileName;

		public SaveFileDialog(string initialDirectory, string suggestedFileName, string fileExtension, string filter)
		{
			_initialDirectory = initialDirectory;
			_suggestedFileName = suggestedFileName;
			_fileExtension = fileExtension;
			_filter = filter;
		}

		public IDialogManager DialogManager { get; set; }
		public event System.EventHandler Closed;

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

			Execute.BeginOnUIThread(() =>
				{
					var result = ShowSaveFileDialog(_initialDirectory, _suggestedFileName, _fileExtension, _filter);

					tcs.SetResult(result);
					Closed?.Invoke(this, System.EventArgs.Empty);
				}
			);

			return tcs.Task;
		}

		private static FileDialogResult ShowSaveFileDialog(string initialDirectory, string suggestedFileName, string fileExtension, string filter)
		{
			Log.LogInformation($"Opening SaveFileDialog at {initialDirectory}, extension {fileExtension}, filter {filter}.");

			// Values go to the native dialog as given, with no null replacement here; the
			// ShowSaveFileDialog extension supplies empty strings for null arguments.
			Microsoft.Win32.SaveFileDialog dialog = new Microsoft.Win32.SaveFileDialog
			{
				DefaultExt = fileExtension,
				InitialDirectory = initialDirectory,
				OverwritePrompt = true,
				Filter = filter,
				ValidateNames = true,
				FileName = suggestedFileName,
			};

			// A null from ShowDialog counts as not confirmed, and the dialog's FileName is stored
			// even when the user cancels.
			var result = new FileDialogResult(dialog.ShowDialog() ?? false, dialog.FileName);

			Log.LogInformation(result.YesWasClicked ? $"Save file {result.FullPath}"
                : $"Canceled.");

			return result;
		}
	}
}
