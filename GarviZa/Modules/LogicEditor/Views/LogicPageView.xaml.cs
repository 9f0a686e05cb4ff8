/*
 * Code-behind for one logic page. It turns the graph control's mouse, drag and selection events
 * into calls on the page's LogicGraphViewModel: connection dragging, block moving, rubber-band
 * selection, toolbox drag and drop, and context-menu selection. Positions are always taken
 * relative to GraphControl, so the view model receives graph coordinates. Several interactions
 * first make this page the active item of its parent conductor. The view relies on DataContext
 * being a LogicPageViewModel, because both accessors cast it directly.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Caliburn.Micro;
using GraphEditor.Events;
using Gemini.Framework.Async;
using Microsoft.Extensions.Logging;
using GarviZa.Modules.LogicEditor.ViewModels;
using GarviZa.Modules.Toolbox;
using ELROLIA.Common;
using Util;

namespace GarviZa.Modules.LogicEditor.Views;

public partial class LogicPageView : INotifyPropertyChanged
{
    private static readonly ILogger Log = ELROLIA.Common.Framework.Logging.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

    private bool _printMode;

    /// <summary>
    /// Resolved from DataContext on every access, so it follows a change of DataContext.
    /// </summary>
    private LogicGraphViewModel GraphViewModel => ViewModel.Graph;

    private LogicPageViewModel ViewModel => (LogicPageViewModel)DataContext;

    public event PropertyChangedEventHandler PropertyChanged;

    public bool PrintMode
    {
        get => _printMode;
        set
        {
            // PropertyChanged is raised only on an actual change, so bindings to PrintMode are not
            // refreshed needlessly.
            if (_printMode == value) { return; }
            _printMode = value;
            OnPropertyChanged(nameof(PrintMode));
        }
    }

    public LogicPageView()
    {
        InitializeComponent();
    }

    public override void OnApplyTemplate()
    {
        var r = new Rect(0, 0, GraphViewModel.GridSize, GraphViewModel.GridSize);

        base.OnApplyTemplate();
    }

    protected void OnPropertyChanged(string propertyName)
    {
        OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
    }

    protected virtual void OnPropertyChanged(PropertyChangedEventArgs eventArgs)
    {
        PropertyChanged?.Invoke(this, eventArgs);
    }

    #region Print support

    /// <summary>
    /// Switches the page to a plain look for printing: background borders are hidden, and the graph
    /// is drawn black on transparent. Nothing here restores the previous look.
    /// </summary>
    public void SetPrintMode()
    {
        PrintMode = true;

        BackgroundBorder.Visibility = Visibility.Collapsed;
        GridBackgroundBorder.Visibility = Visibility.Collapsed;

        GraphControl.Background = Brushes.Transparent;
        GraphControl.Foreground = Brushes.Black;
        GraphControl.BorderBrush = Brushes.Transparent;
    }

    #endregion

    #region Graph control related events

    //
    // Handling of drag-connect connect events raised by the graph control.
    //
    #region Connect

    private void OnGraphControlConnectionDragStarted(object sender, ConnectionDragStartedEventArgs e)
    {
        // The connector element's DataContext must be a ConnectorViewModel, or the cast throws.
        var sourceConnector = (ConnectorViewModel)e.SourceConnector.DataContext;
        var pos = Mouse.GetPosition(GraphControl);
        GraphViewModel.OnConnectionDragStarted(sourceConnector, pos);
    }

    private void OnGraphControlConnectionDragging(object sender, ConnectionDraggingEventArgs e)
    {
        var pos = Mouse.GetPosition(GraphControl);
        GraphViewModel.OnConnectionDragging(pos);
    }

    private void OnGraphControlConnectionDragCompleted(object sender, ConnectionDragCompletedEventArgs e)
    {
        GraphViewModel.OnConnectionDragCompleted();
    }

    #endregion

    //
    // Handling of drag-move events raised by the graph control's blocks.
    //
    #region Move

    private void ElementItem_DragStarted(object sender, ElementDragStartedEventArgs e)
    {
        // The element that raised the drag carries the dragged block's view model as its
        // DataContext.
        GraphViewModel.OnBlockDragStarted((LogicBlockViewModel)((FrameworkElement)sender).DataContext);
    }

    private void ElementItem_DragDelta(object sender, ElementDragDeltaEventArgs e)
    {
        GraphViewModel.OnBlockDragging(e.DragVector);
    }

    private void ElementItem_DragCompleted(object sender, ElementDragCompletedEventArgs e)
    {
        GraphViewModel.OnBlockDragCompleted();
    }

    private void GraphControl_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        GraphViewModel.OnSelectedBlocksChanged();
    }

    private void GraphControl_OnMouseRightButtonDown(object sender, MouseButtonEventArgs e)
    {
        Log.LogTrace("");
    }

    #endregion

    //
    // Handling of drag/drop events raised by the graph control
    // which is the destination of the drag/drop operation.
    private void GraphControl_OnDragEnter(object sender, DragEventArgs e)
    {
        // Only toolbox drags whose payload is a Type start a drop preview. Other data is ignored
        // here.
        if (!e.Data.GetDataPresent("GarviZaToolboxItem")) { return; }
        if (e.Data.GetData("GarviZaToolboxItem") is not Type blockViewModelType) { return; }

        var pos = e.GetPosition(GraphControl);
        GraphViewModel.OnDragDropEnter(blockViewModelType, pos);
    }

    private void GraphControl_OnDragOver(object sender, DragEventArgs e)
    {
        // Positions are forwarded without a format check, so the view model sees every drag-over
        // on the control.
        var pos = e.GetPosition(GraphControl);
        GraphViewModel.OnDragDropMove(pos);
    }

    private async void GraphControl_OnDrop(object sender, DragEventArgs e)
    {
        if (!e.Data.GetDataPresent("GarviZaToolboxItem")) { return; }

        var pos = e.GetPosition(GraphControl);
        var dataObject = e.Data.GetData("GarviZaToolboxItem");
        // A Type payload and a ToolboxItem payload go to separate OnDrop overloads. After either
        // one, or neither, the page is activated. A command requery then lets command states
        // reflect the new block.
        if (e.Data.GetData("GarviZaToolboxItem") is Type blockViewModelType)
        {
            await GraphViewModel.OnDrop(blockViewModelType, pos);
        }
        else if (dataObject is ToolboxItem toolboxItem)
        {
            await GraphViewModel.OnDrop(toolboxItem, pos);
        }

        await ActivateViewModel();
        CommandManager.InvalidateRequerySuggested();
    }

    private void GraphControl_OnMouseDown(object sender, MouseButtonEventArgs e)
    {
        ActivateViewModel();
    }

    private Task ActivateViewModel()
    {
        // Only a parent that is a conductor can activate the page. Otherwise there is nothing to
        // do, and a completed task is returned.
        if (ViewModel.Parent is IConductor conductor)
        {
            return conductor.ActivateItemAsync(ViewModel);
        }

        return Task.CompletedTask;
    }
    
    private void GraphControl_OnKeyDown(object sender, KeyEventArgs e)
    {
    }

    #endregion

    #region DragSelecting of blocks

    private void GraphControl_OnSelectionDragging(object sender, SelectionDraggingEventArgs e)
    {
        // Activation is started without being awaited, so the selection update runs at once in
        // this synchronous handler.
        ActivateViewModel().FireAndForgetSafeAsync();
        GraphViewModel.OnDragSelecting();
    }

    private void GraphControl_OnSelectionDragCompleted(object sender, SelectionDragCompletedEventArgs e)
    {
        GraphViewModel.SelectionDragCompleted();
    }

    #endregion

    #region Context menu

    private void GraphControl_OnContextMenuOpening(object sender, ContextMenuEventArgs contextMenuEventArgs)
    {
        // Opening the menu on an unselected block makes it the only selection, so the menu acts on
        // the clicked block. A block that is already selected keeps the existing multi-selection.
        // Its context actions are refreshed in both cases.
        if (((FrameworkElement)sender).DataContext is not LogicBlockViewModel block) { return; }
        block.RefreshContextActions();
        if (block.IsSelected) { return; }
        block.Graph.DeselectAllBlocks();
        block.IsSelected = true;
    }

    #endregion
}
