/*
 * Lays out a document definition as a fixed document of pages. RenderDocument first flows every
 * content item into a FlowDocument whose page height is the print area less the measured header
 * and footer. While doing so, it records in _replacePages the page index where each page
 * definition lands. BuildFixedDocument then paginates the flow document and builds one fixed page
 * per flow page, with a header, a footer and that page's body. Finally, ReplacePages swaps each
 * recorded page for the page definition's own rendering plus a page number, so _replacePages must
 * be filled before BuildFixedDocument runs.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Media;
using GarviZa.Modules.PdfPrinter.Models;

namespace GarviZa.Modules.PdfPrinter
{
    public class DocumentDefinitionRenderer
    {
        public DocumentDefinition Definition => _definition ?? throw new InvalidOperationException("[NullGuard] Return value of property 'GarviZa.Modules.PdfPrinter.Models.DocumentDefinition GarviZa.Modules.PdfPrinter.DocumentDefinitionRenderer::Definition()' is null.");
        private readonly DocumentDefinition _definition;
        /// <summary>
        /// Maps each page definition to the zero-based index of the page it replaces.
        /// </summary>
        private readonly Dictionary<PageDefinition, int> _replacePages;

        public DocumentDefinitionRenderer(DocumentDefinition definition) 
        { 
            if (definition == null)
                throw new ArgumentNullException(nameof(definition), "[NullGuard] definition is null.");
            _replacePages = new Dictionary<PageDefinition, int>();
            _definition = definition;
        }

        /// <summary>
        /// Converts points to WPF device-independent units at 96 per inch: 12 pt gives 12 × 96 / 72
        /// = 16.
        /// </summary>
        public static double FontSize(double points) => points * (96.0 / 72.0);

        public FixedDocument RenderDocument()
        {
            // Determine actual area for flowDocument and measure of header and footer
            var headerHeight = MeasureHeight(GetHeader());
            // Page index 1 is used only for measuring; the footer height is taken as the same on
            // every page.
            var footerHeight = MeasureHeight(GetFooter(1));
            // Content flows into the print area less the header and footer heights, so the body
            // fits between them on each page.
            var flowDocument = new FlowDocument
            {
                FontFamily = new FontFamily("Roboto"),
                PageWidth = Definition.PrintAreaWidth,
                PageHeight = Definition.PrintAreaHeight - headerHeight - footerHeight,
                ColumnWidth = Definition.PrintAreaWidth,
                PagePadding = new Thickness(0),
                FontSize = FontSize(12)
            };

            var flowDocPaginator = (flowDocument as IDocumentPaginatorSource).DocumentPaginator;

            ContentDefinition? previousContent = null;
            int prevPage = 0;
            foreach (var content in Definition.SequentialContent)
            {
                // Content after a page definition starts on a new page, so it does not share the
                // page that is replaced later.
                if (previousContent is PageDefinition)
                {
                    content.BreakPageBefore = true;
                }

                content.AddToDocument(flowDocument.Blocks);

                if (content is PageDefinition CurrentPageDefinition)
                {
                    // Consecutive page definitions each take the next page, so the index is
                    // advanced without repaginating.
                    if (previousContent is PageDefinition)
                    {
                        prevPage++;
                    }
                    else
                    {
                        // Adding blocks can invalidate the pagination, so the count is recomputed
                        // when needed; the last page index is taken as the page this definition
                        // occupies, for example PageCount 5 gives index 4.
                        if (!flowDocPaginator.IsPageCountValid)
                        {
                            flowDocPaginator.ComputePageCount();
                            prevPage = flowDocPaginator.PageCount - 1;
                        }
                        else
                        {
                            prevPage = flowDocPaginator.PageCount - 1;
                        }
                    }
                    _replacePages[CurrentPageDefinition] = prevPage;
                }
                previousContent = content;
            }

            // BuildFixedDocument always returns a new document, so the null check never fires.
            return BuildFixedDocument(flowDocument) ?? throw new InvalidOperationException("[NullGuard] Return value of method 'System.Windows.Documents.FixedDocument GarviZa.Modules.PdfPrinter.DocumentDefinitionRenderer::RenderDocument()' is null.");
        }

        private FixedDocument BuildFixedDocument(FlowDocument doc)
        {
            var sourceFlowDocPaginator = (doc as IDocumentPaginatorSource).DocumentPaginator;

            // Paginates at the full page size; the margin is applied by the page panel in the next
            // step.
            sourceFlowDocPaginator.PageSize = new Size(Definition.PageWidth, Definition.PageHeight);
            if (!sourceFlowDocPaginator.IsPageCountValid)
            {
                sourceFlowDocPaginator.ComputePageCount();
            }

            FixedDocument document = new FixedDocument();
            var pages = new List<PageContent>();
            for (int i = 0; i < sourceFlowDocPaginator.PageCount; i++)
            {
                // The header and footer are added before the body, and LastChildFill makes the
                // body, added last, take the remaining space.
                var panel = new DockPanel
                {
                    Margin = new Thickness(Definition.Margin),
                    Width = Definition.PrintAreaWidth,
                    Height = Definition.PrintAreaHeight,
                    LastChildFill = true,
                };

                panel.Children.Add(GetHeader());
                // The footer receives the zero-based page index, whereas the height measurement
                // above used 1.
                panel.Children.Add(GetFooter(i));
                AddPageBody(sourceFlowDocPaginator, i, panel);

                pages.Add(GetPage(panel));
            }

            // Replacement happens after every page is built, so the recorded indices match
            // positions in the list.
            ReplacePages(pages);

            foreach (var page in pages)
            {
                document.Pages.Add(page);
            }

            return document;
        }

        private void ReplacePages(List<PageContent> pages)
        {
            foreach (var (pdfPage, index) in _replacePages)
            {
                // Landscape pages swap the print area width and height.
                double width = pdfPage.LandscapeOrientation ? Definition.PrintAreaHeight : Definition.PrintAreaWidth;
                double height = pdfPage.LandscapeOrientation ? Definition.PrintAreaWidth : Definition.PrintAreaHeight;
                var grid = new Grid()
                {
                    Margin = new Thickness(Definition.Margin),
                    Width = width,
                    Height = height,
                    VerticalAlignment = VerticalAlignment.Bottom,
                    HorizontalAlignment = HorizontalAlignment.Right
                };

                var pageNrText = new TextBlock()
                {
                    Text = $"{index + 1}",
                    FontSize = Pdf.FontSize(12),
                    HorizontalAlignment = HorizontalAlignment.Center,
                    VerticalAlignment = VerticalAlignment.Center,
                };
                if (pdfPage.LandscapeOrientation)
                {
                    // In double-sided printing, an odd index means an even page number (index 1 is
                    // page 2), which moves the number to the top for rotated landscape pages or to
                    // the left for portrait pages.
                    pageNrText.VerticalAlignment = Definition.Settings.PrintDoubleSided && index % 2 != 0 ? VerticalAlignment.Top : VerticalAlignment.Center;
                    pageNrText.HorizontalAlignment = HorizontalAlignment.Left;
                    pageNrText.LayoutTransform = new RotateTransform(90);
                }
                else
                {
                    pageNrText.VerticalAlignment = VerticalAlignment.Center;
                    pageNrText.HorizontalAlignment = Definition.Settings.PrintDoubleSided && index % 2 != 0 ? HorizontalAlignment.Left : HorizontalAlignment.Center;
                }

                var border = new Border();
                // The border receives the one-based page number that is also printed on the page.
                pdfPage.PackActualPageIntoBorder(border, index + 1);

                // The border and the page number share the grid's single cell, so the number is
                // drawn over the page content.
                grid.Children.Add(border);
                grid.Children.Add(pageNrText);

                // Removing and reinserting at the same index keeps the page count and order; the
                // index must be below pages.Count, or RemoveAt throws.
                pages.RemoveAt(index);
                var newPage = GetPage(grid, pdfPage.LandscapeOrientation);
                pages.Insert(index, newPage);
            }
        }

        private void AddPageBody(DocumentPaginator sourceFlowDocPaginator, int pageNumber, DockPanel panel)
        {
            var body = new DocumentPageView
            {
                DocumentPaginator = sourceFlowDocPaginator,
                PageNumber = pageNumber,
                Margin = new Thickness(0),
                HorizontalAlignment = HorizontalAlignment.Left
            };

            panel.Children.Add(body);
        }

        /// <summary>
        /// Landscape pages get the page width and height swapped.
        /// </summary>
        private PageContent GetPage(UIElement pageContent, bool landscapeOrientation = false)
        {
            var page = new FixedPage
            {
                Width = landscapeOrientation ? Definition.PageHeight : Definition.PageWidth,
                Height = landscapeOrientation ? Definition.PageWidth : Definition.PageHeight
            };

            page.Children.Add(pageContent);
            return new PageContent { Child = page };
        }

        private UIElement GetHeader()
        {
            // A new element is requested for each page because a WPF element can have only one
            // parent panel; with no header, an empty Border is used, which measures 0 high and
            // leaves the whole height to the body.
            return Definition.Header?.GenerateElement() ?? new Border();
        }

        private UIElement GetFooter(int pageIndex)
        {
            return Definition.Footer?.GenerateElement(Definition.Settings, pageIndex) ?? new Border();
        }

        private double MeasureHeight(UIElement element)
        {
            // Measure, Arrange and UpdateLayout run within the print area so DesiredSize holds the
            // height the element needs at the print width.
            element.Measure(new Size(Definition.PrintAreaWidth, Definition.PrintAreaHeight));
            element.Arrange(new Rect(new Size(Definition.PrintAreaWidth, Definition.PrintAreaHeight)));
            element.UpdateLayout();
            return element.DesiredSize.Height;
        }

    }
}
