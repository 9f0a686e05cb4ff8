/*
 * Exposes a project and three commands for PDF printing, project verification and compilation. The
 * commands are looked up once in the constructor from the ICommandService in the Caliburn IoC
 * container and then kept in readonly fields, so the container must be set up before an instance
 * is created.
 */
using System.Windows.Input;
using Gemini.Framework.Commands;
using JetBrains.Annotations;
using NullGuard;
using Caliburn.Micro;
using GarviZa.Modules.ErrorList.Commands;
using GarviZa.Modules.PdfPrinter.Commands;
using GarviZa.Modules.ProjectManager.Commands;
using System;

namespace GarviZa.Modules.ProjectManager.Documents.ProjectInfo
{
    public class ProjectInfoViewModel : PropertyChangedBase
    {
        [NotNull]
        private readonly ProjectViewModel _project;

        [NotNull]
        private readonly ICommand _generatePdfCommand;

        [NotNull]
        private readonly ICommand _verifyCommand;
        
        [NotNull]
        private readonly ICommand _compileProjectCommand;

        /// <summary>
        /// Gives the view direct access to the project for binding its details.
        /// </summary>
        [NotNull]
        public ProjectViewModel Project => _project;

        [NotNull]
        public ICommand GeneratePdfCommand => _generatePdfCommand;

        [NotNull]
        public ICommand VerifyCommand => _verifyCommand;

        [NotNull]
        public ICommand CompileProjectCommand => _compileProjectCommand;
        
        /// <summary>
        /// Throws ArgumentNullException for a null project before any command lookup happens.
        /// </summary>
        public ProjectInfoViewModel([NotNull] ProjectViewModel project)
        {
            if (project == null)
            {
                throw new ArgumentNullException(nameof(project));
            }

            _project = project;

            ICommandService commandService = IoC.Get<ICommandService>();
            _generatePdfCommand = commandService.GetTargetableCommand<PrintPdfCommand>();
            _verifyCommand = commandService.GetTargetableCommand<VerifyProjectCommand>();
            _compileProjectCommand = commandService.GetTargetableCommand<CompileProjectCommand>();
        }
    }
}
