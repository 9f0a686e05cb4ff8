using System.Threading;
using System.Threading.Tasks;

namespace Gemini;

/// <summary>
/// Similar to the Caliburn.Micro IGuardClose interface, for objects
/// that need to check if the application can be shutdown.
/// </summary>
public interface IGuardShutdown
{
    /// <summary>
    /// Called to check whether the application can be closed.
    /// </summary>
    Task<bool> CanShutdownAsync(CancellationToken ct = default);
}
