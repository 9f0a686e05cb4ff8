/*
 * Declares the edit-password command by its name alone, with no icon, text, key gesture or handler
 * of its own.
 */
using System.Windows;
using Gemini.Framework;
using Gemini.Framework.Commands;
using Gemini.Framework.Dialogs;
using Google.Protobuf;

namespace GarviZa.Modules.ProjectManager.Commands
{
    public class EnterEditPasswordCommand : CommandDefinition
    {
        public EnterEditPasswordCommand()
        {
        }

        public override string Name => "Project.EnterEditPassword";
    }
}
