/*
 * Checks whether a set of dropped files is acceptable and handles them asynchronously.
 */
using System.Threading.Tasks;

namespace Gemini;

public interface IFileDropHandler
{
    Task HandleFileDrop(string[] files);
    bool CanHandleFiles(string[] files);
}
