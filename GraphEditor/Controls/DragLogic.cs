/*
 * Turns left-button input on one element into a drag lifecycle. A press records the origin
 * relative to RelativeElement and captures the mouse, then either starts the drag at once or arms
 * a flag so a later move of at least MinDragDistanceBeforeStart starts it. Moves raise Dragging
 * with the total vector and the step since the last report; release raises Clicked if the flag was
 * still armed, otherwise DragCompleted. Subscribe or SubscribePreviews must be called before any
 * of this fires.
 */
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Input;

namespace GraphEditor.Controls;

public class DragLogic
{
    public bool IsDragging { get; private set; }

    public Point DragOrigin { get; private set; }

    public Point CurrentDragPosition { get; private set; }

    /// <summary>
    /// Position of the last Dragging report; each new delta is measured from here.
    /// </summary>
    public Point PreviousDragPosition { get; private set; }

    public event DragEventHandler? DragStarted;

    public event DragEventHandler? Dragging;

    public event DragEventHandler? DragCompleted;

    public event EventHandler<ModifierKeys>? Clicked;


    private readonly FrameworkElement? _framework;

    public FrameworkElement FrameworkElement => _framework ?? throw new InvalidOperationException();


    private readonly FrameworkElement? _relative;

    public FrameworkElement RelativeElement => _relative ?? throw new InvalidOperationException();


    /// <summary>
    /// Example: origin (10, 10) and current (25, 4) give (15, -6).
    /// </summary>
    public Vector DragVector => CurrentDragPosition - DragOrigin;

    public bool ShouldStartDragOnMouseMove { get; set; }

    /// <summary>
    /// Only checked on the armed path; at the default 0 any move starts the drag.
    /// </summary>
    public double MinDragDistanceBeforeStart { get; set; }

    public bool SetEventsHandled { get; set; }


    /// <summary>
    /// Set between a press and either the drag start or the release, when
    /// ShouldStartDragOnMouseMove is on.
    /// </summary>
    private bool _startDragOnMouseMoveFlag;


    /// <summary>
    /// Positions are measured against the element itself.
    /// </summary>
    public DragLogic(FrameworkElement frameworkElement)
        : this(frameworkElement, frameworkElement)
    {
    }

    public DragLogic(FrameworkElement frameworkElement, FrameworkElement relativeElement)
    {
        _framework = frameworkElement;
        _relative = relativeElement;
    }


    public void Subscribe()
    {
        FrameworkElement.MouseLeftButtonDown += OnMouseLeftButtonDown;
        FrameworkElement.MouseMove += OnMouseMove;
        FrameworkElement.MouseLeftButtonUp += OnMouseLeftButtonUp;

        FrameworkElement.KeyDown += OnKeyChanged;
        FrameworkElement.KeyUp += OnKeyChanged;

        FrameworkElement.ContextMenuOpening += HandleContextMenuOpening;
    }

    /// <summary>
    /// Uses tunnelling events so the element sees input before its children do.
    /// </summary>
    public void SubscribePreviews()
    {
        FrameworkElement.PreviewMouseLeftButtonDown += OnMouseLeftButtonDown;
        FrameworkElement.PreviewMouseMove += OnMouseMove;
        FrameworkElement.PreviewMouseLeftButtonUp += OnMouseLeftButtonUp;

        FrameworkElement.PreviewKeyDown += OnKeyChanged;
        FrameworkElement.PreviewKeyUp += OnKeyChanged;

        FrameworkElement.ContextMenuOpening += HandleContextMenuOpening;
    }

    public void Unsubscribe()
    {
        FrameworkElement.MouseLeftButtonDown -= OnMouseLeftButtonDown;
        FrameworkElement.MouseMove -= OnMouseMove;
        FrameworkElement.MouseLeftButtonUp -= OnMouseLeftButtonUp;

        FrameworkElement.KeyDown -= OnKeyChanged;
        FrameworkElement.KeyUp -= OnKeyChanged;
    }


    private void OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
        // Resetting all three positions makes DragVector zero; capture keeps move and release
        // events arriving when the cursor leaves the element, and focus lets key events reach it
        // when it is focusable.
        DragOrigin = e.GetPosition(RelativeElement);

        CurrentDragPosition = DragOrigin;
        PreviousDragPosition = DragOrigin;

        FrameworkElement.CaptureMouse();
        FrameworkElement.Focus();

        if (SetEventsHandled) e.Handled = true;

