/*
 * Makes a connection handle that must sit inside an ElementItem: mouse input goes to a DragLogic,
 * whose started, dragging and completed callbacks are re-raised as bubbling routed events.
 * Position tracks the connector's centre in the parent element's coordinates plus that element's
 * Position. The hard update recomputes the cached offset after size or load changes, and the soft
 * update reuses it when only the parent moves. Nothing is wired until OnApplyTemplate runs.
 */
using GraphEditor.Events;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace GraphEditor.Controls;

public class ConnectorItem : ContentControl
{
    /// <summary>
    /// Bubbling lets one handler on an ancestor receive these from every connector.
    /// </summary>
    internal static readonly RoutedEvent ConnectorDragStartedEvent = EventManager.RegisterRoutedEvent(
        nameof(ConnectorDragStarted), RoutingStrategy.Bubble, typeof(ConnectorItemDragStartedEventHandler), typeof(ConnectorItem));

    internal static readonly RoutedEvent ConnectorDraggingEvent = EventManager.RegisterRoutedEvent(
        nameof(ConnectorDragging), RoutingStrategy.Bubble, typeof(ConnectorItemDraggingEventHandler), typeof(ConnectorItem));

    internal static readonly RoutedEvent ConnectorDragCompletedEvent = EventManager.RegisterRoutedEvent(
        nameof(ConnectorDragCompleted), RoutingStrategy.Bubble, typeof(ConnectorItemDragCompletedEventHandler), typeof(ConnectorItem));

    internal event ConnectorItemDragStartedEventHandler ConnectorDragStarted
    {
        add => AddHandler(ConnectorDragStartedEvent, value);
        remove => RemoveHandler(ConnectorDragStartedEvent, value);
    }

    internal event ConnectorItemDraggingEventHandler ConnectorDragging
    {
        add => AddHandler(ConnectorDraggingEvent, value);
        remove => RemoveHandler(ConnectorDraggingEvent, value);
    }

    internal event ConnectorItemDragCompletedEventHandler ConnectorDragCompleted
    {
        add => AddHandler(ConnectorDragCompletedEvent, value);
        remove => RemoveHandler(ConnectorDragCompletedEvent, value);
    }


    static ConnectorItem()
    {
        PositionProperty = DependencyProperty.Register(nameof(Position), typeof(Point), typeof(ConnectorItem));
        IsDraggingPropertyKey = DependencyProperty.RegisterReadOnly(nameof(IsDragging), typeof(bool), typeof(ConnectorItem),
            new FrameworkPropertyMetadata(false));
        IsDraggingProperty = IsDraggingPropertyKey.DependencyProperty;

        DefaultStyleKeyProperty.OverrideMetadata(typeof(ConnectorItem), new FrameworkPropertyMetadata(typeof(ConnectorItem)));
    }


    public static readonly DependencyProperty PositionProperty;

    private static readonly DependencyPropertyKey IsDraggingPropertyKey;
    public static readonly DependencyProperty IsDraggingProperty;


    private readonly DragLogic _dragLogic;


    public bool IsDragging => _dragLogic.IsDragging;

    public Point Position
    {
        get => (Point)GetValue(PositionProperty);
        set => SetValue(PositionProperty, value);
    }

    /// <summary>
    /// Centre offset inside the parent; until the first hard update, (-1, -1) makes a soft update
    /// place the connector one unit up and left of the parent's Position.
    /// </summary>
    private Point _parentElementRelativePosition = new(-1, -1);

    public ElementItem ParentElementItem => this.FindParent<ElementItem>()!;


    public ConnectorItem()
    {
        EventManager.RegisterClassHandler(typeof(ConnectorItem), Mouse.LostMouseCaptureEvent, new MouseEventHandler(OnLostMouseCapture));

        // A press only arms the drag; as MinDragDistanceBeforeStart stays 0, the first move with
        // the button held starts it. Handled events stop ancestors' normal handlers from reacting
        // to the same press.
        _dragLogic = new DragLogic(this)
        {
            SetEventsHandled = true,
            ShouldStartDragOnMouseMove = true
        };
    }


