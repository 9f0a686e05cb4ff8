/*
 * Defines the Edit.Paste command, with its paste icon and the Ctrl+V shortcut, and declares no
 * handler of its own in this class.
 */
using System.Windows.Input;
using Gemini.Framework.Commands;

namespace GarviZa.Modules.LogicEditor.Commands
{
    public class PasteCommand : CommandDefinition
    {
        public override string Name
        {
            get { return "Edit.Paste"; }
        }

        public override string Icon => ELROLIA.Common.Framework.Icons.Paste;

        public override KeyGesture Gesture
        {
            get { return new KeyGesture(Key.V, ModifierKeys.Control); }
        }
    }
}
