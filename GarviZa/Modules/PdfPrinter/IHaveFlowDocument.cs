/*
 * Lets an object expose a WPF FlowDocument through one read-only property.
 */
using System.Windows.Documents;

namespace GarviZa.Modules.PdfPrinter;

public interface IHaveFlowDocument
{
    FlowDocument FlowDocument { get; }
}
