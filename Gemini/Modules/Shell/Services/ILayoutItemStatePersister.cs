/*
 * Saves or loads layout item state for a shell and its view to a named file, returning whether the
 * operation succeeded.
 */
using Gemini.Framework.Layout;

namespace Gemini.Modules.Shell.Services;

public interface ILayoutItemStatePersister
{
    bool TrySaveState(IShell shell, IShellView shellView, string fileName);

    bool TryLoadState(IShell shell, IShellView shellView, string fileName);
}
