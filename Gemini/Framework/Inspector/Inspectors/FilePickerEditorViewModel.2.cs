/*
 * Edits a string property that holds a file path by opening a load-file dialog with the default
 * extension and filter given to the constructor.
 */
using System;
using System.Threading.Tasks;
using Caliburn.Micro;
using Gemini.Framework.Dialogs;
using NullGuard;
using Util.Inspection;
using Util.Inspection.Attributes;

namespace Gemini.Framework.Inspector.Inspectors
{
    public class FilePickerEditorViewModel : SingleValueEditor<string>
    {
        private readonly string _defaultExt;
        private readonly string _filter;

        public FilePickerEditorViewModel(IEditable editable, string defaultExt, string filter) : base(editable)
        {
            _defaultExt = defaultExt;
            _filter = filter;
        }

        public async Task BrowseFiles()
        {
            var dialogManager = IoC.Get<IDialogManager>();
            var res = await dialogManager.ShowResultDialogAsync<FileDialogResult>(new LoadFileDialog(null, _defaultExt, _filter));
            // Cancelling the dialog leaves the current path untouched; only a confirmed choice
            // writes FullPath into Value.
            if (!res.YesWasClicked)
                return;

            Value = res.FullPath;
        }
    }
}
