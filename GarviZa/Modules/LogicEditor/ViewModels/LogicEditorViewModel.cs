/*
 * Backs one document tab that edits a logic container as a set of pages, keeping one page view
 * model per logic page inside a page conductor and re-syncing them whenever the container's page
 * list changes. The edit commands act on the active page's graph. Cut keeps the removed block
 * objects in memory, while copy and paste go through the system clipboard as a serialized protobuf
 * template. Cut, paste and delete first pass the project's password check. Zoom-to-block and
 * switch-page messages open this tab and activate the matching page, and a zoom that arrives
 * before the view exists waits until the view loads. In online mode each tick refreshes the node's
 * status text and pushes values through the blocks in breadth-first waves.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using AutoMapper;
using Google.Protobuf;
using Caliburn.Micro;
using Gemini.Framework.Commands;
using Gemini.Framework.Dialogs;
using Gemini.Framework.Documents;
using Gemini.Modules.Shell;
using Gemini.Modules.UndoRedo;
using Microsoft.Extensions.Logging;
using Protos.GarviZa;
using GarviZa.Data;
using GarviZa.Data.Logic;
using GarviZa.Data.Logic.Blocks;
using GarviZa.Data.Serialization.Logic;
using GarviZa.Modules.InspectorTool;
using GarviZa.Modules.LogicEditor.Commands;
using GarviZa.Modules.LogicEditor.EventAggregatorMessages;
using GarviZa.Modules.LogicEditor.UndoableActions;
using GarviZa.Modules.LogicEditor.Views;
using GarviZa.Modules.LogicEditor.Views.Blocks;
using GarviZa.Modules.OnlineMode;
using GarviZa.Modules.ProjectManager;
using GarviZa.Modules.Toolbox;
using GarviZa.Properties;
using PageMessage = GarviZa.Modules.LogicEditor.EventAggregatorMessages.SwitchToPageMessage;

namespace GarviZa.Modules.LogicEditor.ViewModels {
    /// <summary>
    /// Subscribes to the event aggregator in the constructor when a node is given, unsubscribes
    /// when that node's project closes, and subscribes again when the node is added back.
    /// </summary>
    public class LogicEditorViewModel
        : Document,
            ICommandHandler<CutCommand>,
            ICommandHandler<CopyCommand>,
            ICommandHandler<PasteCommand>,
            ICommandHandler<DeleteCommand>,
            ICommandHandler<SelectAllCommand>,
            IHandle<ZoomToBlockMessage>,
            IHandle<PageMessage> {

        private static readonly ILogger Log = ELROLIA.Common.Framework.Logging.GetLogger(MethodBase.GetCurrentMethod()!.DeclaringType);
        
        private readonly IMapper _mapper;
        private readonly ILogicBlockFactory _blockFactory;
        private readonly IDialogManager _dialogManager;
        private readonly IEventAggregator _eventAggregator;
        private readonly IProjectManager _projectManager;
        private readonly IShell _shell;

        /// <summary>
        /// Caches page view models by their page, so a page that leaves and later rejoins the
        /// conductor gets its earlier view model back instead of a new one.
        /// </summary>
        private readonly Dictionary<LogicPage, LogicPageViewModel> _pageViewModels;

        private readonly LogicContainer? _logicContainer;
        private LogicPageConductorViewModel? _graphConductor;
        private bool _isOnline;
        private IOnlineData? _onlineData;
        private string? _onlineVoltageVolts;
        private string? _onlineTemperatureDegreesC;
        /// <summary>
        /// Holds the blocks taken out by the last Cut, so the next Paste puts back those same block
        /// objects rather than stamped copies. Copy, a paste that uses it, and Undo all clear it.
        /// </summary>
        private GarviZa.Data.Logic.LogicGroup? _cutBlocks; 

        private ILogicEditorView? LogicEditorView => GetView() as ILogicEditorView;
        public LogicContainer LogicContainer => _logicContainer ?? throw new InvalidOperationException();
        public NodeViewModel? Node { get; }

        /// <summary>
        /// Flattens the blocks of every page, not only the active one, for online mode.
        /// </summary>
        public IEnumerable<LogicBlockViewModel> BlockViewModels => Pages.SelectMany(p => p.Graph.Blocks);

        /// <summary>
        /// Yields an empty sequence while no page is active.
        /// </summary>
        public IEnumerable<LogicBlockViewModel> SelectedBlocks => GraphConductor.ActiveItem?.Graph.SelectedBlocks ?? [];

        public LogicPageConductorViewModel GraphConductor => _graphConductor ?? throw new InvalidOperationException();
        public LogicPageViewModel? CurrentPage => GraphConductor.ActiveItem;
        public IEnumerable<LogicPageViewModel> Pages => GraphConductor.Pages ?? throw new InvalidOperationException();

        public bool IsOnline {
            get => _isOnline;
            set {
                if (_isOnline == value) {
                    return;
                }

                _isOnline = value;

                NotifyOfPropertyChange(nameof(IsOnline));
            }
        }

        public bool PasswordProtected => Node?.Project?.PasswordProtected == true;
        /// <summary>
        /// With no node there is no project to lock, so editing is allowed.
        /// </summary>
        public bool CanEdit => Node?.Project.CanEdit ?? true;

        /// <summary>
        /// An editor built without a node is never valid.
        /// </summary>
        public override bool IsValid => Node != null && Node.IsInProject;

        protected override bool CanUndoRedo => CanEdit;

        public string? OnlineVoltageVolts {
            get => _onlineVoltageVolts;
            set {
                if (string.Equals(_onlineVoltageVolts, value, StringComparison.Ordinal)) {
                    return;
                }

                _onlineVoltageVolts = value;

                NotifyOfPropertyChange(nameof(OnlineVoltageVolts));
            }
        }

        public string? OnlineTemperatureDegreesC {
            get => _onlineTemperatureDegreesC;
            set {
                if (string.Equals(_onlineTemperatureDegreesC, value, StringComparison.Ordinal)) {
                    return;
                }

                _onlineTemperatureDegreesC = value;

                NotifyOfPropertyChange(nameof(OnlineTemperatureDegreesC));
            }
        }

        /// <summary>
        /// Services come from the IoC container rather than from parameters. The node-related hooks
        /// are wired only when a node is given.
        /// </summary>
        public LogicEditorViewModel(LogicContainer logicContainer, NodeViewModel? node = null) {
            _mapper = IoC.Get<IMapper>();
            _blockFactory = IoC.Get<ILogicBlockFactory>();
            _dialogManager = IoC.Get<IDialogManager>();
            _eventAggregator = IoC.Get<IEventAggregator>();
            _projectManager = IoC.Get<IProjectManager>();
            _shell = IoC.Get<IShell>();

            _pageViewModels = [];

            _graphConductor = new LogicPageConductorViewModel();
            _logicContainer = logicContainer;

            GraphConductor.ActivateWith(this);
            GraphConductor.DeactivateWith(this);

            if (node != null) {
                Node = node;

                // Re-raises every project property change under the project's own property name.
                // Properties here with the same name, such as PasswordProtected, therefore refresh
                // when the project announces them.
                node.Project.PropertyChanged += (_, args) => {
                    NotifyOfPropertyChange(args.PropertyName);
                };

                node.Project.CanEditChanged += (_, _) => {
                    NotifyOfPropertyChange(nameof(CanEdit));
                };

                node.Project.Closed += (_, _) => {
                    Unsubscribe();
                };

                node.Node.Added += (_, _) => {
                    Subscribe();
                };

                Subscribe();

                node.PropertyChanged += OnNodeChanged;
                RefreshDisplayName();
            }

            GraphConductor.ActivateWith(this);
            GraphConductor.DeactivateWith(this);

            // Hooked before the initial pages are added, so every later change to the container
            // goes through OnUnderlyingPagesChanged.
            logicContainer.PagesChanged += OnUnderlyingPagesChanged;

            // Each AddViewModelForPage inserts a page at its container index and activates it,
            // without being awaited. The next line then activates the first page.
            foreach (LogicPage page in logicContainer.Pages) {
                AddViewModelForPage(page);
            }

            GraphConductor.ActivatePageAsync(GraphConductor.Pages.FirstOrDefault());

            // CurrentPage is read straight from the conductor, so its change is announced only
            // after the conductor reports that it has processed an activation.
            GraphConductor.ActivationProcessed += (_, _) => {
                this.NotifyOfPropertyChange(nameof(CurrentPage));
            };
        }

        private void OnNodeChanged(object? sender, PropertyChangedEventArgs e) {
            if (Node == null || !Node.HasProject) {
                return;
            }

            RefreshDisplayName();
        }

        private void RefreshDisplayName() {
            // The d2 format pads the node number to two digits. For example, node 3 named Pump
            // shows as "N03: Pump".
            DisplayName = Node!.IsListener
                               ? $"Listener: {Node.Name}"
                               : $"N{Node?.NodeNumber:d2}: {Node?.Name}";
        }

        /// <summary>
        /// Works out the difference between the two lists instead of reading the event arguments.
        /// For example, if the container goes from [A, B] to [A, C], B's view model is closed first
        /// and C's is then added at index 1.
        /// </summary>
        private async void OnUnderlyingPagesChanged(object? sender, NotifyCollectionChangedEventArgs e) {
            List<LogicPageViewModel> removed = GraphConductor.Pages.Where(g => !LogicContainer.Pages.Contains(g.Page)).ToList();
            List<LogicPage> newPages = LogicContainer.Pages.Where(p => GraphConductor.Pages.All(g => g.Page != p)).ToList();

            foreach (LogicPageViewModel page in removed) {
                await GraphConductor.ClosePageAsync(page);
            }

            foreach (LogicPage page in newPages) {
                await AddViewModelForPage(page);
            }
        }

        private void Subscribe() {
            _eventAggregator.SubscribeOnUIThread(this);
        }

        private void Unsubscribe() {
            _eventAggregator.Unsubscribe(this);
        }

        public async Task UnlockPassword() => await CheckPasswordToEdit();

        protected override Task OnActivateAsync(CancellationToken cancellationToken) {
            // Skips showing the toolbox and inspector when the tab is activated in online mode.
            if (IsOnline) return Task.CompletedTask;

            IShell shell = IoC.Get<IShell>();
            shell.ShowTool<IToolbox>();
            shell.ShowTool<IInspectorTool>();

            return Task.CompletedTask;
        }

        public async Task AddNewPage() {
            // Suggests the next page number, so a container with 2 pages proposes "Page 3". The
            // validator accepts names of 1 to 39 characters.
            string placeholderName = $"Page {LogicContainer.Pages.Count + 1}";

            InputDialogResult dialogResult = await _dialogManager.ShowResultDialogAsync(new InputDialog("Enter new page name:", placeholderName, s => s is { Length: < 40 and > 0 }));

            if (!dialogResult.UserAccepted) return;

            LogicPage newPage = new LogicPage {
                Name = dialogResult.Result
            };

            // Goes through the undo manager so the page can be removed again by Undo. The new page
            // is placed at index Pages.Count, which is the end.
            UndoRedoManager.ExecuteAction(
                new AddRemovePageAction(LogicContainer, null, 0, newPage, LogicContainer.Pages.Count));
        }

        public Task AddViewModelForPage(LogicPage page) {
            // Reuses the cached view model for the page, or creates one and caches it.
            LogicPageViewModel viewModel = _pageViewModels.ContainsKey(page) ? _pageViewModels[page] : (_pageViewModels[page] = new LogicPageViewModel(this, page, UndoRedoManager));

            // Inserts at the page's position in the container so tab order follows container
            // order. IndexOf returns -1 for a page missing from PagesList, and List.Insert would
            // then throw.
            int index = LogicContainer.PagesList.IndexOf(page);

            GraphConductor.Pages.Insert(index, viewModel);
            return GraphConductor.ActivateItemAsync(viewModel) ?? throw new InvalidOperationException();
        }

        private GarviZa.Data.Logic.LogicGroup? CutBlocks {
            get => _cutBlocks;
            set {
                if (Equals(_cutBlocks, value)) {
                    return;
                }

                _cutBlocks = value;

                NotifyOfPropertyChange(nameof(CutBlocks));
            }
        }
        /// <summary>
        /// Select All is enabled whenever a page is active, even when that page has no blocks.
        /// </summary>
        void ICommandHandler<SelectAllCommand>.Update(Command command) => command.Enabled = CurrentPage?.Graph != null;
        Task ICommandHandler<SelectAllCommand>.Run(Command command) {
            GraphConductor.CurrentPage?.Graph.SelectAllBlocks();
            return Task.CompletedTask;
        }

        void ICommandHandler<CutCommand>.Update(Command command) => command.Enabled = CurrentPage?.Graph.SelectedBlocks.Any() == true;

        Task ICommandHandler<CutCommand>.Run(Command command) => Cut();

        /// <summary>
        /// Copy must run before CutBlocks is set, because Copy clears CutBlocks. The selection is
        /// captured after the copy and deleted last, so Paste can re-insert the very same block
        /// objects.
        /// </summary>
        public async Task Cut() {
            if (!await CheckPasswordToEdit()) {
                return;
            }

            await Copy();

            List<LogicBlock> blocks = GraphConductor.CurrentPage!.Graph.SelectedBlocks.Select(x => x.UnderlyingLogicBlock).ToList();
            // Keeps only connections whose two ends are both selected. A connection between two
            // selected blocks appears in both blocks' lists, so Distinct keeps it once. For
            // example, with A and B selected and C not, A→B is kept and A→C is dropped.
            List<LogicConnection> connections = blocks.SelectMany(x => x.Connections).Distinct().Where(x => blocks.Contains(x.From.Block) && blocks.Contains(x.To.Block)).ToList();

            CutBlocks = new GarviZa.Data.Logic.LogicGroup(blocks, connections);

            await Delete();
        }

        void ICommandHandler<CopyCommand>.Update(Command command) => command.Enabled = CurrentPage?.Graph.SelectedBlocks.Any() == true;
        Task ICommandHandler<CopyCommand>.Run(Command command) => Copy();

        /// <summary>
        /// Copy does no password check. Clearing CutBlocks makes the next paste use the clipboard
        /// copy instead of the cut blocks.
        /// </summary>
        public Task Copy() {
            CutBlocks = null;

            if (GraphConductor.CurrentPage == null) {
                return Task.CompletedTask;
            }

            List<LogicBlock> blocks = GraphConductor.CurrentPage.Graph.SelectedBlocks.Select(x => x.UnderlyingLogicBlock).ToList();

            if (!blocks.Any()) {
                return Task.CompletedTask;
            }
            
            LogicGroupTemplate logicGroup = LogicGroupTemplate.FromBlocks(blocks, _blockFactory);
            SetClipboardData(_mapper.Map<LogicGroupTemplate_DTO>(logicGroup));

            return Task.CompletedTask;
        }

        /// <summary>
        /// Enabled only when the clipboard holds the logic format. A cut that wrote to the
        /// clipboard therefore enables paste as well.
        /// </summary>
        void ICommandHandler<PasteCommand>.Update(Command command) => command.Enabled = ClipboardDataExists() && CurrentPage != null;

        Task ICommandHandler<PasteCommand>.Run(Command command) => Paste();

        public async Task Paste() {
            if (!await CheckPasswordToEdit()) {
                return;
            }

            // Cut blocks are pasted once and then dropped, so later pastes stamp fresh copies from
            // the clipboard.
            if (CutBlocks != null) {
                CurrentPage!.Graph.Paste(CutBlocks, GetPasteOffset(CutBlocks));
                CutBlocks = null;
            }
            else {
                LogicGroupTemplate_DTO? templateProto = GetClipboardData();

                if (templateProto == null) {
                    return;
                }

                LogicGroupTemplate template = _mapper.Map<LogicGroupTemplate>(templateProto);
                StampResult stamped = _blockFactory.Stamp(template);

                // Connections that could not be made are reported, but the paste still goes ahead
                // with what Stamp produced.
                if (stamped.Failed.Any()) {
                    await _dialogManager.ShowErrorMessage(Resources.ErrorSomeConnectionsCouldNotBeMade);
                }

                LogicGroup group = stamped.Group;
                // Gives every pasted memory source a new GUID so it does not share identity with
                // the original. References in the same group are moved to the new GUID, while
                // references to sources outside the group stay linked to the old one. For example,
                // a source G1 becomes G2, and a pasted reference to G1 becomes a reference to G2.
                Dictionary<Guid, Guid> map = new();

                foreach (MemorySource source in group.Blocks.OfType<MemorySource>()) {
                    // A chained assignment: it gives the source its new GUID and records the
                    // old-to-new pair in one step.
                    map[source.MemoryGuid] = source.MemoryGuid = Guid.NewGuid();
                }

                foreach (MemoryReference reference in group.Blocks.OfType<MemoryReference>()) {
                    if (map.ContainsKey(reference.SourceMemoryGuid)) {
                        reference.SourceMemoryGuid = map[reference.SourceMemoryGuid];
                    }
                }

                CurrentPage!.Graph.Paste(group, GetPasteOffset(group));
            }

        }

        /// <summary>
        /// Without the mouse over the graph, the group moves one grid step right and down from
        /// where it was. With the mouse over the graph, the group's top-left corner is moved to the
        /// mouse. For example, a top-left of (100,50) and a mouse at (300,200) give an offset of
        /// (200,150).
        /// </summary>
        private Vector GetPasteOffset(LogicGroup stamped) {
            // An empty group returns early because Min throws on an empty sequence.
            if (!stamped.Blocks.Any()) {
                return new Vector(0, 0);
            }

            Point topLeft = new Point(stamped.Blocks.Min(b => b.X), stamped.Blocks.Min(b => b.Y));

            Vector pasteOffset = new Vector(CurrentPage!.Graph.GridSize, CurrentPage.Graph.GridSize);

            if (LogicEditorView?.IsMouseOverGraph == true) {
                pasteOffset = LogicEditorView.MouseGraphPosition - topLeft;
            }

            return pasteOffset;
        }

        Task ICommandHandler<DeleteCommand>.Run(Command command) => Delete();

        void ICommandHandler<DeleteCommand>.Update(Command command) => command.Enabled = GraphConductor.ActiveItem?.Graph.SelectedBlocks.Any() == true;

        public async Task Delete() {
            if (!await CheckPasswordToEdit()) {
                return;
            }

            // Acts on the active page only; blocks selected on other pages are left alone.
            GraphConductor.ActiveItem?.Graph.DeleteSelectedBlocks();
        }

        private async Task<bool> CheckPasswordToEdit() {
            // Without a project there is no password, so editing is allowed.
            if (Node?.Project == null) {
                return true;
            }

            return await Node.Project.CheckPasswordToEdit();
        }

        public void CenterContent() {
            if (GetView() is ILogicEditorView view) {
                view.FitContent(true);
            }
        }
        
        async Task IHandle<ZoomToBlockMessage>.HandleAsync(ZoomToBlockMessage message, CancellationToken cancellationToken) {
            // Every subscribed editor receives this message, so blocks on pages this editor does
            // not hold are ignored.
            if (!GraphConductor.Pages.Contains(message.Block.Graph.Page)) {
                return;
            }

            await IoC.Get<IShell>().OpenDocumentAsync(this);
            await GraphConductor.ActivatePageAsync(message.Block.Graph.Page);

            message.Block.Graph.DeselectAllBlocks();
            message.Block.IsSelected = true;
            
            // The zoom level is kept between 1 and 3, so a scale of 0.5 zooms in to 1, 5 zooms out
            // to 3, and 2 stays. If the view does not exist yet, the message is kept for
            // OnViewLoaded.
            if (GetView() is not ILogicEditorView view) _toBeHandled = message;
            else view.AnimatedZoomTo(message.Block.Center, Math.Clamp(view.ContentScale, 1, 3));
        }
        /// <summary>
        /// A zoom request that came in before the view was created, applied once in OnViewLoaded.
        /// </summary>
        private ZoomToBlockMessage? _toBeHandled;

        async Task IHandle<PageMessage>.HandleAsync(PageMessage message, CancellationToken cancellationToken) {
            if (!GraphConductor.Pages.Contains(message.Page)) {
                return;
            }

            await IoC.Get<IShell>().OpenDocumentAsync(this);
            await GraphConductor.ActivatePageAsync(message.Page);
        }

        /// <summary>
        /// Performs the pending zoom once the view appears and then clears it, so it happens only
        /// once.
        /// </summary>
        protected override void OnViewLoaded(object view) {
            base.OnViewLoaded(view);

            if (_toBeHandled != null) {
                var logicEditorView = (ILogicEditorView)view;
                logicEditorView.AnimatedZoomTo(_toBeHandled.Block.Center, Math.Clamp(logicEditorView.ContentScale, 1, 3));
                _toBeHandled = null;
            }
        }

        /// <summary>
        /// Ends any action still in progress on the active graph before the undo stack moves.
        /// </summary>
        protected override void OnRedoing() => CurrentPage?.Graph.EndOngoingAction();

        /// <summary>
        /// Also drops CutBlocks, so a later paste falls back to the clipboard instead of inserting
        /// blocks that undo may already have put back.
        /// </summary>
        protected override void OnUndoing() {
            CurrentPage?.Graph.EndOngoingAction();
            CutBlocks = null;
        }

        private static bool ClipboardDataExists() => Clipboard.ContainsData("SimplifierLogicDefinition2");
        private static void SetClipboardData(LogicGroupTemplate_DTO logic) {
            // An empty template is not written, so the clipboard keeps whatever it held before.
            if (!logic.BlockTemplates.Any()) {
                return;
            }

            Clipboard.SetData("SimplifierLogicDefinition2", logic.ToByteArray());
        }

        private static LogicGroupTemplate_DTO? GetClipboardData() {
            if (!Clipboard.ContainsData("SimplifierLogicDefinition2")) {
                return null;
            }

            try {
                byte[] serialized = (byte[])Clipboard.GetData("SimplifierLogicDefinition2");
                return LogicGroupTemplate_DTO.Parser.ParseFrom(serialized);
            }
            catch (COMException e) {
                Log.LogError(e, "");
                return null;
            }
        }

        #region Online Mode

        /// <summary>
        /// Informs every page graph, then moves the tick handler to the new data source. Calling
        /// this again with a new source detaches the old one, so only one source drives updates.
        /// </summary>
        public void StartOnlineMode(IOnlineData onlineData)
        {
            IsOnline = true;
            foreach (LogicPageViewModel viewModel in GraphConductor.Pages) {
                viewModel.Graph.OnOnlineStart(onlineData);
            }

            if (_onlineData != null) _onlineData.Tick -= OnOnlineTick;
            _onlineData = onlineData;
            onlineData.Tick += OnOnlineTick;
        }

        /// <summary>
        /// Undoes StartOnlineMode: it detaches the tick handler and resets every page graph and
        /// every block on all pages.
        /// </summary>
        public void StopOnlineMode()
        {
            IsOnline = false;
            if (_onlineData != null) _onlineData.Tick -= OnOnlineTick;
            _onlineData = null;
            foreach (LogicPageViewModel viewModel in GraphConductor.Pages) {
                viewModel.Graph.StopOnlineMode();
            }

            foreach (LogicBlockViewModel block in BlockViewModels)
            {
                block.StopOnlineMode();
            }
        }

        private void OnOnlineTick(object? sender, IOnlineData onlineData) {
            // Ticks are ignored while this tab is not open in the shell.
            if (!_shell.Documents.Contains(this)) {
                return;
            }

            // Reads this node's entry by NodeIndex, which requires Node to be set.
            OnlineNode onlineNode = onlineData.Nodes[Node!.NodeIndex];

            // Readings below 0.1 show as unknown instead of as a number. For example, 23.46 shows
            // as "PCB temp: 23.5°C", and 0.0 shows as the unknown text.
            OnlineTemperatureDegreesC = $"PCB temp: {onlineNode.TemperatureDegreesCelsius:F1}°C";
            if (onlineNode.TemperatureDegreesCelsius < 0.1) {
                OnlineTemperatureDegreesC = "PCB temp: <UNK>°C";
            }

            OnlineVoltageVolts = $"Voltage: {onlineNode.VoltageVolts:F1} V";
            if (onlineNode.VoltageVolts < 0.1) {
                OnlineVoltageVolts = "Voltage: <UNK>V";
            }

            // && binds tighter than ||. The seeds are blocks with no enabled inputs other than
            // memory references, plus every input, push button, loop gateway and globally sourced
            // memory reference. Local memory references are reached later through their source.
            List<LogicBlockViewModel> initialSources = BlockViewModels.Where(b => !b.EnabledInputConnectors.Any() && b is not MemoryReferenceViewModel || b is InputBlockViewModel or PushButtonViewModel or LoopGatewayViewModel or MemoryReferenceViewModel { Source.IsGlobal: true }).ToList();
            List<LogicBlockViewModel> updatedBlocks = OnlineUpdateRecursive(onlineNode, initialSources);
        }

        /// <summary>
        /// Spreads updates in breadth-first waves, and the updated list makes each block update at
        /// most once per tick so cycles end. Memory sources pass the wave to their local
        /// references, and every other block passes it to the blocks at the ends of its outputs.
        /// For example, with A→B, B→C and A→C: wave 1 is A, wave 2 is B and C, and wave 3 skips C
        /// as already updated.
        /// </summary>
        private List<LogicBlockViewModel> OnlineUpdateRecursive(OnlineNode n, List<LogicBlockViewModel> sources) {
            List<LogicBlockViewModel> updated = new List<LogicBlockViewModel>();
            List<LogicBlockViewModel> next = sources;

            while (next.Any()) {
                List<LogicBlockViewModel> nextNext = new List<LogicBlockViewModel>();

                foreach (LogicBlockViewModel block in next) {
                    if (updated.Contains(block)) {
                        continue;
                    }

                    updated.Add(block);
                    block.OnOnlineUpdate(n);

                    IList<OutputConnectorViewModel> outputs = block.OutputConnectors;

                    if (block is MemorySourceViewModel memorySource) {
                        IEnumerable<MemoryReferenceViewModel> references = memorySource.GetLocalReferences();
                        nextNext.AddRange(references);
                    }
                    else {
                        foreach (OutputConnectorViewModel? output in outputs) {
                            // Distinct and the nextNext check stop one block from being queued
                            // twice in the same wave.
                            nextNext.AddRange(output.Connections.Select(c => c.To.Block).Distinct().Where(b => !nextNext.Contains(b)));
                        }
                    }
                }

                next = nextNext;
            }

            return updated;
        }

        #endregion
    }
}
