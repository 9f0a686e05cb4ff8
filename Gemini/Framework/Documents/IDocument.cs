using System.Threading.Tasks;
using Gemini.Framework.Layout;

namespace Gemini.Framework.Documents;

/// <summary>
/// An interface for documents.
/// </summary>
public interface IDocument : ILayoutItem
{
    /// <summary>
    /// Asynchronous close, in addition to the inherited Caliburn.Micro screen members.
    /// </summary>
    Task CloseDocumentAsync();

    bool IsValid
    {
        get;
    }
}
