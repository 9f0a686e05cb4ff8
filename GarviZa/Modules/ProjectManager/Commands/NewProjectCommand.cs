/*
 * Declares the File.New command with the New icon and a Ctrl+N gesture, supplying identity and
 * shortcut without any creation logic.
 */
using Gemini.Framework.Commands;
using ELROLIA.Common.Framework;
using System.Windows.Input;

namespace GarviZa.Modules.ProjectManager.Commands
{
    public class NewProjectCommand : CommandDefinition
    {
        public override string Name => "File.New";
        public override string Icon => Icons.New;

        public override KeyGesture Gesture => new KeyGesture(Key.N, ModifierKeys.Control);
    }
}
