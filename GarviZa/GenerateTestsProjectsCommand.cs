/*
 * Declares the Debug.GenerateTestsProjects command and its global handler, which receives a dialog
 * manager and a project converter through its constructor and keeps them in read-only fields.
 */
using Gemini.Framework.Commands;
using Gemini.Framework.Dialogs;
using GarviZa.Data.Serialization;
using System.Basics;

namespace GarviZa;

[CommandDefinition]
public class GenerateTestsProjectsCommand : CommandDefinition
{
    public override string Name => "Debug.GenerateTestsProjects";

    [CommandHandler]
    public class Handler : GlobalCommandHandler<GenerateTestsProjectsCommand>
    {
        private readonly IDialogManager _dialogManager;
        private readonly IProjectConverter _projectConverter;

        public Handler(IDialogManager dialogManager, IProjectConverter projectConverter)
        {
            // The guard calls are chained, so both services are checked before either field is
            // assigned.
            NullGuard.NotNull(dialogManager, nameof(dialogManager))
                .NotNull(projectConverter, nameof(projectConverter));

            _dialogManager = dialogManager;
            _projectConverter = projectConverter;
        }
    }
}
