/*
 * Defines the Edit.SelectAll command, with the menu text "Select all" and the Ctrl+A shortcut, and
 * declares no handler of its own in this class.
 */
using System.Windows.Input;
using Gemini.Framework.Commands;

namespace GarviZa.Modules.LogicEditor.Commands
{
    public class SelectAllCommand : CommandDefinition
    {
        public override string Name
        {
            get { return "Edit.SelectAll"; }
        }

        public override string Text
        {
            get { return "Select all"; }
        }

        public override KeyGesture Gesture
        {
            get { return new KeyGesture(Key.A, ModifierKeys.Control); }
        }
    }
}
