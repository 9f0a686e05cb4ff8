/*
 * Defines the Edit.Cut command, with its cut icon and the Ctrl+X shortcut, and declares no handler
 * of its own in this class.
 */
using System.Windows.Input;
using Gemini.Framework.Commands;

namespace GarviZa.Modules.LogicEditor.Commands
{
    public class CutCommand : CommandDefinition
    {
        public override string Name
        {
            get { return "Edit.Cut"; }
        }

        public override string Icon => ELROLIA.Common.Framework.Icons.Cut;

        public override KeyGesture Gesture
        {
            get { return new KeyGesture(Key.X, ModifierKeys.Control); }
        }
    }
}
