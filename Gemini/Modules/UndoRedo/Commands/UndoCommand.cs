/*
 * Defines the Edit.Undo command with the undo icon and the Ctrl+Z shortcut.
 */
using System.Windows.Input;

using Gemini.Framework.Commands;
using Util;

namespace Gemini.Modules.UndoRedo.Commands
{
    public class UndoCommand : CommandDefinition
    {
        public override string Name => "Edit.Undo";
        public override string Icon => Icons.Undo;

        public override KeyGesture Gesture => new KeyGesture(Key.Z, ModifierKeys.Control)!;
    }
}
