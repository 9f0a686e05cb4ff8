using System.Windows;

namespace GarviZa.Modules.LogicEditor.Views;

/// <summary>
/// Interface for the logic editor view, providing methods to interact with the view's zoom and pan functionality.
/// </summary>
public interface ILogicEditorView
{
    /// <summary>Is mouse over the graph surface?</summary>
    bool IsMouseOverGraph { get; }
    /// <summary>Current mouse position in graph coordinates.</summary>
    Point MouseGraphPosition { get; }
    /// <summary>Current content scale (zoom level) of the graph.</summary>
    double ContentScale { get; }

    /// <summary>
    /// Fit all blocks and links into the visible editor region.
    /// No-op if the editor has not been rendered yet.
    /// </summary>
    void FitContent(bool animate = true);

    /// <summary>
    /// Zoom toward <paramref name="centerPoint"/> in graph coordinates.
    /// </summary>
    /// <param name="centerPoint">Point to zoom toward/away from.</param>
    /// <param name="scale">Target zoom level.</param>
    void AnimatedZoomTo(Point centerPoint, double scale);
}
