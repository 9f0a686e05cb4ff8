/*
 * Defines the Edit.Redo command with the redo icon and the Ctrl+Y shortcut.
 */
using System.Windows.Input;

using Gemini.Framework.Commands;
using Util;

namespace Gemini.Modules.UndoRedo.Commands
{
    public class RedoCommand : CommandDefinition
    {
        public override string Name => "Edit.Redo";
        public override string Icon => Icons.Redo;

        public override KeyGesture Gesture => new KeyGesture(Key.Y, ModifierKeys.Control)!;
    }
}
