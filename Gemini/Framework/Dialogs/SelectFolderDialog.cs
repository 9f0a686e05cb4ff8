/*
 * Shows the Windows Forms folder browser on the UI thread and returns the choice through a task,
 * in the same way as the save-file dialog. At construction, a starting folder that does not exist
 * is replaced by the user's Documents folder. Closed is raised after the task's result is set.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Caliburn.Micro;
using Microsoft.Extensions.Logging;
using ELROLIA.Common.Framework;
using JetBrains.Annotations;
using MethodBase = System.Reflection.MethodBase;

namespace Gemini.Framework.Dialogs
{
	public class SelectFolderDialog : IResultDialog<FolderDialogResult>
	{
		private static readonly ILogger Log = Logging.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		private readonly string _initialDirectory;

		public event EventHandler Closed;

		public IDialogManager DialogManager { get; set; }

		public SelectFolderDialog([NotNull] string initialDirectory)
		{
			if (initialDirectory == null) throw new ArgumentNullException("initialDirectory");
			// Existence is checked once, here, and not again when the dialog is shown.
			if (!Directory.Exists(initialDirectory))
			{
				initialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
			}
			_initialDirectory = initialDirectory;
		}

		Task IDialog.ShowDialogAsync()
		{
			return ShowDialogAsync();
		}

		public Task<FolderDialogResult> ShowResultDialogAsync()
		{
			return ShowDialogAsync();
		}

		public Task<FolderDialogResult> ShowDialogAsync()
		{
			var tcs = new TaskCompletionSource<FolderDialogResult>();
			Execute.BeginOnUIThread(() =>
			{
				var result = ShowFolderDialog(_initialDirectory);
				tcs.SetResult(result);
				Closed?.Invoke(this, EventArgs.Empty);
			});

			return tcs.Task;
		}

		private static FolderDialogResult ShowFolderDialog(string initialDirectory)
		{
			Log.LogInformation("Opening FolderDialog at " + initialDirectory);

			var folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog
			{
				SelectedPath = initialDirectory
			};
			var result = folderBrowserDialog.ShowDialog();
			Log.LogInformation($"FolderDialog result: {result}");
			// On cancel, SelectedPath keeps its preset value, so a non-null path comes back either
			// way and callers must check YesWasClicked.
			return new FolderDialogResult(result == System.Windows.Forms.DialogResult.OK, folderBrowserDialog.SelectedPath);
		}
	}
}
