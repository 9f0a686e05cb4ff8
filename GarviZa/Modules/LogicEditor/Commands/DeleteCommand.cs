/*
 * Defines the Edit.Delete command, with its delete icon and the plain Delete key shortcut, and
 * declares no handler in this class.
 */
using System.Windows.Input;
using Gemini.Framework.Commands;

namespace GarviZa.Modules.LogicEditor.Commands
{
    public class DeleteCommand : CommandDefinition
    {
        public override string Name
        {
            get { return "Edit.Delete"; }
        }

        public override string Icon => ELROLIA.Common.Framework.Icons.Delete;

        public override KeyGesture Gesture
        {
            get { return new KeyGesture(Key.Delete); }
        }
    }
}
