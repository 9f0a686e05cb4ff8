/*
 * A layout item that can be closed asynchronously and reports whether it is valid.
 */
using System.Threading.Tasks;
using Gemini.Framework.Layout;

namespace Gemini.Framework.Documents
{
    public interface IDocument : ILayoutItem
    {
        Task CloseDocumentAsync();

        bool IsValid { get; }
    }
}
