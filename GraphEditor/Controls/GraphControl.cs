/*
 * Hosts a graph editing surface built from three template parts: an element items control, a tiled
 * background brush and a selection rectangle. Mouse drags on empty space are handled by a
 * DragLogic instance; they draw a rubber-band rectangle and reselect elements against a snapshot
 * of the selection taken when the drag began, with Shift adding and Control toggling. Drags on
 * connector items are caught here, marked handled and raised again as this control's Connection
 * routed events, carrying the connector where the drag began. OnApplyTemplate must run before
 * Elements, SelectedElements or DeselectAllElements are used, because all three go through the
 * template's items control.
 */
namespace GraphEditor.Controls;

using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

using Events;

public class GraphControl : Control
{
    /// <summary>
    /// Set in OnApplyTemplate from PART_ElementItemsControl and null until then, so Elements,
    /// SelectedElements and DeselectAllElements throw NullReferenceException if they are called
    /// earlier.
    /// </summary>
    private ElementItemsControl _elementItemsControl;

    #region Routed Events

    /// <inheritdoc />
    public event SelectionChangedEventHandler SelectionChanged;

    /// <summary>
    /// Each of the six routed events below bubbles, so ancestors can handle them. Their add and
    /// remove accessors throw ArgumentNullException on a null handler rather than ignoring it.
    /// </summary>
    public static readonly RoutedEvent ConnectionDragStartedEvent =
        EventManager.RegisterRoutedEvent(nameof(ConnectionDragStarted), RoutingStrategy.Bubble,
            typeof(ConnectionDragStartedEventHandler), typeof(GraphControl));

    public event ConnectionDragStartedEventHandler ConnectionDragStarted
    {
        add
        {
            if (value == null)
            {
                throw new ArgumentNullException("value", "[NullGuard] value is null.");
            }

            AddHandler(ConnectionDragStartedEvent, value);
        }

        remove
        {
            if (value == null)
            {
                throw new ArgumentNullException("value", "[NullGuard] value is null.");
            }

            RemoveHandler(ConnectionDragStartedEvent, value);
        }
    }

    public static readonly RoutedEvent ConnectionDraggingEvent = EventManager.RegisterRoutedEvent(
        nameof(ConnectionDragging), RoutingStrategy.Bubble, typeof(ConnectionDraggingEventHandler),
        typeof(GraphControl));

    public event ConnectionDraggingEventHandler ConnectionDragging
    {
        add
        {
            if (value == null)
            {
                throw new ArgumentNullException("value", "[NullGuard] value is null.");
            }

            AddHandler(ConnectionDraggingEvent, value);
        }

        remove
        {
            if (value == null)
            {
                throw new ArgumentNullException("value", "[NullGuard] value is null.");
            }

            RemoveHandler(ConnectionDraggingEvent, value);
        }
    }

    public static readonly RoutedEvent ConnectionDragCompletedEvent =
        EventManager.RegisterRoutedEvent(nameof(ConnectionDragCompleted), RoutingStrategy.Bubble,
            typeof(ConnectionDragCompletedEventHandler), typeof(GraphControl));

    public event ConnectionDragCompletedEventHandler ConnectionDragCompleted
    {
        add
        {
            if (value == null)
            {
                throw new ArgumentNullException("value", "[NullGuard] value is null.");
            }

            AddHandler(ConnectionDragCompletedEvent, value);
        }

        remove
        {
            if (value == null)
            {
                throw new ArgumentNullException("value", "[NullGuard] value is null.");
            }

            RemoveHandler(ConnectionDragCompletedEvent, value);
        }
    }

    public static readonly RoutedEvent SelectionDragStartedEvent =
        EventManager.RegisterRoutedEvent(nameof(SelectionDragStarted), RoutingStrategy.Bubble,
            typeof(SelectionDragStartedEventHandler), typeof(GraphControl));

    public event SelectionDragStartedEventHandler SelectionDragStarted
    {
        add
        {
            if (value == null)
            {
                throw new ArgumentNullException("value", "[NullGuard] value is null.");
            }

            AddHandler(SelectionDragStartedEvent, value);
        }

        remove
        {
            if (value == null)
            {
                throw new ArgumentNullException("value", "[NullGuard] value is null.");
            }

            RemoveHandler(SelectionDragStartedEvent, value);
        }
    }

