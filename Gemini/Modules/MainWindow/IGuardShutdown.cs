/*
 * Asks asynchronously, with optional cancellation, whether shutdown may proceed.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Gemini.Modules.MainWindow
{
    public interface IGuardShutdown
    {
        Task<bool> CanShutdownAsync(CancellationToken ct = default);
    }
}
