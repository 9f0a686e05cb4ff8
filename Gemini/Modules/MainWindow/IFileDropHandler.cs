/*
 * Checks whether a set of dropped files, given as strings, can be handled, and handles them
 * asynchronously.
 */
using System.Threading.Tasks;
using elrolia.Util.Annotations;

namespace Gemini.Modules.MainWindow
{
    public interface IFileDropHandler
    {
        Task HandleFileDrop([NotNull] string[] files);
        bool CanHandleFiles([NotNull] string[] files);
    }
}
