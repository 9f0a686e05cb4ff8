using System;
using System.Threading.Tasks;
using Caliburn.Micro;
using Gemini.Framework.Documents;
using Gemini.Framework.Layout;
using Gemini.Framework.Tools;

namespace Gemini.Modules.Shell;

/// <summary>
/// The main window's content: menu, tool bar, status bar, the open documents (one of them selected) and the shown
/// tools. Commands are routed to the active layout item and the selected document.
/// </summary>
public interface IShell : IScreen
{
    event EventHandler ActiveDocumentChanging;
    event EventHandler ActiveDocumentChanged;

    bool IsVisible { get; set; }

    /// <summary>
    /// The document or tool the user works in; setting a document selects it.
    /// </summary>
    ILayoutItem ActiveLayoutItem { get; set; }

    IDocument SelectedDocument { get; }

    IObservableCollection<IDocument> Documents { get; }

    void ShowTool<TTool>() where TTool : ITool;

    void ShowTool(Type toolType);

    void ShowTool(ITool model);

    Task OpenDocumentAsync(IDocument model);

    Task CloseDocumentAsync(IDocument document);

    Task CloseAllDocuments();
}
