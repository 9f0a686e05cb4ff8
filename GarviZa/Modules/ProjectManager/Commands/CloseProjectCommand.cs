/*
 * Declares the File.CloseProject command; only its name is defined here.
 */
namespace GarviZa.Modules.ProjectManager.Commands
{
    using Gemini.Framework.Commands;

    public class CloseProjectCommand : CommandDefinition
    {
        public override string Name => "File.CloseProject";
    }
}
