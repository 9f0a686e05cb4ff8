/*
 * Defines the Edit.Copy command, with its copy icon and the Ctrl+C shortcut, and declares no
 * handler of its own in this class.
 */
using System.Windows.Input;
using Gemini.Framework.Commands;

namespace GarviZa.Modules.LogicEditor.Commands
{
    public class CopyCommand : CommandDefinition
    {
        public override string Name
        {
            get { return "Edit.Copy"; }
        }

        public override string Icon => ELROLIA.Common.Framework.Icons.Copy;

        public override KeyGesture Gesture
        {
            get { return new KeyGesture(Key.C, ModifierKeys.Control); }
        }
    }
}
