using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using GarviZa.Modules.PdfPrinter.Dialogs;
using GarviZa.Modules.PdfPrinter.Models;
using GarviZa.Modules.ProjectManager;

namespace GarviZa.Modules.PdfPrinter
{
    /// <summary>
    /// The report part of one node: a title on a new page, then each logic page of the node on a
    /// page of its own.
    /// </summary>
    public class NodeDocumentDefinitionBuilder
    {
        private readonly DocumentDefinitionBuilder _builder;
        private readonly NodeViewModel _node;

        public List<ContentDefinition> Content { get; } = new();

        public NodeDocumentDefinitionBuilder(DocumentDefinitionBuilder builder, NodeViewModel node)
        {
            _builder = builder;
            _node = node;
        }

        public Task GenerateContentAsync(CancellationToken ct)
        {
            Content.Add(new TextContent
            {
                Text = $"{_node.Name} (N{_node.NodeNumber:d2})",
                FontSize = Pdf.FontSize(20),
                BreakPageBefore = true
            });

            foreach (var page in _node.LogicEditor.Pages)
            {
                ct.ThrowIfCancellationRequested();
                Content.Add(new LogicPageDefinition(page)
                {
                    LandscapeOrientation = _builder.Settings.LogicOrientation == LogicOrientation.Landscape
                });
            }

            return Task.CompletedTask;
        }
    }
}
