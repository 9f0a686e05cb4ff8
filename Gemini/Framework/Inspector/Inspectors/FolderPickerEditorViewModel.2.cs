/*
 * Edits a string property that holds a folder path by opening the folder browser dialog and
 * passing it the current Value.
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
    public class FolderPickerEditorViewModel : SingleValueEditor<string>
    {
        public FolderPickerEditorViewModel(IEditable editable) : base(editable)
        {
        }

        public async Task BrowseFolders()
        {
            var dialogManager = IoC.Get<IDialogManager>();
            var res = await dialogManager.ShowFolderBrowserDialog(Value);
            // A cancelled dialog returns early, so Value changes only when the choice is
            // confirmed.
            if (!res.YesWasClicked)
                return;

            Value = res.Path;
        }
    }
}