    public static readonly RoutedEvent SelectionDraggingEvent = EventManager.RegisterRoutedEvent(
        nameof(SelectionDragging), RoutingStrategy.Bubble, typeof(SelectionDraggingEventHandler),
        typeof(GraphControl));

    public event SelectionDraggingEventHandler SelectionDragging
    {
        add
        {
            if (value == null)
            {
                throw new ArgumentNullException("value", "[NullGuard] value is null.");
            }

            AddHandler(SelectionDraggingEvent, value);
        }

        remove
        {
            if (value == null)
            {
                throw new ArgumentNullException("value", "[NullGuard] value is null.");
            }

            RemoveHandler(SelectionDraggingEvent, value);
        }
    }

    public static readonly RoutedEvent SelectionDragCompletedEvent =
        EventManager.RegisterRoutedEvent(nameof(SelectionDragCompleted), RoutingStrategy.Bubble,
            typeof(SelectionDragCompletedHandler), typeof(GraphControl));

    public event SelectionDragCompletedHandler SelectionDragCompleted
    {
        add
        {
            if (value == null)
            {
                throw new ArgumentNullException("value", "[NullGuard] value is null.");
            }

            AddHandler(SelectionDragCompletedEvent, value);
        }

        remove
        {
            if (value == null)
            {
                throw new ArgumentNullException("value", "[NullGuard] value is null.");
            }

            RemoveHandler(SelectionDragCompletedEvent, value);
        }
    }

    #endregion

    #region Dependency Properties

    public static readonly DependencyProperty ElementsSourceProperty =
        DependencyProperty.Register(nameof(ElementsSource), typeof(IEnumerable), typeof(GraphControl));

    public static readonly DependencyProperty ElementItemContainerStyleProperty =
        DependencyProperty.Register(nameof(ElementItemContainerStyle), typeof(Style), typeof(GraphControl));

    public static readonly DependencyProperty ElementItemTemplateProperty =
        DependencyProperty.Register(nameof(ElementItemTemplate), typeof(DataTemplate), typeof(GraphControl));

    public static readonly DependencyProperty ElementItemDataTemplateSelectorProperty =
        DependencyProperty.Register(nameof(ElementItemDataTemplateSelector), typeof(DataTemplateSelector),
            typeof(GraphControl));

    /// <summary>
    /// Defaults to 0.0. Every change goes through OnGridSizeDependencyPropertyChanged, which
    /// resizes the background tile brush.
    /// </summary>
    public static readonly DependencyProperty GridSizeProperty =
        DependencyProperty.Register(nameof(GridSize), typeof(double), typeof(GraphControl),
            new PropertyMetadata(0.0d, OnGridSizeDependencyPropertyChanged));

    public event EventHandler GridSizeChanged;

    /// <summary>
    /// Before the template is applied, BackgroundTileBrush is null, so the method returns without
    /// raising GridSizeChanged. The new value is still stored, and OnApplyTemplate applies it to
    /// the brush later.
    /// </summary>
    private static void OnGridSizeDependencyPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (!(d is GraphControl graphControl))
        {
            return;
        }

        VisualBrush backgroundTileBrush = graphControl.BackgroundTileBrush;
        if (backgroundTileBrush == null)
        {
            return;
        }

        // Viewport and Viewbox get the same rect, so the region taken from the brush content and
        // the tile it is drawn into share size and position, in whatever units the template sets.
        backgroundTileBrush.Viewport = backgroundTileBrush.Viewbox = graphControl.GridRect;

