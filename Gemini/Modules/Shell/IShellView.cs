/*
 * Exposes the shell view's AvalonDock DockingManager.
 */
using AvalonDock;

namespace Gemini.Modules.Shell;

public interface IShellView
{
    DockingManager DockingManager {get;}
}
