/*
 * A list item that places a graph element at an X/Y position. It turns mouse gestures reported by
 * a DragLogic helper into selection changes and bubbling drag routed events, and keeps a z-order
 * within the parent GraphControl. OnApplyTemplate must run first: it finds the enclosing
 * GraphControl and creates the DragLogic, and ParentGraphControl, CancelDrag and OnKeyDown depend
 * on both. Drag start, each drag step and drag end are re-raised as DragStarted, DragDelta and
 * DragCompleted, while a click changes selection and brings the item to the front.
 */
using GraphEditor.Events;
using Microsoft.Extensions.Logging;
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace GraphEditor.Controls
{
    public class ElementItem : ListBoxItem
    {
        private static readonly ILogger Log = ELROLIA.Common.Framework.Logging.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// The drag events bubble, so any ancestor of the item can handle DragStarted, DragDelta
        /// and DragCompleted in one place for all elements.
        /// </summary>
        public static readonly RoutedEvent DragStartedEvent =
            EventManager.RegisterRoutedEvent("DragStarted", RoutingStrategy.Bubble, typeof(ElementDragStartedEventHandler), typeof(ElementItem));

        public static readonly RoutedEvent DragDeltaEvent =
            EventManager.RegisterRoutedEvent("DragDelta", RoutingStrategy.Bubble, typeof(ElementDragDeltaEventHandler), typeof(ElementItem));

        public static readonly RoutedEvent DragCompletedEvent =
            EventManager.RegisterRoutedEvent("DragCompleted", RoutingStrategy.Bubble, typeof(ElementDragCompletedEventHandler), typeof(ElementItem));

        /// <summary>
        /// X and Y bind two-way by default, so dragging or MoveToFront-style writes flow back to a
        /// bound view model without an explicit binding mode.
        /// </summary>
        public static readonly DependencyProperty XProperty =
            DependencyProperty.Register("X", typeof(double), typeof(ElementItem), new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnXPropertyChanged));

        public static readonly DependencyProperty YProperty =
            DependencyProperty.Register("Y", typeof(double), typeof(ElementItem), new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnYPropertyChanged));

        public static readonly DependencyProperty ZIndexProperty =
            DependencyProperty.Register("ZIndex", typeof(int), typeof(ElementItem), new FrameworkPropertyMetadata(0, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        /// <summary>
        /// Both fields stay null until OnApplyTemplate runs.
        /// </summary>
        private DragLogic? _dragLogic;
        private GraphControl? _graphControl;

        private static void OnXPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as ElementItem)!.RaisePositionChanged();
        }

        private static void OnYPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as ElementItem)!.RaisePositionChanged();
        }

        [Category("Behavior")]
        public event ElementDragStartedEventHandler DragStarted
        {
            add { AddHandler(DragStartedEvent, value); }
            remove { RemoveHandler(DragStartedEvent, value); }
        }

        [Category("Behavior")]
        public event ElementDragDeltaEventHandler DragDelta
        {
            add { AddHandler(DragDeltaEvent, value); }
            remove { RemoveHandler(DragDeltaEvent, value); }
        }

        [Category("Behavior")]
        public event ElementDragCompletedEventHandler DragCompleted
        {
            add { AddHandler(DragCompletedEvent, value); }
            remove { RemoveHandler(DragCompletedEvent, value); }
        }

        public event EventHandler? PositionChanged;

        /// <summary>
        /// Throws InvalidOperationException until OnApplyTemplate has found the enclosing
        /// GraphControl.
        /// </summary>
        public GraphControl ParentGraphControl => _graphControl ?? throw new InvalidOperationException();

        public double X
        {
            get => (double)GetValue(XProperty);
            set => SetValue(XProperty, value);
        }

        public double Y
        {
            get => (double)GetValue(YProperty);
            set => SetValue(YProperty, value);
        }

        public int ZIndex
        {
            get => (int)GetValue(ZIndexProperty);
            set => SetValue(ZIndexProperty, value);
        }

        /// <summary>
        /// ActualWidth and ActualHeight are zero before the first layout pass, so the bounds
        /// collapse to a point until the item is measured.
        /// </summary>
        public Rect GraphBounds => new(X, Y, ActualWidth, ActualHeight);

        public Point Position
        {
            get => new(X, Y);
            // X and Y are set one after the other, so a move that changes both raises
            // PositionChanged twice, e.g. (0,0) to (10,20); a move to (10,0) changes only X and
            // raises it once.
            set => (X, Y) = (value.X, value.Y);
        }

        static ElementItem()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ElementItem), new FrameworkPropertyMetadata(typeof(ElementItem)));
            // Making the item focusable lets OnKeyDown receive Escape and arrow keys during a
            // drag.
            FocusableProperty.OverrideMetadata(typeof(ElementItem), new FrameworkPropertyMetadata(true));
        }

        public ElementItem()
        {
            SizeChanged += OnSizeChanged;
        }

        private void OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
        }

        public override void OnApplyTemplate()
        {
            _graphControl = this.FindParent<GraphControl>() ?? throw new InvalidOperationException("GraphControl not found");
            _dragLogic = new DragLogic(this, ParentGraphControl)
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
        /// Shift adds this item to the selection and Control toggles it. Without a modifier, an
        /// already selected item keeps the whole current selection, and an unselected one replaces
        /// it.
        /// </summary>
        private void DragLogicOnDragStarted(object sender, DragEventArgs e)
        {
            if ((e.ModifierKeys & ModifierKeys.Shift) != 0)
            {
                IsSelected = true;
            }
            else if ((e.ModifierKeys & ModifierKeys.Control) != 0)
            {
                IsSelected = !IsSelected;
            }
            else
            {
                if (!IsSelected)
                {
                    ParentGraphControl.DeselectAllElements();
                    IsSelected = true;
                }
            }

            RaiseEvent(new ElementDragStartedEventArgs(e.DragOrigin));
        }
        private void DragLogicOnDragging(object sender, DragEventArgs e)
        {
            RaiseEvent(new ElementDragDeltaEventArgs(e.DragVector, e.DragDelta));
        }

        private void DragLogicOnDragCompleted(object sender, DragEventArgs e)
        {
            RaiseEvent(new ElementDragCompletedEventArgs(e.DragVector));
        }

        /// <summary>
        /// Unlike a drag start, a plain click always clears the other selections, even when this
        /// item is already selected.
        /// </summary>
        private void DragLogicOnClicked(object? sender, ModifierKeys e)
        {
            Log.LogTrace("");

            if ((e & ModifierKeys.Shift) != 0)
            {
                IsSelected = true;
            }
            else if ((e & ModifierKeys.Control) != 0)
            {
                IsSelected = !IsSelected;
            }
            else
            {
                ParentGraphControl.DeselectAllElements();
                IsSelected = true;
            }

            // A click, with or without modifiers, raises the item above all others.
            MoveToFront();
        }

        /// <summary>
        /// Because base is not called, IsSelected changes only through the DragLogic handlers
        /// above.
        /// </summary>
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            // Disable the default selection handling on left click
        }

        protected override void OnMouseRightButtonDown(MouseButtonEventArgs e)
        {
            // Disable the default selection handling on right click
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Keys are acted on only while a drag is in progress; other keys and keys outside a
            // drag are ignored here.
            if (_dragLogic!.IsDragging)
            {
                switch (e.Key)
                {
                    case Key.Escape:
                    case Key.Up:
                    case Key.Down:
                    case Key.Left:
                    case Key.Right:
                        _dragLogic.CancelDrag();
                        break;
                }
            }
        }

        private void RaisePositionChanged()
        {
            PositionChanged?.Invoke(this, EventArgs.Empty);
        }

        public void CancelDrag()
        {
            _dragLogic!.CancelDrag();
        }

        /// <summary>
        /// Takes the highest ZIndex among the parent's elements and adds one, e.g. 0, 3 and 5 give
        /// 6. An item already at the top still moves up by one.
        /// </summary>
        public void MoveToFront()
        {
            ZIndex = ParentGraphControl.Elements.Max(b => b.ZIndex) + 1;
        }
    }
}
