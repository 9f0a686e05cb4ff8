/*
 * Declares the File.Open command with the Load icon and a Ctrl+O gesture; it defines identity and
 * shortcut only, not what opening does.
 */
using Gemini.Framework.Commands;
using ELROLIA.Common.Framework;
using System.Windows.Input;

namespace GarviZa.Modules.ProjectManager.Commands
{
    public class LoadProjectCommand : CommandDefinition
    {
        public override string Name => "File.Open";

        public override string Icon => Icons.Load;

        public override KeyGesture Gesture => new KeyGesture(Key.O, ModifierKeys.Control);
    }
}
