using System;
using System.Threading.Tasks;
using System.Windows.Documents;
using Gemini.Framework.Commands;
using Gemini.Framework.Dialogs;
using Gemini.Modules.Shell;
using GarviZa.Modules.PdfPrinter.Dialogs;
using GarviZa.Modules.ProjectManager;
using ELROLIA.Common.Framework;

namespace GarviZa.Modules.PdfPrinter.Commands;

public class PrintPdfCommand : CommandDefinition
{
    public override string Name => "Project.PrintPdf";
    public override string Icon => Icons.Printer;

    /// <summary>
    /// Builds the project report and opens it as a document, whose button prints it to PDF.
    /// </summary>
    public class Handler : GlobalCommandHandler<PrintPdfCommand>
    {
        private readonly IProjectManager _projectManager;
        private readonly IShell _shell;
        private readonly IDialogManager _dialogManager;

        public Handler(IProjectManager projectManager, IShell shell, IDialogManager dialogManager)
        {
            _projectManager = projectManager;
            _shell = shell;
            _dialogManager = dialogManager;
        }

        public override void Update(Command command)
        {
            command.Enabled = _projectManager.ProjectViewModel != null;
        }

        public override async Task Run(Command command)
        {
            if (_projectManager.ProjectViewModel is not ProjectViewModel project)
                return;

            FixedDocument document;
            using (var progress = _dialogManager.StartProgressDialogAsync())
            {
                try
                {
                    var definition = await new DocumentDefinitionBuilder(project, new DocumentBuilderSettings(), progress.Progress)
                        .Build(progress.UserCancellationRequestedToken);
                    document = new DocumentDefinitionRenderer(definition).RenderDocument();
                }
                catch (OperationCanceledException)
                {
                    return;
                }
            }

            await _shell.OpenDocumentAsync(new PrintPdfViewModel { TheFixedDocument = document });
        }
    }
}
