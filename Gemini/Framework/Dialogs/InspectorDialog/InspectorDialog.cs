/*
 * Dialog that builds an InspectorViewModel, points it at the object given to the constructor, and
 * adds OK and Cancel buttons in that order. Button clicks go straight to the base dialog handling.
 */
using AvalonDock;
using Gemini.Framework.Inspector;
using System;
using System.Windows;
using System.Windows.Controls;
using Util;
using NullGuard;

namespace Gemini.Framework.Dialogs.InspectorDialog
{
    [NullGuard(ValidationFlags.AllPublic)]
    public class InspectorDialog : DialogBase
    {
        private readonly InspectorViewModel _inspector;

        public InspectorViewModel Inspector => _inspector;

        public InspectorDialog(object obj)
        {
            _inspector = new InspectorViewModel();
            Inspector.Inspect(obj);
            
            this.BottomButtons.Add(new OkButton());
            this.BottomButtons.Add(new CancelButton());
        }

        protected override async System.Threading.Tasks.Task<bool> ButtonClickedHandlerAsync(DialogButtonBase button)
        {
            return await base.ButtonClickedHandlerAsync(button);
        }
    }
}
