/*
 * Immutable folder-picker outcome: whether the choice was confirmed, and the selected path, which
 * must not be null.
 */
using System;

namespace Gemini.Framework.Dialogs
{
	public class FolderDialogResult
	{
		private readonly string _path;

		public bool YesWasClicked { get; }

		public string Path => _path;

		public FolderDialogResult(bool yesWasClicked, string path)
		{
			if (path == null) throw new ArgumentNullException("path");

			YesWasClicked = yesWasClicked;
			_path = path;
		}
	}
}
