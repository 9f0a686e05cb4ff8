/*
 * Keeps a set of block and connection view models in step with a LogicGraph model and turns editor
 * gestures into graph changes that can be undone. The graph's add and remove events drive the
 * view-model collections. Connection drags, block drags, ray casting, deletion and paste all
 * change the graph between BeginBatchAction and EndBatchAction. BeginBatchAction snapshots blocks,
 * connections and positions, and EndBatchAction records the differences as one
 * BatchUndoableAction. Positions snap to a grid and are clamped inside the graph area, while drops
 * from the toolbox and inspector edits record their own undo actions. Online mode passes
 * IOnlineData to every block view model present when it starts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using GarviZa.Data.Logic;
using GarviZa.Data.Logic.Blocks;
using Caliburn.Micro;
using Gemini.Framework.Async;
using Gemini.Framework.ContextMenu;
using Gemini.Framework.Dialogs;
using Gemini.Modules.UndoRedo;
using Microsoft.Extensions.Logging;
using GarviZa.Data.Logic.Events;
using GarviZa.Data.Serialization.Logic;
using GarviZa.Modules.InspectorTool;
using GarviZa.Modules.LogicEditor.Commands;
using GarviZa.Modules.LogicEditor.UndoableActions;
using GarviZa.Modules.LogicEditor.Views.Blocks;
using GarviZa.Modules.OnlineMode;
using GarviZa.Modules.ProjectManager;
using GarviZa.Modules.Toolbox;
using Util.Inspection;
using System.Linq;
using System.Diagnostics.CodeAnalysis;
using ELROLIA.Common.Framework;
using GarviZa.Properties;
using Util;

namespace GarviZa.Modules.LogicEditor.ViewModels
{
    public class LogicGraphViewModel : Screen
    {
        private static readonly ILogger Log = Logging.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private readonly IDialogManager _dialogManager = IoC.Get<IDialogManager>();

        private readonly InspectorTool.IInspectorTool _inspector = IoC.Get<InspectorTool.IInspectorTool>();
        private readonly IBlockViewModelFactory _viewModelFactory = IoC.Get<IBlockViewModelFactory>();
        private readonly ILogicBlockFactory _blockFactory = IoC.Get<ILogicBlockFactory>();

        /// <summary>
        /// Maps each model block to its view model. Entries are only ever added here, so a block
        /// that is removed and later added again (for example by undo) gets the same view-model
        /// instance back, with its state intact.
        /// </summary>
        private readonly Dictionary<LogicBlock, LogicBlockViewModel> _blockViewModels = new Dictionary<LogicBlock, LogicBlockViewModel>();

        /// <summary>
        /// The collection the view binds to for blocks. Every lookup by model block (GetBlock and
        /// the other Single calls) searches this collection, not the dictionary above.
        /// </summary>
        private readonly IObservableCollection<LogicBlockViewModel> _blocks = new BindableCollection<LogicBlockViewModel>();
        /// <summary>
        /// Holds the LogicConnectionViewModel items for real connections, plus at most one
        /// DraggingConnectionViewModel while a connection drag is open.
        /// </summary>
        private readonly IObservableCollection<ConnectionViewModel> _connections = new BindableCollection<ConnectionViewModel>();

        /// <summary>
        /// The constructor may insert a password entry at index 0 and always appends the verify and
        /// unverify entries after these four.
        /// </summary>
        private readonly IObservableCollection<ContextAction> _contextActions = new BindableCollection<ContextAction>
        {
            ContextAction.FromCommand<CutCommand>(),
            ContextAction.FromCommand<CopyCommand>(),
            ContextAction.FromCommand<PasteCommand>(),
            ContextAction.FromCommand<DeleteCommand>(),
        };

        /// <summary>
        /// Graph width, graph height and grid size are all set from SetGrid in the constructor.
        /// AlignedAndInside reads them to snap and clamp positions.
        /// </summary>
        private double _graphWidth;
        private double _graphHeight;
        private double _gridSize;

        private bool _isDragSelecting;
        private bool _isOnline;

        private readonly LogicPageViewModel _page;

        private readonly LogicGraph _graph;
        private readonly IUndoRedoManager _undoRedoManager;

        public InspectorTool.IInspectorTool Inspector => _inspector;

        public IBlockViewModelFactory ViewModelFactory => _viewModelFactory;

        public ILogicBlockFactory BlockFactory => _blockFactory;
        public IObservableCollection<LogicBlockViewModel> Blocks => _blocks;
        public IObservableCollection<ConnectionViewModel> Connections => _connections;

        public IEnumerable<LogicConnectionViewModel> LogicConnections =>
            Connections.OfType<LogicConnectionViewModel>();

        public IEnumerable<LogicBlockViewModel> SelectedBlocks => Blocks.Where(x => x.IsSelected);
        public IObservableCollection<ContextAction> ContextActions => _contextActions;

        public double GraphWidth
        {
            get => _graphWidth;
            set
            {
                if (_graphWidth == value)
                    return;
                _graphWidth = value;
                this.OnPropertyChanged(new PropertyChangedEventArgs(nameof(GraphWidth)));
            }
        }

        public double GraphHeight
        {
            get => _graphHeight;
            set
            {
                if (_graphHeight == value)
                    return;
                _graphHeight = value;
                this.OnPropertyChanged(new PropertyChangedEventArgs(nameof(GraphHeight)));
            }
        }

        public double GridSize
        {
            get => _gridSize;
            set
            {
                if (_gridSize == value)
                    return;
                _gridSize = value;
                this.OnPropertyChanged(new PropertyChangedEventArgs(nameof(GridSize)));
            }
        }

        /// <summary>
        /// The setter calls OnIsDragSelectingChanged before it raises PropertyChanged, so the
        /// inspector is already cleared when listeners see a drag selection start.
        /// </summary>
        public bool IsDragSelecting
        {
            get => _isDragSelecting;
            set
            {
                if (_isDragSelecting == value)
                    return;
                _isDragSelecting = value;
                OnIsDragSelectingChanged();
                this.OnPropertyChanged(new PropertyChangedEventArgs(nameof(IsDragSelecting)));
            }
        }

        public bool IsOnline
        {
            get => _isOnline;
            set
            {
                if (_isOnline == value)
                    return;
                _isOnline = value;
                this.OnPropertyChanged(new PropertyChangedEventArgs(nameof(IsOnline)));
            }
        }

        /// <summary>
        /// Without a project, editing is allowed. Every gesture handler returns early when this is
        /// false.
        /// </summary>
        public bool CanEdit => Project?.CanEdit ?? true;

        public NodeViewModel Node => Page.Node;
        public LogicPageViewModel Page => _page;

        public LogicGraph Graph => _graph;

        public ProjectViewModel Project => Node?.Project;

        public IUndoRedoManager UndoRedoManager => _undoRedoManager;

        /// <summary>
        /// The graph must already hold all blocks before connections are mirrored, because each
        /// connection view model looks up its connector view models among Blocks.
        /// </summary>
        public LogicGraphViewModel(LogicPageViewModel page, LogicGraph graph, IUndoRedoManager undoRedoManager)
        {
            if (page is null)
            {
                throw new ArgumentNullException(nameof(page));
            }

            if (graph is null)
            {
                throw new ArgumentNullException(nameof(graph));
            }

            if (undoRedoManager is null)
            {
                throw new ArgumentNullException(nameof(undoRedoManager));
            }

            // _page is assigned first because Project is resolved through Page.Node.
            _page = page;
            if (Project != null)
            {
                // The password entry is added only when the page is protected. It is removed the
                // first time the project reports an edit-rights change while it is no longer
                // password protected.
                var enterPasswordContextAction = new ContextAction(
                    Resources.EnterPassword,
                    () => Project.CheckPasswordToEdit());

                Project.CanEditChanged += (sender, args) =>
                {
                    if (Project.PasswordProtected)
                    {
                        return;
                    }

                    ContextActions.Remove(enterPasswordContextAction);
                };

                if (Page.PasswordProtected)
                {
                    ContextActions.Insert(0, enterPasswordContextAction);
                }
            }

            ContextActions.Add(new ContextAction(
                Resources.VerifyPage,
                () => Page.VerifyPage(),
                () => Page.CanVerifyPage()));
            ContextActions.Add(new ContextAction(
                Resources.UnverifyPage,
                () => Page.UnverifyPage(),
                () => Page.CanUnverifyPage()));

            // These must exist before AddViewModelForBlock runs below, because that method writes
            // each block's position into _dragStartingPositions.
            _blocksBefore = new List<LogicBlock>();
            _connectionsBefore = new List<LogicConnection>();
            _dragStartingPositions = new Dictionary<LogicBlockViewModel, Point>();

            _graph = graph;
            _undoRedoManager = undoRedoManager;

            // The grid has 16-unit cells: (int)(132 * 1.41421…) = 186 cells across and 132 cells
            // down. That gives GraphWidth 16 * 186 + 2 = 2978 and GraphHeight 16 * 132 + 2 = 2114.
            int gridSize = 132;
            SetGrid(16, (int)(gridSize * Math.Sqrt(2)), gridSize);

            // Subscribing before the existing content is mirrored means later graph changes reach
            // the view model. The initial blocks and connections are then added directly, without
            // raising these events.
            Graph.BlockAdded += OnUnderlyingGraphBlockAdded;
            Graph.BlockRemoved += OnUnderlyingGraphBlockRemoved;
            Graph.ConnectionAdded += OnUnderlyingGraphConnectionAdded;
            Graph.ConnectionRemoved += OnUnderlyingGraphConnectionRemoved;

            foreach (LogicBlock block in Graph.Blocks)
            {
                AddViewModelForBlock(block);
            }

            foreach (LogicConnection connection in Graph.Connections)
            {
                AddViewModelForConnection(connection);
            }
        }

        /// <summary>
        /// Width and height are counted in cells. The extra 2 units are the same margin that
        /// AlignedAndInside subtracts when clamping to the right and bottom edges.
        /// </summary>
        private void SetGrid(double gridSize, int width, int height)
        {
            GridSize = gridSize;
            GraphWidth = GridSize * width + 2;
            GraphHeight = GridSize * height + 2;
        }

        /// <summary>
        /// Each activation refreshes the source of every memory reference block. The block add and
        /// remove handlers call ActivateAsync for this purpose.
        /// </summary>
        protected override async Task OnActivateAsync(CancellationToken cancellationToken)
        {
            await base.OnActivateAsync(cancellationToken);
            foreach (MemoryReferenceViewModel memoryReferenceViewModel in Blocks.OfType<MemoryReferenceViewModel>())
            {
                memoryReferenceViewModel.RefreshSource();
            }
        }

        /// <summary>
        /// Any connection or block drag still open is completed first, so its batch closes before
        /// the set of view models changes.
        /// </summary>
        private void OnUnderlyingGraphBlockAdded(object sender, BlockAddedEventArgs e)
        {
            if (_connectionDrag != null)
            {
                OnConnectionDragCompleted();
            }

            if (_blockDragging)
            {
                OnBlockDragCompleted();
            }

            // ActivateAsync is not awaited here.
            AddViewModelForBlock(e.NewBlock);

            this.ActivateAsync();
        }

        private void OnUnderlyingGraphBlockRemoved(object sender, BlockRemovedEventArgs e)
        {
            if (_connectionDrag != null)
            {
                OnConnectionDragCompleted();
            }

            if (_blockDragging)
            {
                OnBlockDragCompleted();
            }

            // GetBlock throws if the removed block has no view model. The view model is detached
            // from this graph before it leaves Blocks, but it stays in _blockViewModels for reuse.
            LogicBlockViewModel viewModel = GetBlock(e.OldBlock);
            viewModel.SetGraph(null);

            Blocks.Remove(viewModel);

            this.ActivateAsync();
        }

        /// <summary>
        /// Reuses the cached view model or creates one through the factory. It records the current
        /// position as the block's drag start, so OnBlockDragging finds an entry even for blocks
        /// added during a batch. It then clears the selection, attaches the view model, snaps it to
        /// the grid inside the area, and raises it above every other block.
        /// </summary>
        private void AddViewModelForBlock(LogicBlock block)
        {
            if (!_blockViewModels.ContainsKey(block))
                _blockViewModels[block] = ViewModelFactory.CreateViewModelForBlock(block);

            LogicBlockViewModel viewModel = _blockViewModels[block];
            _dragStartingPositions[viewModel] = viewModel.Position;
            viewModel.IsSelected = false;
            Blocks.Add(viewModel);
            viewModel.SetGraph(this);

            SetInsideAndAlign(viewModel, viewModel.Position);

            MoveBlockToFront(viewModel);
        }

        private void OnUnderlyingGraphConnectionAdded(object sender, ConnectionAddedEventArgs e)
        {
            if (_connectionDrag != null)
            {
                OnConnectionDragCompleted();
            }

            if (_blockDragging)
            {
                OnBlockDragCompleted();
            }

            AddViewModelForConnection(e.Connection);
        }

        private void OnUnderlyingGraphConnectionRemoved(object sender, ConnectionRemovedEventArgs e)
        {
            if (_connectionDrag != null)
            {
                OnConnectionDragCompleted();
            }

            if (_blockDragging)
            {
                OnBlockDragCompleted();
            }

            // Single throws unless exactly one connection view model wraps the removed model
            // connection. Remove is called on the view model before it leaves the collection.
            LogicConnectionViewModel connectionViewModel = LogicConnections.Single(x => x.UnderlyingConnection == e.Connection);
            connectionViewModel.Remove();
            Connections.Remove(connectionViewModel);
        }

        private void AddViewModelForConnection(LogicConnection connection)
        {
            // Both endpoints are found with Single across the connectors of all blocks. The blocks
            // at both ends must therefore already have view models, or this throws.
            OutputConnectorViewModel fromViewModel = Blocks
                .SelectMany(x => x.OutputConnectors)
                .Single(x => x.UnderlyingOutputConnector == connection.From);
            InputConnectorViewModel toViewModel = Blocks
                .SelectMany(x => x.InputConnectors)
                .Single(x => x.UnderlyingInputConnector == connection.To);

            var connectionViewModel = new LogicConnectionViewModel(
                fromViewModel, toViewModel, connection);
            Connections.Add(connectionViewModel);
        }

        /// <summary>
        /// Leaving the page clears the selection. Base deactivation logic is not called.
        /// </summary>
        protected override Task OnDeactivateAsync(bool close, CancellationToken cancellationToken)
        {
            DeselectAllBlocks();
            return Task.CompletedTask;
        }

        public void DeselectAllBlocks()
        {
            foreach (LogicBlockViewModel viewModel in Blocks)
                viewModel.IsSelected = false;
        }

        /// <summary>
        /// A linear search over Blocks. Single throws InvalidOperationException when no view model,
        /// or more than one, wraps the block.
        /// </summary>
        public LogicBlockViewModel GetBlock(LogicBlock block)
        {
            if (block is null)
            {
                throw new ArgumentNullException(nameof(block));
            }

            return Blocks.Single(x => x.UnderlyingLogicBlock == block);
        }

        #region Connection drag

        /// <summary>
        /// Opens a batch for the whole drag, so lifting, reconnecting or dropping a connection
        /// becomes one undo step. Any dragging connection left over from an earlier drag is removed
        /// first. If a batch is already open, the drag does not start and _connectionDrag stays
        /// null, so the dragging and completion handlers do nothing.
        /// </summary>
        public void OnConnectionDragStarted(ConnectorViewModel sourceConnector, Point mousePos)
        {
            if (sourceConnector is null)
            {
                throw new ArgumentNullException(nameof(sourceConnector));
            }

            if (!CanEdit)
            {
                return;
            }

            CleanupConnections();

            Log.LogDebug("Connection drag begin");

            if (!BeginBatchAction())
            {
                return;
            }

            // Dragging from an input that already has a connection lifts that connection. It is
            // disconnected inside the batch, the drag restarts from the connection's output, and
            // the model connection is kept so it can be restored if the drop is rejected.
            if (sourceConnector is InputConnectorViewModel sourceInput && sourceInput.Connection != null)
            {
                OutputConnectorViewModel fromConnector = sourceInput.Connection.From;
                LogicConnection underlyingConnection = sourceInput.Connection.UnderlyingConnection;
                // Disconnect raises ConnectionRemoved before _connectionDrag is assigned, so that
                // handler does not complete this drag.
                Graph.Disconnect(underlyingConnection);

                var dragConnection = new DraggingConnectionViewModel(fromConnector);
                Connections.Add(dragConnection);

                _connectionDrag = new ConnectionDragData(fromConnector, dragConnection)
                {
                    LiftedConnection = underlyingConnection,
                };
            }
            else
            {
                var dragConnection = new DraggingConnectionViewModel(sourceConnector);
                Connections.Add(dragConnection);

                _connectionDrag = new ConnectionDragData(sourceConnector, dragConnection);
            }

            // Whichever end is not anchored at the source connector follows the mouse. For an
            // output source that is the To end; for an input source it is the From end.
            if (_connectionDrag.IsFromOutput)
            {
                _connectionDrag.DraggingConnection.FromPosition = _connectionDrag.SourceConnector.Position;
                _connectionDrag.DraggingConnection.ToPosition = mousePos;
            }
            else
            {
                _connectionDrag.DraggingConnection.FromPosition = mousePos;
                _connectionDrag.DraggingConnection.ToPosition = _connectionDrag.SourceConnector.Position;
            }

            OnConnectionDragging(mousePos);
        }

        /// <summary>
        /// Moves the free end of the dragging line. It snaps to the nearest enabled connector of
        /// the opposite kind within one grid size, and otherwise follows the mouse.
        /// </summary>
        public void OnConnectionDragging(Point mousePos)
        {
            if (!CanEdit)
            {
                return;
            }

            if (_connectionDrag == null)
                return;

            if (_connectionDrag.IsFromOutput)
            {
                InputConnectorViewModel closestConnector = FindNearbyInputConnector(mousePos);
                // Connectors on the source block are never snap targets. For drags from an output,
                // an input already fed by that same output is skipped as well.
                if (closestConnector?.Block == _connectionDrag.SourceConnector.Block)
                    closestConnector = null;
                if (closestConnector?.Connection?.From == _connectionDrag.SourceConnector)
                    closestConnector = null;

                _connectionDrag.DraggingConnection.ToPosition = closestConnector?.Position ?? mousePos;
            }
            else
            {
                OutputConnectorViewModel closestConnector = FindNearbyOutputConnector(mousePos);
                if (closestConnector?.Block == _connectionDrag.SourceConnector.Block)
                    closestConnector = null;

                _connectionDrag.DraggingConnection.FromPosition = closestConnector?.Position ?? mousePos;
            }
        }

        /// <summary>
        /// Ends the drag by reading which connectors lie near the two ends of the dragging line.
        /// Because OnConnectionDragging snapped those ends onto connectors, these lookups find the
        /// snapped targets. If either end is free, or both ends are on one block, nothing is
        /// connected and a lifted connection stays removed. Either way, the batch records the
        /// result.
        /// </summary>
        public void OnConnectionDragCompleted()
        {
            if (!CanEdit)
            {
                return;
            }

            if (_connectionDrag == null)
                return;

            ConnectionDragData? connectionDrag = _connectionDrag;
            // The field is cleared before any graph change below. Graph events raised by Connect
            // or Disconnect then see no open drag and do not call this method again.
            _connectionDrag = null;
            if (connectionDrag == null)
            {
                throw new Exception("Not expected.");
            }

            Connections.Remove(connectionDrag.DraggingConnection);

            OutputConnector? from = FindNearbyOutputConnector(connectionDrag.DraggingConnection.FromPosition)?.UnderlyingOutputConnector;
            InputConnector? to = FindNearbyInputConnector(connectionDrag.DraggingConnection.ToPosition)?.UnderlyingInputConnector;

            if (from != null && to != null && from.Block != to.Block)
            {
                // When the graph rejects the pair, the error is shown without waiting for the
                // dialog, and the lifted connection, if any, is put back.
                if (Graph.CanConnect(from, to) is ConnectError error and not ConnectError.NoError)
                {
                    _dialogManager.ShowErrorMessage(string.Format(
                            Resources.ErrorCannotConnect, error))
                        .FireAndForgetSafeAsync();

                    if (connectionDrag.LiftedConnection != null)
                    {
                        Graph.Connect(connectionDrag.LiftedConnection);
                    }
                }
                else
                {
                    var connection = new LogicConnection(from, to);
                    if (connection.IsSameAs(connectionDrag.LiftedConnection))
                    {
                        Graph.Connect(connectionDrag.LiftedConnection);
                    }

                    // The output's default safeness, when it has one, must match the input's
                    // required safeness, when it has one. On a mismatch the message says "a safe"
                    // or "an unsafe" according to the output's Safeness, and the lifted connection
                    // is restored.
                    Safeness? requiredUsedSafeness = from.DefaultSafeness;
                    if (requiredUsedSafeness.HasValue
                        && to.RequiredSafeness.HasValue
                        && to.RequiredSafeness != requiredUsedSafeness)
                    {
                        string safeness = (from.Safeness == Safeness.Safe) ? "a safe" : "an unsafe";
                        _dialogManager.ShowErrorMessage(string.Format(
                                Resources.ErrorCannotConnectSafeness, safeness))
                            .FireAndForgetSafeAsync();
                        if (connectionDrag.LiftedConnection != null)
                        {
                            Graph.Connect(connectionDrag.LiftedConnection);
                        }
                    }
                    else
                    {
                        // Any connection already on the target input is removed before the new one
                        // is added.
                        Graph.Disconnect(to.Connection);
                        Graph.Connect(connection);
                    }
                }
            }

            EndBatchAction();

            Log.LogDebug("Connection drag end");
        }

        /// <summary>
        /// Only enabled inputs are considered, sorted by distance, and the first lies strictly
        /// closer than GridSize (16). For a connector at (100,100): a mouse at (110,110) is about
        /// 14.1 away and matches; a mouse at (112,112) is about 17.0 away and finds nothing.
        /// </summary>
        private InputConnectorViewModel FindNearbyInputConnector(Point mousePosition)
        {
            double distance = GridSize;
            return Blocks.SelectMany(x => x.InputConnectors)
                .Where(connector => connector.IsEnabled)
                .OrderBy(x => (x.Position - mousePosition).Length)
                .FirstOrDefault(x => AreClose(x.Position, mousePosition, distance));
        }

        /// <summary>
        /// The same rule as FindNearbyInputConnector, applied to enabled outputs.
        /// </summary>
        private OutputConnectorViewModel FindNearbyOutputConnector(Point mousePosition)
        {
            double distance = GridSize;
            return Blocks.SelectMany(x => x.OutputConnectors)
                .Where(connector => connector.IsEnabled)
                .OrderBy(x => (x.Position - mousePosition).Length)
                .FirstOrDefault(x => AreClose(x.Position, mousePosition, distance));
        }

        private static bool AreClose(Point point1, Point point2, double distance)
        {
            return (point1 - point2).Length < distance;
        }

        /// <summary>
        /// Non-null only between a successful OnConnectionDragStarted and the matching
        /// OnConnectionDragCompleted.
        /// </summary>
        private ConnectionDragData _connectionDrag;

        /// <summary>
        /// Removes every DraggingConnectionViewModel. The list is copied first because RemoveRange
        /// changes Connections.
        /// </summary>
        private void CleanupConnections()
        {
            Connections.RemoveRange(Connections.OfType<DraggingConnectionViewModel>().ToList());
        }

        #endregion

        #region Block dragging

        /// <summary>
        /// Only opens the batch and sets the flag. BeginBatchAction has just stored every block's
        /// position, and OnBlockDragging offsets from those stored positions.
        /// </summary>
        public void OnBlockDragStarted(LogicBlockViewModel source)
        {
            if (source is null)
            {
                throw new ArgumentNullException(nameof(source));
            }

            if (!CanEdit)
            {
                return;
            }

            if (!BeginBatchAction())
            {
                return;
            }

            _blockDragging = true;
        }

        /// <summary>
        /// dragVector is the total movement since the drag began, not a step. It is rounded to
        /// whole cells with Math.Round's default round-half-to-even. For example, (23, -9) with
        /// GridSize 16 gives (1.4375→1, -0.5625→-1), so (16, -16). A component of exactly 8 gives
        /// 0.5, which rounds to 0 cells.
        /// </summary>
        public void OnBlockDragging(Vector dragVector)
        {
            if (!CanEdit)
            {
                return;
            }

            if (!_blockDragging)
                return;

            var snappedMouseDragVector = new Vector(Math.Round(dragVector.X / GridSize) * GridSize,
                Math.Round(dragVector.Y / GridSize) * GridSize);

            // Each selected block moves from its own starting position, so all selected blocks
            // keep their relative layout.
            foreach (LogicBlockViewModel viewModel in SelectedBlocks)
                SetInsideAndAlign(viewModel, _dragStartingPositions[viewModel] + snappedMouseDragVector);
        }

        /// <summary>
        /// Closes the batch opened by OnBlockDragStarted. The batch records the position changes as
        /// a MoveBlocksAction.
        /// </summary>
        public void OnBlockDragCompleted()
        {
            if (!CanEdit)
            {
                return;
            }

            if (!_blockDragging)
            {
                return;
            }

            _blockDragging = false;

            EndBatchAction();
        }

        /// <summary>
        /// Snapshots from BeginBatchAction that EndBatchAction compares against. OnEditableChanging
        /// also refills _connectionsBefore.
        /// </summary>
        private readonly List<LogicBlock> _blocksBefore;
        private readonly List<LogicConnection> _connectionsBefore;
        private readonly Dictionary<LogicBlockViewModel, Point> _dragStartingPositions;
        private bool _blockDragging;

        public void SetInsideAndAlign(LogicBlockViewModel block)
        {
            if (block is null)
            {
                throw new ArgumentNullException(nameof(block));
            }

            SetInsideAndAlign(block, block.Position);
        }

        public void SetInsideAndAlign(LogicBlockViewModel block, Point newPos)
        {
            if (block is null)
            {
                throw new ArgumentNullException(nameof(block));
            }

            block.Position = AlignedAndInside(
                newPos, block.Width, block.Height);
        }

        /// <summary>
        /// Rounds each coordinate to the nearest grid line, clamps the left and top edges at 0, and
        /// pulls back any block whose far edge reaches the graph size. For example, with GraphWidth
        /// 2978, width 100 and X 2900: rounding gives 181 * 16 = 2896, then 2896 + 100 ≥ 2978, so X
        /// becomes 2978 - 100 - 2 = 2876.
        /// </summary>
        private Point AlignedAndInside(Point p, double width, double height)
        {
            double x = Math.Round(p.X / GridSize) * GridSize;
            double y = Math.Round(p.Y / GridSize) * GridSize;
            if (x < 0)
                x = 0;
            if (y < 0)
                y = 0;
            if (x + width >= GraphWidth)
                x = GraphWidth - width - 2;
            if (y + height >= GraphHeight)
                y = GraphHeight - height - 2;
            return new Point(x, y);
        }

        #endregion

        #region Batch action

        private bool _batchActionInProgress;

        /// <summary>
        /// True while a batch is open. Only BeginBatchAction and EndBatchAction change it.
        /// </summary>
        public bool BatchActionInProgress
        {
            get => _batchActionInProgress;
            private set
            {
                if (_batchActionInProgress == value)
                    return;
                _batchActionInProgress = value;
                this.OnPropertyChanged(new PropertyChangedEventArgs(nameof(BatchActionInProgress)));
            }
        }

        /// <summary>
        /// Batches do not nest. A second call logs an error and returns false, and callers then
        /// skip their work. The call takes the snapshots that EndBatchAction diffs against, and it
        /// suppresses the project's logic-change notifications until the batch ends.
        /// </summary>
        public bool BeginBatchAction()
        {
            if (BatchActionInProgress)
            {
                Log.LogError("Cannot start batch action if one is already started!");
                return false;
            }

            BatchActionInProgress = true;

            _blocksBefore.Clear();
            _blocksBefore.AddRange(Graph.Blocks);

            _connectionsBefore.Clear();
            _connectionsBefore.AddRange(Graph.Connections);

            _dragStartingPositions.Clear();
            foreach (LogicBlockViewModel viewModel in Blocks)
                _dragStartingPositions[viewModel] = viewModel.Position;

            if (Project != null)
            {
                Project.Project.NotifyLogicChange = false;
            }

            return true;
        }

        /// <summary>
        /// Diffs the graph against the snapshots and records all changes as one undo step that has
        /// already been applied. Connection removals come first, then block removals and additions,
        /// then connection additions, then moves. Afterwards one logic-change notification is
        /// raised.
        /// </summary>
        public void EndBatchAction()
        {
            if (!BatchActionInProgress)
            {
                Log.LogError("Cannot end batch action if not started!");
                return;
            }

            BatchActionInProgress = false;

            IEnumerable<LogicBlock> addedBlocks = Graph.Blocks.Where(b => !_blocksBefore.Contains(b));
            IEnumerable<LogicBlock> removedBlocks = _blocksBefore.Where(b => !Graph.Blocks.Contains(b));
            IEnumerable<LogicConnection> addedConnections = Graph.Connections.Where(c => !_connectionsBefore.Contains(c));
            IEnumerable<LogicConnection> removedConnections = _connectionsBefore.Where(c => !Graph.Connections.Contains(c));

            // Despite the names, oldPosDict holds each block's current position and curPosDict
            // holds its position at BeginBatchAction. MoveBlocksAction receives the start
            // positions first and the current positions second.
            var oldPosDict = _dragStartingPositions.ToDictionary(kv => kv.Key.UnderlyingLogicBlock, kv => kv.Key.Position);
            var curPosDict = _dragStartingPositions.ToDictionary(
                kv => kv.Key.UnderlyingLogicBlock, kv => kv.Value);

            var batchAction = new BatchUndoableAction(
                new RemoveCreateConnectionsAction(Graph, removedConnections, Array.Empty<LogicConnection>()),
                new RemoveCreateBlocksAction(Graph, removedBlocks, addedBlocks),
                new RemoveCreateConnectionsAction(Graph, Array.Empty<LogicConnection>(), addedConnections),
                new MoveBlocksAction(curPosDict, oldPosDict)
            );

            UndoRedoManager.AddExecutedAction(batchAction);

            if (Project != null)
            {
                Project.Project.NotifyLogicChange = true;
                Project.Project.RaiseLogicChanged();
            }
        }

        /// <summary>
        /// Completes whichever connection drag or block drag is open. Each completion closes the
        /// batch that drag opened.
        /// </summary>
        public void EndOngoingAction()
        {
            if (_connectionDrag != null)
            {
                OnConnectionDragCompleted();
            }

            if (_blockDragging)
            {
                OnBlockDragCompleted();
            }
        }

        #endregion

        #region Commands

        /// <summary>
        /// Must run inside a batch the caller has opened, so the new blocks and connections join
        /// that caller's undo step. Each enabled output with no connections gets a MemorySource
        /// placed 32 units right of and 16 units above the connector. Its name is built from the
        /// lowercased block name with spaces turned into underscores, then "_", then the lowercased
        /// connector name. For example, "Timer On" and "Q" give "timer_on_q".
        /// </summary>
        public void PromoteBlockOutputsToMemories(LogicBlockViewModel block)
        {
            if (block is null)
            {
                throw new ArgumentNullException(nameof(block));
            }

            if (!BatchActionInProgress)
            {
                throw new InvalidOperationException("Batch action handled outside this method!");
            }

            foreach (OutputConnectorViewModel outputConnectorViewModel in block.EnabledOutputConnectors
                .Where(o => !o.Connections.Any()))
            {
                var memorySource = BlockFactory.CreateBlockInstance<MemorySource>();

                memorySource.X = outputConnectorViewModel.Position.X + 32;
                memorySource.Y = outputConnectorViewModel.Position.Y - 16;
                memorySource.MemoryName = block.DisplayName.ToLower().Replace(' ', '_') + "_" +
                                          outputConnectorViewModel.DisplayName.ToLower();

                Graph.AddBlock(memorySource);
                Graph.Connect(
                    outputConnectorViewModel.UnderlyingOutputConnector,
                    memorySource.Input);
            }
        }

        /// <summary>
        /// For each output of each selected block, connects the unconnected enabled input with the
        /// smallest X to the right of the output on the same row, where rows match when Y differs
        /// by less than 0.01. The candidate inputs are gathered once per block. The Connection
        /// check is read again just before connecting.
        /// </summary>
        public void RayCastOutputs()
        {
            if (!BeginBatchAction())
            {
                return;
            }

            foreach (LogicBlockViewModel block in SelectedBlocks)
            {
                if (!block.EnabledOutputConnectors.Any())
                {
                    continue;
                }

                var connectableInputs = Blocks.SelectMany(b => b.EnabledInputConnectors)
                    .Where(i => i.Connection == null).ToList();
                foreach (OutputConnectorViewModel output in block.EnabledOutputConnectors)
                {
                    InputConnectorViewModel? closest = connectableInputs
                        .Where(i => i.X > output.X && Math.Abs(i.Y - output.Y) < 0.01)
                        .OrderBy(i => i.X)
                        .FirstOrDefault();
                    if (closest != null && closest.Connection == null)
                    {
                        Graph.Connect(output.UnderlyingOutputConnector, closest.UnderlyingInputConnector);
                    }
                }
            }

            EndBatchAction();
        }

        /// <summary>
        /// For each unconnected enabled input of each selected block, connects the nearest output
        /// to its left on the same row. Outputs are sorted by X and the last is taken, so the
        /// largest X is used. Only other blocks' outputs are candidates, and a pair is skipped when
        /// CheckLoop reports a loop.
        /// </summary>
        public void RayCastInputs()
        {
            if (!BeginBatchAction())
            {
                return;
            }

            foreach (LogicBlockViewModel block in SelectedBlocks)
            {
                if (!block.EnabledInputConnectors.Any())
                {
                    continue;
                }

                List<OutputConnectorViewModel> connectableOutputs = Blocks.SelectMany(b => b.EnabledOutputConnectors)
                    .Where(o => o.Block != block).ToList();
                foreach (InputConnectorViewModel input in block.EnabledInputConnectors)
                {
                    if (input.Connection != null)
                    {
                        continue;
                    }

                    OutputConnectorViewModel? closest = connectableOutputs
                        .Where(o => o.X < input.X && Math.Abs(o.Y - input.Y) < 0.01)
                        .OrderBy(o => o.X)
                        .LastOrDefault();
                    if (closest == null)
                    {
                        continue;
                    }

                    if (input.Connection != null && closest.Connections.Contains(input.Connection))
                    {
                        continue;
                    }

                    if (Graph.CheckLoop(closest.UnderlyingOutputConnector,
                        input.UnderlyingInputConnector))
                    {
                        continue;
                    }

                    Graph.Connect(closest.UnderlyingOutputConnector, input.UnderlyingInputConnector);
                }
            }

            EndBatchAction();
        }

        /// <summary>
        /// Only validates the argument; hovering during drag-and-drop changes nothing.
        /// </summary>
        public void OnDragDropEnter(Type logicBlockType, Point position)
        {
            if (logicBlockType is null)
            {
                throw new ArgumentNullException(nameof(logicBlockType));
            }
        }

        public void OnDragDropMove(Point position)
        {
        }

        /// <summary>
        /// Adds the dropped toolbox block at the drop point. It stops if the password check fails
        /// or the user declines to stop online mode. A constructor on the item takes precedence
        /// over its drag type. The block is added outside a batch, so only its creation is recorded
        /// as an undo action, after the view model's own drop handling has finished.
        /// </summary>
        public async Task OnDrop(ToolboxItem toolboxItem, Point position)
        {
            if (toolboxItem is null)
            {
                throw new ArgumentNullException(nameof(toolboxItem));
            }

            if (!await CheckPasswordToEdit())
            {
                return;
            }

            if (OnlineData != null && await OnlineData.AskToStop() == false)
            {
                return;
            }

            DeselectAllBlocks();

            LogicBlock block;
            if (toolboxItem.ObjectConstructor != null)
            {
                block = toolboxItem.ObjectConstructor.Invoke() as LogicBlock
                    ?? throw new InvalidOperationException("The toolbox item created an object of an invalid type.");
            }
            else if (toolboxItem.DragObject != null)
            {
                block = BlockFactory.CreateBlockInstance(toolboxItem.DragObject);
            }
            else
            {
                throw new InvalidOperationException("The dropped object was not valid.");
            }

            block.X = position.X;
            block.Y = position.Y;
            Graph.AddBlock(block);

            // AddBlock has already raised BlockAdded, so the view model exists and has been
            // snapped to the grid.
            LogicBlockViewModel blockViewModel = Blocks.Single(b => b.UnderlyingLogicBlock == block);
            await blockViewModel.OnDrop();

            UndoRedoManager.AddExecutedAction(new RemoveCreateBlocksAction(Graph, Array.Empty<LogicBlock>(), new [] { block })
            {
                LogicGraph = this,
            });

            // The new block is selected after a short delay, without waiting.
            DelayedSelect(blockViewModel).FireAndForgetSafeAsync();
        }

        /// <summary>
        /// Selects the view model 50 ms later. Callers do not await it.
        /// </summary>
        private async Task DelayedSelect(LogicBlockViewModel viewModel)
        {
            await Task.Delay(50);
            viewModel.IsSelected = true;
        }

        /// <summary>
        /// The same flow as the toolbox overload, but the block is always created from its type
        /// through the factory.
        /// </summary>
        public async Task OnDrop(Type logicBlockType, Point position)
        {
            if (logicBlockType is null)
            {
                throw new ArgumentNullException(nameof(logicBlockType));
            }

            if (!await CheckPasswordToEdit())
            {
                return;
            }

            if (OnlineData != null && await OnlineData.AskToStop() == false)
            {
                return;
            }

            DeselectAllBlocks();

            var block = BlockFactory.CreateBlockInstance(logicBlockType);
            block.X = position.X;
            block.Y = position.Y;
            Graph.AddBlock(block);

            LogicBlockViewModel blockViewModel = Blocks.Single(b => b.UnderlyingLogicBlock == block);
            await blockViewModel.OnDrop();

            UndoRedoManager.AddExecutedAction(new RemoveCreateBlocksAction(Graph, Array.Empty<LogicBlock>(), new [] { block })
            {
                LogicGraph = this,
            });

            DelayedSelect(blockViewModel).FireAndForgetSafeAsync();
        }

        /// <summary>
        /// Without a project, editing needs no password.
        /// </summary>
        private Task<bool> CheckPasswordToEdit()
        {
            return Project != null ? Project.CheckPasswordToEdit() : Task.FromResult(true);
        }

        #endregion

        #region Block z-index

        /// <summary>
        /// Sets the ZIndex one above the highest in the graph, including the block's own. Blocks at
        /// 3 and 7 give 8, and a block already at 7 on top also moves to 8. The extra 0 makes the
        /// result 1 when every ZIndex is negative or Blocks is empty.
        /// </summary>
        public void MoveBlockToFront(LogicBlockViewModel block)
        {
            if (block is null)
            {
                throw new ArgumentNullException(nameof(block));
            }

            block.ZIndex = GetMaxZIndex() + 1;
        }

        private int GetMaxZIndex()
        {
            return Enumerable.Concat(Blocks.Select(x => x.ZIndex), new[] { 0 }).Max();
        }

        #endregion

        #region Inspection

        public void OnDragSelecting()
        {
            IsDragSelecting = true;
        }

        /// <summary>
        /// The selection is evaluated only once the drag selection ends.
        /// </summary>
        public void SelectionDragCompleted()
        {
            IsDragSelecting = false;
            OnSelectedBlocksChanged();
        }

        private void OnIsDragSelectingChanged()
        {
            if (IsDragSelecting)
                _inspector.Clear();
        }

        /// <summary>
        /// The inspector shows a block only when exactly one is selected; otherwise it is cleared.
        /// A connection is highlighted when the block at either end is selected.
        /// </summary>
        public void OnSelectedBlocksChanged()
        {
            List<LogicBlockViewModel> selectedBlocks = SelectedBlocks.ToList();
            Inspect(selectedBlocks.Count == 1 ? selectedBlocks[0] : null);

            foreach (LogicConnectionViewModel logicConnection in LogicConnections)
            {
                logicConnection.IsSelected = logicConnection.From.Block.IsSelected
                    | logicConnection.To.Block.IsSelected;
            }
        }

        /// <summary>
        /// A null block clears the inspector and lifts its read-only override. While a drag
        /// selection is running, nothing is inspected. The handlers are removed before being added
        /// again, so inspecting the same editors repeatedly never attaches them twice. The
        /// inspector is made read-only when editing is not allowed.
        /// </summary>
        private void Inspect(LogicBlockViewModel? selectedBlock)
        {
            if (selectedBlock == null)
            {
                _inspector.Clear();
                _inspector.ReadOnlyOverride = false;
                return;
            }

            if (IsDragSelecting)
                return;

            var members = selectedBlock.GetInspectorMembers().ToList();
            foreach (var editable in members.OfType<IEditor>())
            {
                editable.Changing -= OnEditableChanging;
                editable.Changed -= OnEditableChanged;

                editable.Changing += OnEditableChanging;
                editable.Changed += OnEditableChanged;
            }

            _inspector.Inspect(members);
            _inspector.ReadOnlyOverride = !CanEdit;
        }

        /// <summary>
        /// Captured in OnEditableChanging and compared in OnEditableChanged.
        /// </summary>
        private object? _oldValue;

        /// <summary>
        /// Snapshots the connections and the current value before an inspector edit. Any snapshot
        /// connections missing after the edit are recorded as removed by it.
        /// </summary>
        private void OnEditableChanging(object sender, IEditable editable)
        {
            Log.LogDebug("OnEditableChanging");
            _connectionsBefore.Clear();
            _connectionsBefore.AddRange(Graph.Connections);
            _oldValue = editable.Value;
        }

        private void OnEditableChanged(object sender, IEditable editable)
        {
            Log.LogDebug("OnEditableChanged");

            var newValue = editable.Value;
            // Values arrive as object, so == compares references. Two boxed equal numbers fail it
            // and are caught by the Equals check below, so no undo entry is recorded.
            if (_oldValue == newValue)
            {
                // It could be the case that we've selected multiple blocks, but a change was only set to one of them.
                // To avoid recording a history item that actually has no new value, we first compare references and then
                // do an Equals check if references don't match.
                return;
            }
            else if (_oldValue?.Equals(newValue) ?? false)
            {
                return;
            }

            // After this loop, _connectionsBefore keeps only the connections that the edit
            // removed.
            foreach (LogicConnection logicConnection in Graph.Connections)
            {
                _connectionsBefore.Remove(logicConnection);
            }

            var actions = new List<IUndoableAction>();

            if (_connectionsBefore.Any())
            {
                actions.Add(new RemoveCreateConnectionsAction(Graph, _connectionsBefore, Array.Empty<LogicConnection>()));
            }

            // The undo step covers the connections removed by the edit, the value change and the
            // selection at the time of the edit.
            actions.Add(new SetValueAction(editable, _oldValue, editable.Value));
            actions.Add(new SelectBlocksAction(this, SelectedBlocks.Select(b => b.UnderlyingLogicBlock)));

            UndoRedoManager.AddExecutedAction(new BatchUndoableAction(actions));
        }

        #endregion

        #region Deletion

        /// <summary>
        /// Ends any ongoing drag and then opens a batch. Connections are copied with ToList before
        /// they are disconnected, and so are the selected blocks before they are removed, because
        /// both collections change meanwhile. Every connection of a block is removed before the
        /// block itself, so the undo step holds both.
        /// </summary>
        public void DeleteSelectedBlocks()
        {
            EndOngoingAction();

            // If a batch cannot be opened while a block drag is still flagged, completing that
            // drag closes its batch.
            if (!BeginBatchAction() && _blockDragging)
            {
                OnBlockDragCompleted();
            }

            foreach (LogicBlockViewModel viewModel in SelectedBlocks.ToList())
            {
                foreach (LogicConnection connection in viewModel.UnderlyingLogicBlock.Connections.ToList())
                {
                    Graph.Disconnect(connection);
                }

                Graph.RemoveBlock(viewModel.UnderlyingLogicBlock);
            }

            EndBatchAction();
        }

        #endregion

        #region Copy and paste

        /// <summary>
        /// Adds the copied group inside a batch, so the pasted blocks and connections undo as one
        /// step. Each pasted block is then offset by moveVector and cleared of selection
        /// beforehand. After the batch closes, each pasted block's view model gets its paste
        /// callback.
        /// </summary>
        public void Paste(LogicGroup definition, Vector moveVector)
        {
            if (definition is null)
            {
                throw new ArgumentNullException(nameof(definition));
            }

            EndOngoingAction();

            DeselectAllBlocks();

            Log.LogDebug("Paste begin");

            BeginBatchAction();

            Graph.AddGroup(definition);

            foreach (LogicBlock block in definition.Blocks)
            {
                block.X += moveVector.X;
                block.Y += moveVector.Y;
            }

            EndBatchAction();

            Log.LogDebug("Paste end");

            foreach (LogicBlockViewModel blockViewModel in definition.Blocks.Select(
                b => Blocks.Single(vm => vm.UnderlyingLogicBlock == b)))
            {
                blockViewModel.OnPasted();
            }
        }

        #endregion

        #region Selection

        public void SelectAllBlocks()
        {
            foreach (LogicBlockViewModel block in Blocks)
            {
                block.IsSelected = true;
            }
        }

        #endregion

        #region Online data

        /// <summary>
        /// Set while online mode runs. The drop handlers use it to ask whether online mode should
        /// stop before the graph changes.
        /// </summary>
        private IOnlineData _onlineData;

        private IOnlineData OnlineData
        {
            get => _onlineData;
            set
            {
                if (Equals(_onlineData, value))
                    return;
                _onlineData = value;
                this.OnPropertyChanged(new PropertyChangedEventArgs(nameof(OnlineData)));
            }
        }

        /// <summary>
        /// Setup this graph to show online data.
        /// </summary>
        public void OnOnlineStart([NotNull] IOnlineData onlineData)
        {
            if (onlineData is null)
            {
                throw new ArgumentNullException(nameof(onlineData));
            }

            // Each block view model present now receives the online data.
            OnlineData = onlineData;
            IsOnline = true;

            foreach (LogicBlockViewModel viewModel in Blocks)
                viewModel.StartOnline(onlineData);
        }

        /// <summary>
        /// Stop showing online data in this graph.
        /// </summary>
        public void StopOnlineMode()
        {
            // Clears the online data, then evaluates the selection again so the inspector reflects
            // the current single selection or is cleared.
            OnlineData = null;
            IsOnline = false;

            List<LogicBlockViewModel> selectedBlocks = SelectedBlocks.ToList();
            Inspect(selectedBlocks.Count == 1 ? selectedBlocks[0] : null);
        }

        #endregion
    }
}