        if (ShouldStartDragOnMouseMove)
        {
            _startDragOnMouseMoveFlag = true;
        }
        else
        {
            StartDrag(e);
        }
    }

    private void OnMouseMove(object sender, MouseEventArgs e)
    {
        if (e.LeftButton != MouseButtonState.Pressed) // it's possible to miss the mouse up event when cursor leaves the window
        {
            if (IsDragging)
            {
                CancelDrag();
            }

            return;
        }

        // Example: with a minimum of 4 and origin (0, 0), a move to (3, 0) has length 3 and stays
        // armed; (3, 4) has length 5 and starts the drag.
        if (!IsDragging && _startDragOnMouseMoveFlag)
        {
            CurrentDragPosition = e.GetPosition(RelativeElement);

            if (DragVector.Length < MinDragDistanceBeforeStart) return;

            _startDragOnMouseMoveFlag = false;

            StartDrag(e);
            if (SetEventsHandled) e.Handled = true;

            // StartDrag just set PreviousDragPosition to the current point, so this first report
            // carries the full vector with a zero delta.
            RaiseDragging(DragOrigin, DragVector, new Vector());
        }
        else
        {
            if (IsDragging == false) return;

            CurrentDragPosition = e.GetPosition(RelativeElement);

            // Repeated move events at the same point are dropped.
            if (CurrentDragPosition == PreviousDragPosition) return;

            var dragDelta = CurrentDragPosition - PreviousDragPosition;
            RaiseDragging(DragOrigin, DragVector, dragDelta);

            PreviousDragPosition = CurrentDragPosition;

            if (SetEventsHandled) e.Handled = true;
        }
    }

    private void OnKeyChanged(object sender, KeyEventArgs e)
    {
        if (IsDragging == false) return;

        // Re-reports the drag with zero delta so listeners see a changed Keyboard.Modifiers
        // without a mouse move.
        RaiseDragging(DragOrigin, DragVector, new Vector());
    }

    private void OnMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
    {
        if (_startDragOnMouseMoveFlag && !IsDragging)
        {
            _startDragOnMouseMoveFlag = false;

            RaiseClicked();

            if (SetEventsHandled) e.Handled = true;
        }
        else
        {
            if (IsDragging)
            {
                FinishDrag();
                if (SetEventsHandled) e.Handled = true;
            }
        }

        // Runs for every release, including a click and a release with neither state set.
        FrameworkElement.ReleaseMouseCapture();
    }


    private void StartDrag(MouseEventArgs e)
    {
        FrameworkElement.CaptureMouse();

        IsDragging = true;

        CurrentDragPosition = e.GetPosition(RelativeElement);

        PreviousDragPosition = CurrentDragPosition;

        RaiseDragStarted(DragOrigin, DragVector);
    }

    public void FinishDrag()
    {
        if (IsDragging == false) return;

        // IsDragging is cleared before capture is released, so lost-capture handlers that check
        // it, such as ConnectorItem's, do not cancel a drag that is already ending.
        IsDragging = false;

        FrameworkElement.ReleaseMouseCapture();
        RaiseDragCompleted(DragOrigin, DragVector);
    }

    public void CancelDrag()
    {
        if (IsDragging == false) return;

        IsDragging = false;

        FrameworkElement.ReleaseMouseCapture();
        // Reports a zero vector instead of the actual one.
        RaiseDragCompleted(DragOrigin, new Vector());
    }

    private void HandleContextMenuOpening(object sender, ContextMenuEventArgs e)
    {
        // Suppresses the context menu only while a drag is running.
        if (IsDragging == false) return;

        e.Handled = true;
    }


    private void RaiseDragStarted(Point dragOrigin, Vector dragVector)
    {
        // Modifiers are read at raise time, not taken from the mouse event.
        DragStarted?.Invoke(this, new DragEventArgs(dragOrigin, dragVector, Keyboard.Modifiers));
    }

    private void RaiseDragging(Point dragOrigin, Vector dragVector, Vector dragDelta)
    {
        Dragging?.Invoke(this, new DragEventArgs(dragOrigin, dragVector, dragDelta, Keyboard.Modifiers));
    }

    private void RaiseDragCompleted(Point dragOrigin, Vector dragVector)
    {
        DragCompleted?.Invoke(this, new DragEventArgs(dragOrigin, dragVector, Keyboard.Modifiers));
    }

    private void RaiseClicked()
    {
        Clicked?.Invoke(this, Keyboard.Modifiers);
    }
}
