/*
 * Code-behind for the logic editor surface. It drives a zoom-and-pan control with stepped wheel
 * and button zoom, right-drag panning, fit-to-content centering and per-page view memory.
 * CenterView fits the InnerContent bounds and rebuilds a table of discrete scales around that fit.
 * ZoomStep, AnimatedZoomTo and page restore all look scales up by the integer step held in
 * _currentZoom. The right-button handlers share press points, a panning flag and the previously
 * captured element, so a drag can take mouse capture and hand it back. On a data context change,
 * the outgoing page's step and offsets are saved, and a page seen before is restored while a new
 * one is centered.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using Caliburn.Micro;
using Gemini.Modules.Shell;
using GraphEditor.Controls;
using Microsoft.Extensions.Logging;
using GarviZa.Modules.LogicEditor.ViewModels;
using ELROLIA.Common;
using Cursors = System.Windows.Input.Cursors;
using Rectangle = System.Windows.Shapes.Rectangle;
using DragEventArgs = System.Windows.DragEventArgs;

namespace GarviZa.Modules.LogicEditor.Views;

public partial class LogicEditorView : UserControl, ILogicEditorView
{
    private static readonly ILogger Log = ELROLIA.Common.Framework.Logging.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

    /// <summary>
    /// A null DataContext becomes InvalidOperationException; a DataContext of another type fails
    /// the cast.
    /// </summary>
    public LogicEditorViewModel ViewModel => (LogicEditorViewModel)DataContext ?? throw new InvalidOperationException();

    public double ContentScale => ZoomAndPanControl.ContentScale;

    /// <summary>
    /// Step index to content scale, holding keys -15 to 15 once CenterView gets past its size check
    /// and empty before then.
    /// </summary>
    private readonly Dictionary<int, double> _zoomValues = [];
    /// <summary>
    /// Step 0 is the fit scale; ZoomStep keeps the index within -10 to 10.
    /// </summary>
    private int _currentZoom = 0;
    /// <summary>
    /// Keyed by the page object set as InnerContent's data context.
    /// </summary>
    private readonly Dictionary<object, ZoomState> _pageZoomStates = [];

    public LogicEditorView()
    {
        this.InitializeComponent();
    }
    
    public override void OnApplyTemplate()
    {
        base.OnApplyTemplate();
        // Each resize refits to ContentRect without resetting the step index or rebuilding the
        // scale table.
        this.GraphContainerBorder.SizeChanged += delegate { this.ZoomAndPanControl.ZoomTo(this.ContentRect); };
    }
    
    private void OnMouseWheel(object sender, MouseWheelEventArgs e)
    {
        // Only the wheel direction counts, so each event moves exactly one step whatever its
        // delta.
        var sign = Math.Sign(e.Delta);
        var point = e.GetPosition(this.GraphContainerBorder);
        ZoomStep(sign, point);
        e.Handled = true;
    }

    private void ZoomStep(int sign, Point point)
    {
        if (sign < 0)
        {
            this._currentZoom = Math.Max(-10, this._currentZoom - 1);
        }

        if (sign > 0)
        {
            this._currentZoom = Math.Min(10, this._currentZoom + 1);
        }

        // With no table entry the step index has still moved, but no zoom happens. At step 10, a
        // further step up stays at 10 and re-applies the same scale.
        if (!this._zoomValues.TryGetValue(this._currentZoom, out var zoomValue))
        {
            return;
        }

        this.ZoomAndPanControl.ZoomAboutPoint(zoomValue, point);
    }

    private Point _originalContentMouseDownPoint;
    private Point _originalMouseDownGlobal;
    private Vector _totalDragVector;
    /// <summary>
    /// The pointer must travel more than this in scroll viewer units before a right drag pans. A
    /// move of (3,4) has length 5 and does not pan; a move of (4,4) has length 5.66 and does.
    /// </summary>
    private const double MinPanDistance = 5;
    private bool _isPanning = false;

    /// <summary>
    /// Holds whatever had capture before the right press, so capture can be handed back on release.
    /// </summary>
    private IInputElement? _previousElement;
    
    private void ZoomAndPanControl_OnPreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
    {
        this._originalContentMouseDownPoint = e.GetPosition(this.GraphContainerBorder);
        this._originalMouseDownGlobal = e.GetPosition(this.TheScrollViewer);
            
        this._previousElement = Mouse.Captured;
        // Handled is left unset, so the right press still reaches other handlers.
        this.ZoomAndPanControl.CaptureMouse();
        this._totalDragVector = new Vector();
    }
    
    private void ZoomAndPanControl_OnPreviewMouseRightButtonUp(object sender, MouseButtonEventArgs e)
    {
        Mouse.OverrideCursor = null;
        this.ZoomAndPanControl.ReleaseMouseCapture();
        // Capture returns to the earlier holder only while the left button is still down, so its
        // left drag keeps receiving mouse events.
        if (e.LeftButton == MouseButtonState.Pressed)
        {
            this._previousElement?.CaptureMouse();

        }

        // Only a real pan swallows the release. A right click without movement still propagates.
        if (this._isPanning)
        {
            e.Handled = true;
        }
        
        this._isPanning = false;
        this._previousElement = null;
    }

    private void OnMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
    {
        if (e.RightButton == MouseButtonState.Pressed)
        {
            // While the zoom control holds capture for a right drag, a left release is forwarded
            // to the element that held capture before.
            this._previousElement?.RaiseEvent(e);
        }
    }
    
    #region Panning

    private void OnZoomAndPanControlMouseMove(object sender, MouseEventArgs e)
    {
        if (e.RightButton == MouseButtonState.Pressed && this.ZoomAndPanControl.IsMouseCaptured)
        {
            var pt = e.GetPosition(this.TheScrollViewer);

            var distance = pt - this._originalMouseDownGlobal;

            // Once set, _isPanning stays true until the right button is released.
            if (distance.Length > MinPanDistance)
            {
                this._isPanning = true;
                Mouse.OverrideCursor = Cursors.ScrollAll;
            }

            var totalDragVector = e.GetPosition(this.GraphContainerBorder) - this._originalContentMouseDownPoint;
            
            if (!this._isPanning) return;

            
            // Subtracting the drag vector, measured in GraphContainerBorder coordinates from the
            // press point, moves the offsets opposite the pointer.
            this.ZoomAndPanControl.ContentOffsetX -= totalDragVector.X;
            this.ZoomAndPanControl.ContentOffsetY -= totalDragVector.Y;

            this._totalDragVector += totalDragVector;

            e.Handled = true;
        }
    }
    
    #endregion Panning

    /// <summary>
    /// InnerContent's top-left corner in GraphContainerBorder coordinates, with its rendered size.
    /// </summary>
    private Rect ContentRect => new(this.InnerContent.TranslatePoint(new Point(), this.GraphContainerBorder), new Vector(this.InnerContent.ActualWidth, this.InnerContent.ActualHeight));

    public void AnimatedZoomTo(Point centerPoint, double scale)
    {
        // Snaps the requested scale to the nearest table entry and syncs the step index, so wheel
        // steps continue from there. With an empty table the scale is used as given.
        if (this._zoomValues.Any())
        {
            var next = this._zoomValues.OrderBy(z => Math.Abs(z.Value - scale)).First();
            scale = next.Value;
            this._currentZoom = next.Key;
        }
        
        // centerPoint needs to be in terms of the zoomandpan control (Earlier it was relative to this.GraphContainerBorder)
        var innerContentOffset = (Vector)this.InnerContent.TranslatePoint(new Point(), this.GraphContainerBorder);
        var actualCenterPoint = centerPoint + innerContentOffset;
        
        this.ZoomAndPanControl.AnimatedZoomTo(scale, actualCenterPoint);
    }

    public bool IsMouseOverGraph => this.InnerContent.IsMouseOver;

    
    public Point MouseGraphPosition => Mouse.GetPosition(this.InnerContent);

    public void FitContent(bool animate = true) => CenterView(animate);

    public void CenterView(bool animate = true)
    {
        var innerContentBounds= VisualTreeHelper.GetDescendantBounds(this.InnerContent);
        var transformed = InnerContent.TranslatePoint(new Point(0, 0), GraphContainerBorder);
        // Content with no size, or sitting within one unit of the container's left or top edge,
        // leaves view and table untouched.
        if (innerContentBounds.Width < 1 || innerContentBounds.Height < 1 || transformed.X < 1 || transformed.Y < 1)
        {
            return;
        }

        this._currentZoom = 0;
        innerContentBounds.Offset((Vector)transformed);
        // Rect.Inflate grows each side, so a width of 1000 becomes 1040.
        innerContentBounds.Inflate(innerContentBounds.Width * 0.02, innerContentBounds.Height * 0.02);
        if (animate)
        {
            this.ZoomAndPanControl.AnimatedZoomTo(innerContentBounds);
        }
        else
        {
            this.ZoomAndPanControl.ZoomTo(innerContentBounds);
        }
        
        var contentViewMaxZoomWidth = this.ZoomAndPanControl.ContentViewportWidth / innerContentBounds.Width;
        var contentViewMaxZoomHeight = this.ZoomAndPanControl.ContentViewportHeight / innerContentBounds.Height;
        // Scale at which the padded bounds fill the viewport. For example, scale 2, viewport
        // 400×300 and bounds 500×250 give 2 × min(0.8, 1.2) = 1.6.
        var contentScale = this.ContentScale * Math.Min(contentViewMaxZoomWidth, contentViewMaxZoomHeight);
        var stepScale = contentScale;
        this._zoomValues[0] = contentScale;
        // Steps compound from the fit scale. With a fit of 1.0, step 1 is 1.1 and step 2 is 1.21;
        // step -1 is 0.9 and step -2 is 0.81.
        for (var index = 1; index <= 15; index++)
        {
            this._zoomValues[index] = stepScale * 1.1;
            stepScale = this._zoomValues[index];
        }
        stepScale = contentScale;
        for (var index = -1; index >= -15; index--)
        {
            this._zoomValues[index] = stepScale * 0.9;
            stepScale = this._zoomValues[index];
        }
    }

    private void UIElement_OnDragEnter(object sender, DragEventArgs e)
    {
        var shell = IoC.Get<IShell>();
        // A drag entering the editor makes its view model the shell's active layout item.
        shell.ActiveLayoutItem = this.ViewModel;
    }
    
    /// <summary>
    /// Only the first Loaded centers the view.
    /// </summary>
    private bool _firstTime = true;

    private void OnCenterContentButtonClick(object sender, RoutedEventArgs e)
    {
        if (!this.IsLoaded) return;

        this.CenterView();
    }
    
    /// <summary>
    /// Per-instance random number, written to the debug log on each Loaded.
    /// </summary>
    private int id = new Random().Next();

    private void ZoomAndPanControl_OnSizeChanged(object sender, SizeChangedEventArgs e)
    {
    }

    private void ZoomAndPanControl_OnLoaded(object sender, RoutedEventArgs e)
    {
        if (_firstTime)
        {
            this.CenterView(animate: false);
        }

        _firstTime = false;
        
        Log.LogDebug($"{id}");
    }

    private void InnerContent_OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
        Log.LogDebug("Data context changed.");
        if (e.OldValue != null)
        {
            // The outgoing page keeps its step index and offsets, but not the scale itself.
            this._pageZoomStates[e.OldValue] = new ZoomState(this._currentZoom, this.ZoomAndPanControl.ContentOffsetX, this.ZoomAndPanControl.ContentOffsetY);
        }

        if (e.NewValue != null && this._pageZoomStates.ContainsKey(e.NewValue))
        {
            var state = this._pageZoomStates[e.NewValue];
            this._currentZoom = state.Zoom;
            // The step is mapped back through the current table, so the restored scale follows the
            // latest CenterView fit. Offsets are restored even when the step has no entry.
            if (this._zoomValues.TryGetValue(state.Zoom, out var scale))
            {
                this.ZoomAndPanControl.ContentScale = scale;
            }
            this.ZoomAndPanControl.ContentOffsetX = state.ContentOffsetX;
            this.ZoomAndPanControl.ContentOffsetY = state.ContentOffsetY;
        }
        else if (e.NewValue != null)
        {
            this.CenterView(animate: false);
        }
    }
    
    private void OnZoomOutButtonClicked(object sender, RoutedEventArgs e)
    {
        // Center of the visible viewport in content coordinates, used as the zoom anchor.
        var point = new Point(ZoomAndPanControl.ContentOffsetX + (ZoomAndPanControl.ContentViewportWidth / 2), ZoomAndPanControl.ContentOffsetY + (ZoomAndPanControl.ContentViewportHeight / 2));
        ZoomStep(-1, point);
    }
    
    private void OnZoomInButtonClicked(object sender, RoutedEventArgs e)
    {
        var point = new Point(ZoomAndPanControl.ContentOffsetX + (ZoomAndPanControl.ContentViewportWidth / 2), ZoomAndPanControl.ContentOffsetY + (ZoomAndPanControl.ContentViewportHeight / 2));
        ZoomStep(1, point);
    }
}

/// <summary>
/// Snapshot of one page's zoom step and scroll offsets, stored in _pageZoomStates.
/// </summary>
internal struct ZoomState(int zoom, double contentOffsetX, double contentOffsetY)
{
    public int Zoom = zoom;

    public double ContentOffsetX = contentOffsetX;
    public double ContentOffsetY = contentOffsetY;
}
