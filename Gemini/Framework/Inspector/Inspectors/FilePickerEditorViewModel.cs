/*
 * Edits a path string through a file dialog that uses the default extension and filter given at
 * construction.
 */
using System;
using System.Threading.Tasks;
using Caliburn.Micro;
using Gemini.Framework.Dialogs;
using Util.Inspection;

namespace Gemini.Framework.Inspector.Inspectors
{
	public class FilePickerEditorViewModel : SingleValueEditor<string>
	{
		private readonly string _defaultExt;

		private readonly string _filter;

		public FilePickerEditorViewModel(IEditable editable, string defaultExt, string filter) : base(editable)
		{
			if (editable == null)
			{
				throw new ArgumentNullException("editable", "[NullGuard] editable is null.");
			}
			this._defaultExt = defaultExt;
			this._filter = filter;
		}

		public async Task BrowseFiles()
		{
			// The dialog manager is resolved from the IoC container on each call instead of being
			// held by the editor.
			FileDialogResult fileDialogResult = await IoC.Get<IDialogManager>(null).ShowResultDialogAsync<FileDialogResult>(new LoadFileDialog(null, this._defaultExt, this._filter));
			// Cancelling leaves Value untouched. Only a confirmed choice writes the full path,
			// which raises Changing and Changed through SingleValueEditor.
			if (!fileDialogResult.YesWasClicked)
			{
				return;
			}
			base.Value = fileDialogResult.FullPath;
		}
	}
}
