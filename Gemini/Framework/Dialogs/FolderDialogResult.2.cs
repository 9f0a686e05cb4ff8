/*
 * Immutable result of a folder selection: whether the dialog was confirmed, and the chosen path,
 * which the constructor rejects when it is null.
 */
using Caliburn.Micro;

namespace Gemini.Framework.Dialogs
{
	public class FolderDialogResult
	{
        public bool YesWasClicked { get; }
		public string Path { get; }

		public FolderDialogResult(bool yesWasClicked, string path)
		{
			if (path == null)
				throw new System.ArgumentNullException(nameof(path), "[NullGuard] path is null.");

            YesWasClicked = yesWasClicked;
            Path = path;
		}
	}
}
