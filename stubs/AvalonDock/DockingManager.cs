// Stand-in for AvalonDock's DockingManager: no docking, it hosts its content (the shell lays out its panes itself).
using System.Windows.Controls;

namespace AvalonDock;

public class DockingManager : ContentControl
{
}
