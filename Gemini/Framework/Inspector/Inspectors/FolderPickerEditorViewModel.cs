/*
 * Edits a folder path string through a folder browser dialog that opens at the current value.
 */
using System;
using System.Threading.Tasks;
using Caliburn.Micro;
using Gemini.Framework.Dialogs;
using Util.Inspection;

namespace Gemini.Framework.Inspector.Inspectors
{
	public class FolderPickerEditorViewModel : SingleValueEditor<string>
	{
		public FolderPickerEditorViewModel(IEditable editable) : base(editable)
		{
			if (editable == null)
			{
				throw new ArgumentNullException("editable", "[NullGuard] editable is null.");
			}
		}

		public async Task BrowseFolders()
		{
			FolderDialogResult folderDialogResult = await IoC.Get<IDialogManager>(null).ShowFolderBrowserDialog(base.Value);
			// Only a confirmed dialog writes the chosen path back; cancelling keeps the old path.
			if (!folderDialogResult.YesWasClicked)
			{
				return;
			}
			base.Value = folderDialogResult.Path;
		}
	}
}
