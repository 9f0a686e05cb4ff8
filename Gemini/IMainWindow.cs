/*
 * A Caliburn.Micro view-aware, guarded, closable main window that holds the shell and another
 * object, with size, state and title, a ViewLoaded event and a Closing flag.
 */
using System;
using Caliburn.Micro;
using Gemini.Modules.Shell;
using System.Windows;

namespace Gemini;

public interface IMainWindow : IViewAware, IGuardClose, IClose
{
    IShell Shell { get; set; }
    object Other { get; set; }

    event EventHandler ViewLoaded;
        
    double Width { get; set; }
    double Height { get; set; }
    WindowState WindowState { get; set; }

    /// <summary>
    /// Gets or sets the Window Title.
    /// </summary>
    string Title { get; set; }

    bool Closing { get; }
}
