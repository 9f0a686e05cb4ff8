/*
 * Turns a project view model into a printable document definition made of a header, a footer and
 * an ordered list of content items. Build fills the header and footer, then appends the main page:
 * a title, general project info, optional communication parameters and the validation results
 * filtered by the settings. It then appends the content produced for each node by a per-node
 * builder, which receives this instance. Progress is reported as a fraction after each node, and
 * the logic block view models are refreshed once every node has been added.
 */
using Caliburn.Micro;
using GarviZa.Data.Validation;
using GarviZa.Modules.ProjectManager;
using GarviZa.Modules.PdfPrinter.Dialogs;
using GarviZa.Modules.PdfPrinter.Models;
using GarviZa.Modules.PdfPrinter.UserControls;
using GarviZa.Properties;
using ELROLIA.Common.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using Separator = System.Windows.Controls.Separator;

namespace GarviZa.Modules.PdfPrinter
{
    public class DocumentDefinitionBuilder
    {
        private readonly IProgress<ProgressMessage> _progress;

        /// <summary>
        /// These getters throw only if the backing field is null, but the fields are readonly and
        /// set in the constructor after its null checks, so they always return a value.
        /// </summary>
        public ProjectViewModel Project => _project ?? throw new InvalidOperationException("[NullGuard] Return value of property 'GarviZa.Modules.ProjectManager.ProjectViewModel GarviZa.Modules.PdfPrinter.DocumentDefinitionBuilder::Project()' is null.");
        private readonly ProjectViewModel _project;
        public DocumentBuilderSettings Settings => _settings ?? throw new InvalidOperationException("[NullGuard] Return value of property 'GarviZa.Modules.PdfPrinter.Dialogs.DocumentBuilderSettings GarviZa.Modules.PdfPrinter.DocumentDefinitionBuilder::Settings()' is null.");
        private readonly DocumentBuilderSettings _settings;
        public FontFamily FontFamily => _fontFamily ?? throw new InvalidOperationException("[NullGuard] Return value of property 'System.Windows.Media.FontFamily GarviZa.Modules.PdfPrinter.DocumentDefinitionBuilder::FontFamily()' is null.");
        private readonly FontFamily _fontFamily;

        public DocumentDefinitionBuilder(ProjectViewModel project, DocumentBuilderSettings settings, IProgress<ProgressMessage> progress)
        {
            if (project == null)
                throw new ArgumentNullException(nameof(project), "[NullGuard] project is null.");
            if (settings == null)
                throw new ArgumentNullException(nameof(settings), "[NullGuard] settings is null.");
            if (progress == null)
                throw new ArgumentNullException(nameof(progress), "[NullGuard] progress is null.");
            // Loads Roboto from the application assembly's embedded resources through a pack URI;
            // it is applied to each error item view.
            _fontFamily = new FontFamily("pack://application:,,,/GarviZa;component/Resources/Fonts/#Roboto");
            _progress = progress;
            _project = project;
            _settings = settings;
        }

        /// <summary>
        /// The order of the appended items is the order in the printed document: the main page
        /// comes first, then each node in the order of Project.Nodes.
        /// </summary>
        public async Task<DocumentDefinition> Build(CancellationToken ct)
        {
            // If the project has no compile result, the footer shows the not-compiled text in
            // place of the SHA-256 checksum.
            var doc = new DocumentDefinition(Settings)
            {
                Header = new HeaderDefinition
                {
                    HeaderText = Project.Name
                },
                Footer = new FooterDefinition
                {
                    FooterText = $"{Resources.Project}: {Project.Name}\n{Resources.Checksum}: {Project.CompileResult?.Sha256.ToString() ?? Resources.NotCompiled}"
                }
            };

            AppendMainPage(doc);

            await AppendNodes(doc, ct);

            // Needs the nodes to refresh
            foreach (var logicBlockViewModel in Project.BlockViewModels)
                logicBlockViewModel.Refresh();

            return doc;
        }

        private void AppendMainPage(DocumentDefinition doc)
        {
            doc.SequentialContent.Add(new TextContent
            {
                Text = Project.Name + " " + Resources.Pdf_Report,
                FontSize = Pdf.FontSize(28)
            });

            AppendGeneralProjectInfo(doc);

            AppendErrorsInfo(doc);
        }

