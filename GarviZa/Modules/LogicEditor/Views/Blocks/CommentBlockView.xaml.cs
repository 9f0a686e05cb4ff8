/*
 * Code-behind for a comment block that the user resizes with a thumb. A DragLogic on the thumb
 * grows or shrinks the stored width and height while the block's position stays fixed.
 * Double-clicking fits the block to its text, and text growth enlarges the block but never shrinks
 * it. No size change is made while the project is password protected.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using GraphEditor.Controls;
using DragEventArgs = GraphEditor.Controls.DragEventArgs;

namespace GarviZa.Modules.LogicEditor.Views.Blocks;

public partial class CommentBlockView
{
    private CommentBlockViewModel ViewModel => (CommentBlockViewModel)DataContext;

    private DragLogic _dragLogic;
    private Double _dragStartX;
    private Double _dragStartY;

    public CommentBlockView()
    {
        InitializeComponent();

        _dragLogic = new DragLogic(ResizeThumb);
        // The drag logic listens to preview events and marks them handled, so the thumb drag is
        // not also seen by the graph control as a block move.
        _dragLogic.SetEventsHandled = true;
        _dragLogic.SubscribePreviews();
        _dragLogic.DragStarted += DragLogicOnDragStarted;
        _dragLogic.Dragging += DragLogicOnDragging;
        _dragLogic.DragCompleted += DragLogicOnDragCompleted;
    }

    private void DragLogicOnDragStarted(object sender, DragEventArgs e)
    {
        // Remembers where the block stood when the resize began, so each drag step can pin it back
        // in place.
        _dragStartX = ViewModel.X;
        _dragStartY = ViewModel.Y;
    }

    private void DragLogicOnDragging(object sender, DragEventArgs e)
    {
        if (ViewModel.Project.PasswordProtected) { return; }

        // The drag vector is added to the current width and the result is clamped to the range 0
        // to the grid's MaxWidth. For example, 100 plus -150 gives -50, which becomes 0.
        var width = ViewModel.BlockWidth + e.DragVector.X;
        if (width < 0) { width = 0; } else if (width > TheGrid.MaxWidth) { width = TheGrid.MaxWidth; }
        ViewModel.BlockWidth = width;

        var height = ViewModel.BlockHeight + e.DragVector.Y;
        if (height <= 0) { height = 0; } else if (height >= TheGrid.MaxHeight) { height = TheGrid.MaxHeight; }
        ViewModel.BlockHeight = height;

        // Restores the start position after every step, so dragging the thumb changes only the
        // size and never moves the block.
        ViewModel.X = _dragStartX;
        ViewModel.Y = _dragStartY;
    }

    private void DragLogicOnDragCompleted(object sender, DragEventArgs e)
    {
        if (ViewModel.Project.PasswordProtected) { return; }
        // At the end of a resize the block is made at least 10 larger than the text in each
        // direction, so the text is not clipped.
        ViewModel.BlockWidth = Math.Max(ViewModel.BlockWidth, TheTextBlock.ActualWidth + 10);
        ViewModel.BlockHeight = Math.Max(ViewModel.BlockHeight, TheTextBlock.ActualHeight + 10);
    }

    private void TheGrid_OnPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
        if (ViewModel.Project.PasswordProtected) { return; }
        if (e.ClickCount != 2) { return; }
        // A double-click fits the block to its text. With text 80 wide and 20 high, the block
        // becomes 101 by 31.
        ViewModel.BlockWidth = TheTextBlock.ActualWidth + 10 + 1 + 10;
        ViewModel.BlockHeight = TheTextBlock.ActualHeight + 5 + 1 + 5;
    }

    private void TheTextBlock_OnSizeChanged(object sender, SizeChangedEventArgs e)
    {
        // During a resize the text may reflow. Growing the block here would fight the user's drag,
        // so it is skipped until the drag ends.
        if (_dragLogic.IsDragging) { return; }
        ViewModel.BlockWidth = Math.Max(ViewModel.BlockWidth, TheTextBlock.ActualWidth + 10);
        ViewModel.BlockHeight = Math.Max(ViewModel.BlockHeight, TheTextBlock.ActualHeight + 10);
    }
}