    public override void OnApplyTemplate()
    {
        base.OnApplyTemplate();

        // Position tracking needs a parent ElementItem, so a missing one throws.
        var parentElementItem = this.FindParent<ElementItem>()
            ?? throw new InvalidOperationException($"Connector must be a child of a {nameof(ElementItem)}.");

        // Lets DragLogic's Focus call on press succeed, so key presses reach OnKeyDown during a
        // drag.
        Focusable = true;
        FocusVisualStyle = null;

        _dragLogic.Subscribe();
        _dragLogic.DragStarted += DragLogicOnDragStarted;
        _dragLogic.Dragging += DragLogicOnDragging;
        _dragLogic.DragCompleted += DragLogicOnDragCompleted;
        _dragLogic.Clicked += DragLogicOnClicked;

        KeyDown += OnKeyDown;

        // Without an ItemsControl ancestor no tracking handlers are attached and Position is never
        // computed.
        if (this.FindParent<ItemsControl>() is not { } itemsControl) return;

        itemsControl.SizeChanged += (_, _) =>
        {
            UpdatePositionHard();
        };

        parentElementItem.Loaded += (_, _) =>
        {
            UpdatePositionHard();
        };

        parentElementItem.SizeChanged += (_, _) =>
        {
            UpdatePositionHard();
        };

        // A parent move shifts the connector by the same amount, so the cached offset is reused.
        parentElementItem.PositionChanged += (_, _) =>
        {
            UpdatePositionSoft();
        };

        SizeChanged += (_, _) =>
        {
            UpdatePositionHard();
        };

        UpdatePositionHard();
    }

    private void OnKeyDown(object sender, KeyEventArgs e)
    {
        // Any key pressed during a drag cancels it.
        if (IsDragging == false) return;

        _dragLogic.CancelDrag();

        e.Handled = true;
    }

    private void UpdatePositionHard()
    {
        UpdateRelativePosition();

        UpdatePositionSoft();
    }

    private void UpdatePositionSoft()
    {
        // Example: parent at (100, 50) with offset (10, 20) gives (110, 70); an unchanged result
        // is not written.
        if (ParentElementItem is not { } parentElement) return;

        var newPosition = parentElement.Position + (Vector)_parentElementRelativePosition;

        if (newPosition.Equals(Position)) return;

        Position = newPosition;
    }

    private void UpdateRelativePosition()
    {
        if (ParentElementItem is not { } parentElement) return;

        // Example: a 20 by 10 connector has centre (10, 5); placed at (30, 40) inside the parent
        // with no other transforms, the offset becomes (40, 45).
        var center = new Point(ActualWidth / 2, ActualHeight / 2);

        _parentElementRelativePosition = TransformToAncestor(parentElement).Transform(center);
    }

    private void DragLogicOnDragStarted(object sender, DragEventArgs e)
    {
        RaiseEvent(new ConnectorItemDragStartedEventArgs());
    }

    private void DragLogicOnDragging(object sender, DragEventArgs e)
    {
        RaiseEvent(new ConnectorItemDraggingEventArgs(e.DragVector));
    }

    private void DragLogicOnDragCompleted(object sender, DragEventArgs e)
    {
        RaiseEvent(new ConnectorItemDragCompletedEventArgs());
    }

    private void DragLogicOnClicked(object? sender, ModifierKeys mods)
    {
    }

    /// <summary>
    /// Sender is the connector losing capture; it cancels only when no element holds capture.
    /// DragLogic clears IsDragging before releasing capture itself, so normal drag ends do not
    /// cancel.
    /// </summary>
    private static void OnLostMouseCapture(object sender, MouseEventArgs e)
    {
        var connectorItem = (ConnectorItem)sender;
        if (connectorItem.IsDragging && Mouse.Captured == null)
        {
            connectorItem.CancelDrag();
        }
    }

    public void CancelDrag()
    {
        _dragLogic.CancelDrag();
    }
}