        graphControl.RaiseGridSizeChanged();
    }

    private void RaiseGridSizeChanged()
    {
        GridSizeChanged?.Invoke(this, EventArgs.Empty);
    }

    public double GridSize
    {
        get => (double)GetValue(GridSizeProperty);
        set => SetValue(GridSizeProperty, value);
    }

    /// <summary>
    /// A square at the origin with side GridSize; for example, GridSize 20 gives (0,0,20,20). It is
    /// used for both brush rects.
    /// </summary>
    public Rect GridRect => new(0.0d, 0.0d, GridSize, GridSize);

    /// <summary>
    /// This getter and the getters of the other template-related properties throw
    /// InvalidOperationException while no value is set, and their setters throw
    /// ArgumentNullException on null.
    /// </summary>
    public IEnumerable ElementsSource
    {
        get => (IEnumerable)GetValue(ElementsSourceProperty) ??
               throw new InvalidOperationException(
                   "[NullGuard] Return value of property 'System.Collections.IEnumerable GraphEditor.Controls.GraphControl::ElementsSource()' is null.");
        set
        {
            if (value == null)
            {
                throw new ArgumentNullException("value",
                    "[NullGuard] Cannot set the value of property 'System.Collections.IEnumerable GraphEditor.Controls.GraphControl::ElementsSource()' to null.");
            }

            SetValue(ElementsSourceProperty, value);
        }
    }


    public Style ElementItemContainerStyle
    {
        get => (Style)GetValue(ElementItemContainerStyleProperty) ??
               throw new InvalidOperationException(
                   "[NullGuard] Return value of property 'System.Windows.Style GraphEditor.Controls.GraphControl::ElementItemContainerStyle()' is null.");
        set
        {
            if (value == null)
            {
                throw new ArgumentNullException("value",
                    "[NullGuard] Cannot set the value of property 'System.Windows.Style GraphEditor.Controls.GraphControl::ElementItemContainerStyle()' to null.");
            }

            SetValue(ElementItemContainerStyleProperty, value);
        }
    }


    public DataTemplate ElementItemTemplate
    {
        get => (DataTemplate)GetValue(ElementItemTemplateProperty) ??
               throw new InvalidOperationException(
                   "[NullGuard] Return value of property 'System.Windows.DataTemplate GraphEditor.Controls.GraphControl::ElementItemTemplate()' is null.");
        set
        {
            if (value == null)
            {
                throw new ArgumentNullException("value",
                    "[NullGuard] Cannot set the value of property 'System.Windows.DataTemplate GraphEditor.Controls.GraphControl::ElementItemTemplate()' to null.");
            }

            SetValue(ElementItemTemplateProperty, value);
        }
    }


    public DataTemplateSelector ElementItemDataTemplateSelector
    {
        get => (DataTemplateSelector)GetValue(ElementItemDataTemplateSelectorProperty) ??
               throw new InvalidOperationException(
                   "[NullGuard] Return value of property 'System.Windows.Controls.DataTemplateSelector GraphEditor.Controls.GraphControl::ElementItemDataTemplateSelector()' is null.");
        set
        {
            if (value == null)
            {
                throw new ArgumentNullException("value",
                    "[NullGuard] Cannot set the value of property 'System.Windows.Controls.DataTemplateSelector GraphEditor.Controls.GraphControl::ElementItemDataTemplateSelector()' to null.");
            }

            SetValue(ElementItemDataTemplateSelectorProperty, value);
        }
    }


    public static readonly DependencyProperty ConnectionsSourceProperty =
        DependencyProperty.Register(nameof(ConnectionsSource), typeof(IEnumerable), typeof(GraphControl));

    public static readonly DependencyProperty ConnectionItemContainerStyleProperty =
        DependencyProperty.Register(nameof(ConnectionItemContainerStyle), typeof(Style), typeof(GraphControl));

    public static readonly DependencyProperty ConnectionItemTemplateProperty =
        DependencyProperty.Register(nameof(ConnectionItemTemplate), typeof(DataTemplate), typeof(GraphControl));

    public IEnumerable ConnectionsSource
    {
        get => (IEnumerable)GetValue(ConnectionsSourceProperty) ??
               throw new InvalidOperationException(
                   "[NullGuard] Return value of property 'System.Collections.IEnumerable GraphEditor.Controls.GraphControl::ConnectionsSource()' is null.");
        set
        {
            if (value == null)
            {
                throw new ArgumentNullException("value",
                    "[NullGuard] Cannot set the value of property 'System.Collections.IEnumerable GraphEditor.Controls.GraphControl::ConnectionsSource()' to null.");
            }

            SetValue(ConnectionsSourceProperty, value);
        }
    }

    public Style ConnectionItemContainerStyle
    {
        get => (Style)GetValue(ConnectionItemContainerStyleProperty) ??
               throw new InvalidOperationException(
                   "[NullGuard] Return value of property 'System.Windows.Style GraphEditor.Controls.GraphControl::ConnectionItemContainerStyle()' is null.");
        set
        {
            if (value == null)
            {
                throw new ArgumentNullException("value",
                    "[NullGuard] Cannot set the value of property 'System.Windows.Style GraphEditor.Controls.GraphControl::ConnectionItemContainerStyle()' to null.");
            }

            SetValue(ConnectionItemContainerStyleProperty, value);
        }
    }

    public DataTemplate ConnectionItemTemplate
    {
        get => (DataTemplate)GetValue(ConnectionItemTemplateProperty) ??
               throw new InvalidOperationException(
                   "[NullGuard] Return value of property 'System.Windows.DataTemplate GraphEditor.Controls.GraphControl::ConnectionItemTemplate()' is null.");
        set
        {
            if (value == null)
            {
                throw new ArgumentNullException("value",
                    "[NullGuard] Cannot set the value of property 'System.Windows.DataTemplate GraphEditor.Controls.GraphControl::ConnectionItemTemplate()' to null.");
            }

            SetValue(ConnectionItemTemplateProperty, value);
        }
    }

    #endregion


    /// <summary>
    /// Comes from the template's items control through GetElementItems, so it is only usable after
    /// OnApplyTemplate.
    /// </summary>
    public IEnumerable<ElementItem>
        Elements => _elementItemsControl.GetElementItems() ??
                    throw new InvalidOperationException(
                        "[NullGuard] Return value of property 'System.Collections.Generic.IEnumerable`1<GraphEditor.Controls.ElementItem> GraphEditor.Controls.GraphControl::Elements()' is null.");

    /// <summary>
    /// The filter is lazy, so the result reflects IsSelected at the moment it is enumerated rather
    /// than when the property was read.
    /// </summary>
    public IEnumerable<ElementItem> SelectedElements => Elements.Where(x => x.IsSelected) ??
                                                        throw new InvalidOperationException(
                                                            "[NullGuard] Return value of property 'System.Collections.Generic.IEnumerable`1<GraphEditor.Controls.ElementItem> GraphEditor.Controls.GraphControl::SelectedElements()' is null.");

    /// <summary>
    /// Both are assigned from template parts in OnApplyTemplate. SelectionRectangle may be missing
    /// from the template; each drag handler checks for that and then does nothing.
    /// </summary>
    public VisualBrush BackgroundTileBrush { get; private set; }

    public Rectangle SelectionRectangle { get; private set; }

    /// <summary>
    /// Snapshot of the selection taken when a rubber-band drag starts. CalculateElementSelection
    /// rebuilds the selection from this same baseline on every move, so changes do not pile up
    /// across moves.
    /// </summary>
    private readonly List<ElementItem> _previouslySelectedElements = new();


    /// <summary>
    /// Created in the constructor with this control as its target; SetEventsHandled is set before
    /// Subscribe is called.
    /// </summary>
    private readonly DragLogic _dragLogic;

    /// <summary>
    /// The connector where the current connection drag began. OnConnectorItemDragStarted sets it,
    /// every Connection event carries it, and it is cleared once the drag completes.
    /// </summary>
    private ConnectorItem _draggingSourceConnector;

    public GraphControl()
    {
        // Connector-Triggered Events
        AddHandler(ConnectorItem.ConnectorDragStartedEvent, new ConnectorItemDragStartedEventHandler(OnConnectorItemDragStarted));
        // Connector drag events bubble up from ConnectorItem descendants and are caught by
        // handlers registered on this control, which then raise this control's own events.
        AddHandler(ConnectorItem.ConnectorDraggingEvent, new ConnectorItemDraggingEventHandler(OnConnectorItemDragging));
        AddHandler(ConnectorItem.ConnectorDragCompletedEvent, new ConnectorItemDragCompletedEventHandler(OnConnectorItemDragCompleted));

        // Drag Behavior
        _dragLogic = new DragLogic(this)
        {
            SetEventsHandled = true
        };
        _dragLogic.Subscribe();

        _dragLogic.DragStarted += DragLogicOnDragStarted;
        _dragLogic.Dragging += DragLogicOnDragging;
        _dragLogic.DragCompleted += DragLogicOnDragCompleted;
        _dragLogic.Clicked += DragLogicOnClicked;
    }

    /// <summary>
    /// Overriding DefaultStyleKey makes WPF look up the theme style keyed by GraphControl; that
    /// style supplies the template with the PART_ names that OnApplyTemplate reads.
    /// </summary>
    static GraphControl()
    {
        DefaultStyleKeyProperty.OverrideMetadata(typeof(GraphControl),
            new FrameworkPropertyMetadata(typeof(GraphControl)));
    }

    public override void OnApplyTemplate()
    {
        // The template must contain PART_ElementItemsControl and PART_BackgroundTileBrush. If
        // either is missing, FindName returns null and the next member access throws
        // NullReferenceException.
        _elementItemsControl = (ElementItemsControl)Template.FindName("PART_ElementItemsControl", this);
        _elementItemsControl.SelectionChanged += OnElementItemsControlSelectChanged;

        BackgroundTileBrush = (VisualBrush)Template.FindName("PART_BackgroundTileBrush", this);

        // Applies any GridSize set before the template existed, since the property callback
        // skipped the brush at that time.
        BackgroundTileBrush.Viewbox = GridRect;
        BackgroundTileBrush.Viewport = GridRect;

        SelectionRectangle = (Rectangle)Template.FindName("PART_SelectionRectangle", this);

        base.OnApplyTemplate();
    }

    private void OnElementItemsControlSelectChanged(object sender, SelectionChangedEventArgs e)
    {
        // Raised again with this control as sender and the same removed and added items, so
        // listeners see the graph control rather than the inner items control.
        SelectionChanged?.Invoke(this,
            new SelectionChangedEventArgs(Selector.SelectionChangedEvent, e.RemovedItems, e.AddedItems));
    }

    private void DragLogicOnDragStarted(object sender, DragEventArgs e)
    {
        if (SelectionRectangle == null)
        {
            return;
        }

        // Copied now because SelectedElements is lazy, and CalculateElementSelection changes
        // IsSelected while the drag runs.
        _previouslySelectedElements.Clear();
        _previouslySelectedElements.AddRange(SelectedElements);

        // The rectangle starts with zero size at the drag origin and grows in DragLogicOnDragging.
        var rect = new Rect(e.DragOrigin, new Size(0, 0));

        MoveDragRect(rect);

        SelectionRectangle.Visibility = Visibility.Visible;

        RaiseEvent(new SelectionDragStartedEventArgs(e.DragOrigin));
    }

    private void DragLogicOnDragging(object sender, DragEventArgs e)
    {
        if (SelectionRectangle == null)
        {
            return;
        }

        // Rebuilt from the origin and the current position on every move. Dragging back therefore
        // shrinks the rectangle, and elements it no longer touches may be deselected again.
        Rect dragRect = CalculateDragRectangle(e.DragOrigin, e.CurrentDragPosition);

        MoveDragRect(dragRect);

        CalculateElementSelection(dragRect, e.ModifierKeys);

        RaiseEvent(new SelectionDraggingEventArgs(dragRect));
    }

    private void DragLogicOnDragCompleted(object sender, DragEventArgs e)
    {
        if (SelectionRectangle == null)
        {
            return;
        }

        // The selection from the last Dragging call is kept; only the rectangle is hidden and
        // reset to a zero-size rect at (0,0).
        SelectionRectangle.Visibility = Visibility.Collapsed;

        MoveDragRect(default);

        RaiseEvent(new SelectionDragCompletedEventArgs());
    }

    private void DragLogicOnClicked(object sender, ModifierKeys e)
    {
        // A click with neither Shift nor Control clears the selection; holding either one keeps
        // the selection as it is.
        if ((e & ModifierKeys.Shift) != 0 || (e & ModifierKeys.Control) != 0)
        {
            return;
        }

        DeselectAllElements();
    }

    /// <summary>
    /// Position is set through Canvas attached properties, so it only takes effect if the template
    /// hosts the rectangle in a Canvas.
    /// </summary>
    private void MoveDragRect(Rect dragRect)
    {
        if (SelectionRectangle == null)
        {
            return;
        }

        Canvas.SetLeft(SelectionRectangle, dragRect.X);
        Canvas.SetTop(SelectionRectangle, dragRect.Y);

        SelectionRectangle.Width = dragRect.Width;
        SelectionRectangle.Height = dragRect.Height;
    }

    /// <summary>
    /// right and bottom hold edges, not sizes; Rect(tl, br) turns them back into a size. Points
    /// are normalised so dragging up or left works, rounded to whole
    /// pixels, and clamped to the control. Example: origin (120,80) dragged to (-10,300) in a
    /// 500x250 control gives x 0, y 80, right 120, bottom 250, so a 120x170 rect.
    /// </summary>
    private Rect CalculateDragRectangle(Point p1, Point p2)
    {
        double x = Math.Round(Math.Min(p1.X, p2.X));
        double y = Math.Round(Math.Min(p1.Y, p2.Y));
        double right = Math.Round(Math.Max(p1.X, p2.X));
        double bottom = Math.Round(Math.Max(p1.Y, p2.Y));

        if (y < 0)
        {
            y = 0;
        }

        if (x < 0)
        {
            x = 0;
        }

        if (bottom > ActualHeight)
        {
            bottom = ActualHeight;
        }

        if (right > ActualWidth)
        {
            right = ActualWidth;
        }

        var tl = new Point(x, y);
        var br = new Point(right, bottom);

        return new Rect(tl, br);
    }

    /// <summary>
    /// Works against the snapshot from drag start, and Shift wins when both modifiers are held.
    /// Shift gives the union of the previous selection and the hit elements, Control toggles the
    /// hit elements, and no modifier replaces the selection with the hit elements. Example with
    /// Control: A was selected and is hit, so it becomes unselected; B was unselected and is hit,
    /// so it becomes selected; C was selected and is not hit, so it stays selected.
    /// </summary>
    private void CalculateElementSelection(Rect selectionRectangle, ModifierKeys modifierKeys)
    {
        // Modifiers are read on every move and can change mid-drag. Previous elements that an
        // earlier Control pass toggled off are therefore turned back on here, because the Shift
        // branch below leaves them untouched.
        if ((modifierKeys & ModifierKeys.Shift) != 0)
        {
            foreach (var previouslySelectedElement in _previouslySelectedElements)
            {
                previouslySelectedElement.IsSelected = true;
            }
        }

        foreach (var element in Elements)
        {
            Rect graphBounds = element.GraphBounds;

            // IntersectsWith means a partial overlap is enough; an element does not have to lie
            // fully inside the rectangle.
            bool containsRect = selectionRectangle.IntersectsWith(graphBounds);

            if ((modifierKeys & ModifierKeys.Shift) != 0)
            {
                // List.Contains searches linearly, so each move costs roughly the element count
                // times the size of the previous selection.
                if (!_previouslySelectedElements.Contains(element))
                {
                    element.IsSelected = containsRect;
                }
            }
            else if ((modifierKeys & ModifierKeys.Control) != 0)
            {
                bool previouslySelected = _previouslySelectedElements.Contains(element);

                element.IsSelected = previouslySelected ^ containsRect;
            }
            else
            {
                element.IsSelected = containsRect;
            }
        }
    }

    private void OnConnectorItemDragStarted(object sender, ConnectorItemDragStartedEventArgs e)
    {
        // Marking the connector event handled stops it bubbling past this control, so outer code
        // sees only the Connection events.
        e.Handled = true;

        // OriginalSource is cast directly, so an event whose original source is not a
        // ConnectorItem throws InvalidCastException.
        _draggingSourceConnector = (ConnectorItem)e.OriginalSource;

        RaiseEvent(new ConnectionDragStartedEventArgs(_draggingSourceConnector));
    }

    private void OnConnectorItemDragging(object sender, ConnectorItemDraggingEventArgs e)
    {
        e.Handled = true;

        // Reuses the connector stored at drag start, which is null if no start event came through
        // this control.
        RaiseEvent(new ConnectionDraggingEventArgs(_draggingSourceConnector, e.DragVector));
    }

    private void OnConnectorItemDragCompleted(object sender, ConnectorItemDragCompletedEventArgs e)
    {
        e.Handled = true;

        // Raised before the field is cleared, so Completed handlers still receive the source
        // connector.
        RaiseEvent(new ConnectionDragCompletedEventArgs(_draggingSourceConnector));

        _draggingSourceConnector = null;
    }

    public void DeselectAllElements()
    {
        // Setting SelectedIndex to -1 clears the items control's selection; when something was
        // selected, this reaches SelectionChanged through OnElementItemsControlSelectChanged.
        _elementItemsControl.SelectedIndex = -1;
    }

    public void CancelDrag()
    {
        // Delegates to DragLogic, which owns the drag state.
        _dragLogic.CancelDrag();
    }
}