        private void AppendErrorsInfo(DocumentDefinition doc)
        {
            // The validator is resolved from the Caliburn.Micro IoC container on every call, so
            // the listed errors reflect the project state when the document is built.
            ProjectValidationResult result = IoC.Get<IProjectValidator>().Validate(Project.Project);
            if (result.Errors.Any())
            {
                // The summary counts cover all severities, whatever the severity filter below
                // keeps, so the counts can exceed the number of listed items.
                doc.SequentialContent.Add(new TextContent
                {
                    Text = string.Format(Resources.ErrorsWarningsMessages, result.NumErrors, result.NumWarnings, result.NumInfos)
                });

                IEnumerable<ErrorItem> errorItems;
                
                // The setting narrows the listed items by severity; for example, ErrorsWarnings
                // keeps Error and Warning items and drops Info items.
                switch (Settings.IncludeErrorSeverity)
                {
                    case WhichErrors.Errors:
                        errorItems = result.Errors.Where(e => e.Severity == ValidationErrorSeverity.Error);
                        break;
                    case WhichErrors.ErrorsWarnings:
                        errorItems = result.Errors.Where(e => e.Severity == ValidationErrorSeverity.Error || e.Severity == ValidationErrorSeverity.Warning);
                        break;
                    case WhichErrors.ErrorsWarningsInfos:
                        errorItems = result.Errors;
                        break;
                    // An unrecognised setting falls back to listing every item.
                    default:
                        errorItems = result.Errors;
                        break;
                }

                foreach (ErrorItem info in errorItems)
                {
                    // Each item becomes its own view wrapped as UI content, so the renderer can
                    // flow and paginate the items one by one.
                    LogicErrorItemView view = new LogicErrorItemView
                    {
                        DataContext = info,
                        FontFamily = FontFamily,
                        FontSize = Pdf.FontSize(10.0)
                    };

                    doc.SequentialContent.Add(new UIContent(view));
                }
            } 
            else 
            {
                // Shown only when the validator returns no items at all, of any severity.
                doc.SequentialContent.Add(new TextContent
                {
                    Text = Resources.NoErrors
                });
            }
        }

        private void AppendGeneralProjectInfo(DocumentDefinition doc)
        {
            GarviZa.Data.ProjectSettings settings = Project.Project.Settings;
            doc.SequentialContent.Add(new TextContent
            {
                Text = $"{string.Format(Resources.Pdf_GeneratedBy, AppInfo.GetAppVersion())}\n" +
                       $"{DateTime.Now.ToShortDateString()} {DateTime.Now.ToShortTimeString()}" +
                       $"\n{Resources.Pdf_CreatedBy} {Project.Project.Settings.UserName}" +
                       $"\n{Project.Project.Settings.UserCompany}"
            });

            // Add a separator
            doc.SequentialContent.Add(new UIContent(new Separator()));

            // The communication section is added only for projects with more than one node; a
            // single-node project gets only the info block and one separator.
            if (Project.NumNodes > 1)
            {
                doc.SequentialContent.AddRange(new List<ContentDefinition>{
                new TextContent
                {
                    Text = $"{Resources.Pdf_CommunicationParameters}",
                    FontSize = 20,
                },
                new TextContent
                {
                    Text = $"{Resources.Pdf_Nodes}:  {Project.Nodes.Count} / 16\n" +
                           $"{Resources.Pdf_Timeout}: {settings.CommunicationTimeout.TotalMilliseconds:f0}ms\n" +
                           $"{Resources.Pdf_RadioFrameTime}: {Project.Project.RadioFrameTimeV07Small} ms\n"
                },
                new UIContent(new Separator())
                });
            }
        }

        private async Task AppendNodes(DocumentDefinition doc, CancellationToken ct)
        {
            // Each node adds an equal share of progress: with 4 nodes the reports are 0.25, 0.5,
            // 0.75 and 1.0. With no nodes the loop does not run and no progress is reported.
            double progressPerNode = 1.0 / Project.Nodes.Count;
            double progress = 0.0;
            foreach (var nodeViewModel in Project.Nodes)
            {
                var nodeBuilder = new NodeDocumentDefinitionBuilder(this, nodeViewModel);
                await nodeBuilder.GenerateContentAsync(ct);
                // The node's content is added only after its generation has finished, so node
                // sections never interleave.
                doc.SequentialContent.AddRange(nodeBuilder.Content);

                progress += progressPerNode;
                _progress.Report(new ProgressMessage(progress));
                // The short delay yields between nodes and throws when ct is cancelled, so
                // cancellation is also observed between nodes.
                await Task.Delay(10, ct);
            }
        }
    }
}
