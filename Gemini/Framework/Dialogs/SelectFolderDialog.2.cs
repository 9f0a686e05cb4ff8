/*
 * Wraps the Windows Forms folder browser as an awaitable dialog. The constructor picks the start
 * folder and falls back to the user's Documents folder when the given path does not exist. Both
 * interface entry points go through ShowDialogAsync. It queues the browser on the UI thread and
 * returns a task that completes with a FolderDialogResult once the browser closes. Closed is
 * raised after the task's result is set.
 */
using Caliburn.Micro;
using System;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Gemini.Framework.Dialogs
{
    public class SelectFolderDialog : IResultDialog<FolderDialogResult>, IDialog
    {
	    private readonly string _initialDirectory;

        public event EventHandler Closed;

        public SelectFolderDialog(string initialDirectory)
	    {
		    if (initialDirectory == null)
			    throw new ArgumentNullException(nameof(initialDirectory), "[NullGuard] initialDirectory is null.");
			
		    // Example: a deleted or mistyped directory makes the browser open in Documents
		    // instead.
		    if (!System.IO.Directory.Exists(initialDirectory))
			    initialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);

		    _initialDirectory = initialDirectory;
	    }

        Task IDialog.ShowDialogAsync()
        {
            return ShowDialogAsync() ??
                throw new InvalidOperationException("[NullGuard] Return value of method 'System.Threading.Tasks.Task Gemini.Framework.Dialogs.SelectFolderDialog::Gemini.Framework.Dialogs.IDialog.ShowDialogAsync()' is null.");
        }

        public Task<FolderDialogResult> ShowResultDialogAsync()
        {
            return ShowDialogAsync() ??
                throw new InvalidOperationException("[NullGuard] Return value of method 'System.Threading.Tasks.Task`1<Gemini.Framework.Dialogs.FolderDialogResult> Gemini.Framework.Dialogs.SelectFolderDialog::ShowResultDialogAsync()' is null.");
        }

        public Task<FolderDialogResult> ShowDialogAsync()
        {
		    var tcs = new TaskCompletionSource<FolderDialogResult>();
		    // BeginOnUIThread queues the work instead of running it inline, so this method returns
		    // before the browser is shown.
		    Execute.BeginOnUIThread(() =>
		    {
			    var result = ShowFolderDialog(_initialDirectory);
			    tcs.SetResult(result);

			    Closed?.Invoke(this, EventArgs.Empty);
		    });

            var task = tcs.Task;
		    return task ??
				throw new InvalidOperationException("[NullGuard] Return value of method 'System.Threading.Tasks.Task`1<Gemini.Framework.Dialogs.FolderDialogResult> Gemini.Framework.Dialogs.SelectFolderDialog::ShowDialogAsync()' is null.");
		}

		private static FolderDialogResult ShowFolderDialog(string initialDirectory)
		{
			Log.Info("Opening FolderDialog at " + initialDirectory);
			
			var folderDialog = new FolderBrowserDialog
			{
				SelectedPath = initialDirectory,
			};

			var dialogResult = folderDialog.ShowDialog();
			Log.Info($"FolderDialog result: {dialogResult}");

			// Only OK counts as confirmation; SelectedPath is passed along whichever button was
			// pressed.
			var result = new FolderDialogResult(dialogResult == DialogResult.OK, folderDialog.SelectedPath);
			return result;
		}

        /// <summary>
        /// Logger named after this class, found by reflection on the declaring type of the static
        /// initializer.
        /// </summary>
        private static readonly Util.Logging.ILogger Log = Util.Logging.Logging
            .GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
    }
}
