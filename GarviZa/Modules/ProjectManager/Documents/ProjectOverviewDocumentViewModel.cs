/*
 * Drives the project overview document: it lists the project's nodes, offers actions for adding
 * nodes, managing passwords and editing CAN networks, and tracks online-mode state. The
 * constructor forwards the ProjectViewModel's property changes to this document's bindings, hooks
 * node collection changes to RefreshNodes, and adds a password box when the project is protected.
 * SelectedNode and SelectedListener clear each other, so at most one list has a selection.
 * StartOnlineMode and StopOnlineMode set OnlineRunner, whose setter announces the derived online
 * flags.
 */
#region using

using System;
using System.Collections.Specialized;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Caliburn.Micro;
using Gemini.Framework.Async;
using Gemini.Framework.Commands;
using Gemini.Framework.Dialogs;
using Gemini.Framework.Documents;
using Gemini.Framework.Util;
using Util;
using JetBrains.Annotations;
using NullGuard;
using GarviZa.Data;
using GarviZa.Modules.LogicSimulator.Commands;
using GarviZa.Modules.OnlineMode;
using GarviZa.Modules.OnlineMode.Views;
using GarviZa.Modules.ProjectManager.Commands;
using GarviZa.Modules.ProjectManager.Dialogs.EditSimpleCANDialog;
using GarviZa.Modules.ProjectManager.Dialogs.NodeSettingsDialog;
using GarviZa.Modules.ProjectManager.Dialogs.PasswordManagerDialog;
using GarviZa.Modules.ProjectManager.Documents.Boxes;
using GarviZa.Modules.ProjectManager.Documents.ProjectInfo;
using Node = GarviZa.Data.Node;
using PropertyChangedEventArgs = System.ComponentModel.PropertyChangedEventArgs;
using NodeType = Protos.GarviZa.NodeType;

#endregion

namespace GarviZa.Modules.ProjectManager.Documents
{
    /// <summary>
    /// Document view model for the project overview; it mirrors the project's nodes into two lists,
    /// listeners in one and all other nodes in the other, and holds the online-mode and
    /// password-box state.
    /// </summary>
    public class ProjectOverviewDocumentViewModel : Document
    {
        #region Fields

        [NotNull]
        private readonly ProjectViewModel _project;

        /// <summary>
        /// Filled once by GenerateButtons during construction.
        /// </summary>
        [NotNull]
        private readonly IObservableCollection<ProjectOverviewButtonViewModel> _buttons =
            new BindableCollection<ProjectOverviewButtonViewModel>();

        /// <summary>
        /// Field initializers resolve these from the IoC container before the constructor body
        /// runs, so the container must be ready before a document is created.
        /// </summary>
        [NotNull]
        private readonly IDialogManager _dialogManager = IoC.Get<IDialogManager>();

        [NotNull]
        private readonly ICommandService _commandService = IoC.Get<ICommandService>();

        [NotNull]
        private readonly ProjectInfoViewModel _projectInfo;

        [CanBeNull]
        private PasswordProtectedBoxViewModel? _passwordBox;

        [CanBeNull]
        private RadioDiagnosticGridViewModel? _gridViewModel;

        /// <summary>
        /// Status text chosen by StartOnlineMode; StopOnlineMode leaves the last message in place.
        /// </summary>
        [CanBeNull]
        private string? _onlineTextMessage;

        [NotNull]
        [ItemNotNull]
        private readonly IObservableCollection<NodeViewModel> _nodes = new BindableCollection<NodeViewModel>();

        [NotNull]
        [ItemNotNull]
        private readonly IObservableCollection<NodeViewModel> _listeners = new BindableCollection<NodeViewModel>();

        #endregion

        #region Properties

        [NotNull]
        public ProjectViewModel ProjectViewModel => _project;

        /// <summary>
        ///     Gets the number of nodes in the project.
        /// </summary>
        public int NumNodes => ProjectViewModel.Nodes.Count;

        public string ProjectName => ProjectViewModel.Name;

        /// <summary>
        /// Formats the project's RadioFrameTimeV07Small with a " ms" suffix, e.g. 20 gives "20 ms".
        /// </summary>
        public string FrameTime => $"{ProjectViewModel.Project.RadioFrameTimeV07Small} ms";

        public ProjectInfoViewModel ProjectInfo => _projectInfo;


        [CanBeNull]
        public PasswordProtectedBoxViewModel? PasswordBox
        {
            get => _passwordBox;
            set
            {
                if (Equals(_passwordBox, value))
                {
                    return;
                }

                _passwordBox = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(PasswordBox)));
            }
        }

        /// <summary>
        /// Bindings learn of a change when the project raises PropertyChanged for
        /// PasswordProtected, which the constructor's handler passes on under the same name.
        /// </summary>
        public bool PasswordProtected => ProjectViewModel.PasswordProtected;

        [CanBeNull]
        public RadioDiagnosticGridViewModel? RadioDiagnosticGrid
        {
            get => _gridViewModel;
            private set
            {
                if (Equals(_gridViewModel, value))
                {
                    return;
                }

                _gridViewModel = value;
                // GridNotNull is derived from this value, so its change is announced alongside.
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(GridNotNull)));
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(RadioDiagnosticGrid)));
            }
        }

        public bool GridNotNull => RadioDiagnosticGrid != null;

        [CanBeNull]
        public string? OnlineTextMessage
        {
            get => _onlineTextMessage;
            private set
            {
                if (string.Equals(_onlineTextMessage, value, StringComparison.Ordinal))
                {
                    return;
                }

                _onlineTextMessage = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(OnlineTextMessage)));
            }
        }

        #endregion

        #region Buttons

        [NotNull]
        public IObservableCollection<ProjectOverviewButtonViewModel> Buttons => _buttons;

        /// <summary>
        /// Each read creates a new AsyncCommand, with IExceptionHandler resolved from the container
        /// at that moment and passed along.
        /// </summary>
        [NotNull]
        private ICommand NotImplementedCommand => new AsyncCommand(ShowNotImplementedMessage, IoC.Get<IExceptionHandler>());

        [NotNull]
        private ICommand ManagePasswordsCommand => new AsyncCommand(ShowPasswordManager, IoC.Get<IExceptionHandler>());

        [NotNull]
        public ICommand AddNodeCommand { get; }

        /// <summary>
        /// Both flags are computed from OnlineRunner and re-announced by its setter.
        /// </summary>
        public bool NotOnline => OnlineRunner == null;
        public bool IsOnline => OnlineRunner != null;

        [CanBeNull]
        private IOnlineData? _onlineRunner;

        [CanBeNull]
        public IOnlineData? OnlineRunner
        {
            get => _onlineRunner;
            set
            {
                if (Equals(_onlineRunner, value))
                {
                    return;
                }

                _onlineRunner = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(NotOnline)));
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(IsOnline)));
                // OnlineUserRequestResetCounters depends on the runner's type, so a new runner
                // must refresh it too.
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(OnlineUserRequestResetCounters)));
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(OnlineRunner)));
            }
        }

        public bool OnlineUserRequestResetCounters
        {
            // True only when the runner is a RadioOnlineModeRunner with its flag set; any other
            // runner, or none, gives false.
            get => (OnlineRunner as RadioOnlineModeRunner)?.UserRequestResetCounters == true;
            set
            {
                if (OnlineUserRequestResetCounters == value)
                {
                    return;
                }

                // With no radio runner the value is not stored, so after the event the getter
                // still reads false.
                if (OnlineRunner is RadioOnlineModeRunner runner)
                {
                    runner.UserRequestResetCounters = value;
                }

                OnPropertyChanged(new PropertyChangedEventArgs(nameof(OnlineUserRequestResetCounters)));
            }
        }

        [CanBeNull]
        private NodeViewModel? _selectedNode;

        [CanBeNull]
        public NodeViewModel? SelectedNode
        {
            get => _selectedNode;
            set
            {
                if (Equals(_selectedNode, value))
                {
                    return;
                }

                _selectedNode = value;
                // Runs before this property's own event, so the cleared listener is announced
                // first. Trace: choosing node A while listener L is selected stores A, then
                // SelectedListener = null clears L; that setter's handler sees null and stops, so
                // the two setters do not recurse.
                OnSelectedNodeChanged();
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(SelectedNode)));
            }
        }

        private void OnSelectedNodeChanged()
        {
            if (SelectedNode is not null)
            {
                SelectedListener = null;
            }
        }

        [CanBeNull]
        private NodeViewModel? _selectedListener;

        [CanBeNull]
        public NodeViewModel? SelectedListener
        {
            get => _selectedListener;
            set
            {
                if (Equals(_selectedListener, value))
                {
                    return;
                }

                _selectedListener = value;
                // Mirror of SelectedNode: selecting a listener clears the node selection before
                // SelectedListener is announced.
                OnSelectedListenerChanged();
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(SelectedListener)));
            }
        }

        private void OnSelectedListenerChanged()
        {
            if (SelectedListener is not null)
            {
                SelectedNode = null;
            }
        }

        [NotNull]
        public IObservableCollection<NodeViewModel> Nodes => _nodes;

        [NotNull]
        public IObservableCollection<NodeViewModel> Listeners => _listeners;

        #endregion

        #region Constructor

        public ProjectOverviewDocumentViewModel([NotNull] ProjectViewModel projectViewModel, [NotNull] IEventAggregator eventAggregator)
        {
            if (projectViewModel == null)
            {
                throw new ArgumentNullException(nameof(projectViewModel));
            }

            if (eventAggregator == null)
            {
                throw new ArgumentNullException(nameof(eventAggregator));
            }

            _project = projectViewModel;
            // Registers this document with the event aggregator so published messages reach its
            // handlers on the UI thread.
            eventAggregator.SubscribeOnUIThread(this);

            if (ProjectViewModel.PasswordProtected)
            {
                // Needs _project assigned above, since the box's constructor reads
                // ProjectViewModel from this document to subscribe to CanEditChanged.
                PasswordBox = new PasswordProtectedBoxViewModel(this);
            }

            _projectInfo = new ProjectInfoViewModel(ProjectViewModel);

            // Every property change on the project is re-raised here under the same name, reaching
            // bindings to same-named properties of this document such as PasswordProtected.
            ProjectViewModel.PropertyChanged += (_, args) => NotifyOfPropertyChange(args.PropertyName);
            // Any add, remove, move or reset on the node collection runs the handler below, which
            // rebuilds both lists.
            ProjectViewModel.Nodes.CollectionChanged += OnNodesOnCollectionChanged;

            DisplayName = Properties.Resources.ProjectOverview;

            GenerateButtons();
            AddNodeCommand = _commandService.GetTargetableCommand(typeof(AddNodeCommand));

            // First fill of Nodes and Listeners; later fills come from collection changes.
            RefreshNodes();
        }

        /// <summary>
        /// Rebuilds both lists from scratch on every call, so it is safe to call repeatedly. Every
        /// node appears in exactly one list.
        /// </summary>
        public void RefreshNodes()
        {
            Nodes.Clear();
            // Example: with three nodes whose second is a Listener, Nodes gets the first and third
            // in their original order and Listeners gets the second.
            Nodes.AddRange(this.ProjectViewModel.Nodes.Where(n => n.Node.Settings.NodeType is not NodeType.Listener));
            Listeners.Clear();
            Listeners.AddRange(this.ProjectViewModel.Nodes.Where(n => n.Node.Settings.NodeType is NodeType.Listener));
            // Set after Listeners is refilled so it reflects the new contents; e.g. removing the
            // last listener turns it false and raises its change once.
            AnyListeners = _listeners.Any();
        }

        private bool _anyListeners;

        public bool AnyListeners
        {
            get => _anyListeners;
            set
            {
                if (_anyListeners == value)
                {
                    return;
                }

                _anyListeners = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(AnyListeners)));
            }
        }

        private void OnNodesOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs args)
        {
            // NumNodes reads the count live, so only the notification is needed for bindings to
            // re-read it.
            NotifyOfPropertyChange(nameof(NumNodes));
            NotifyOfPropertyChange(nameof(CanAddNode));
            RefreshNodes();
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Base activation runs first; Refresh then announces every property of this document as
        /// changed and each node view model is refreshed, so views re-read all bound values each
        /// time the document is activated.
        /// </summary>
        protected override async Task OnActivateAsync(CancellationToken cancellationToken)
        {
            await base.OnActivateAsync(cancellationToken);

            Refresh();

            foreach (NodeViewModel node in ProjectViewModel.Nodes)
            {
                node.Refresh();
            }
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Adds five buttons in a fixed order; calling this again would add duplicates since the
        /// collection is not cleared here.
        /// </summary>
        private void GenerateButtons()
        {
            _buttons.Add(new ProjectOverviewButtonViewModel(typeof(EditProjectSettingsCommand)));
            _buttons.Add(new ProjectOverviewButtonViewModel(typeof(AddNodeCommand)));
            _buttons.Add(new ProjectOverviewButtonViewModel(typeof(ManagePasswordsCommand)));
            _buttons.Add(new ProjectOverviewButtonViewModel(typeof(CompileProjectCommand)));
            _buttons.Add(new ProjectOverviewButtonViewModel(typeof(StartSimulationCommand)));
        }

        #endregion

        #region Editable functions

        /// <summary>
        /// Resolves the dialog manager at call time instead of using _dialogManager; both come from
        /// the same container.
        /// </summary>
        private Task ShowNotImplementedMessage() => IoC.Get<IDialogManager>().ShowErrorMessage(Properties.Resources.ErrorNotImplemented);

        public bool CanAddNode => true;

        public async Task OnGatewayClicked()
        {
            await _dialogManager.ShowDialogAsync(new Dialogs.EditCANNetworksDialog(ProjectViewModel));
        }

        /// <summary>
        /// Builds a draft node, shows it in the node settings dialog, and adds it to the project's
        /// model only when the dialog is accepted.
        /// </summary>
        public async Task AddNode()
        {
            if (!CanAddNode)
            {
                return;
            }

            // Draft defaults: default hardware type, a fixed serial number, the name "New Node",
            // one logic page, and NodeNumber one past the current count, e.g. 3 existing nodes
            // give 4.
            Node newNode = new()
            {
                Settings = new NodeSettings
                {
                    HardwareType = default,
                    SerialNumber = new(12349),
                    NodeName = "New Node",
                    NodeNumber = ProjectViewModel.Nodes.Count + 1
                },
                LogicContainer = new LogicContainer
                {
                    Pages = { new LogicPage { Name = "Page 1" } }
                }
            };

            NodeSettingsDialog dlg = new(newNode);
            await _dialogManager.ShowDialogAsync(dlg);
            // A null ClickedButton, such as closing the dialog without a button, counts as cancel,
            // so the draft is dropped.
            if (dlg.ClickedButton?.IsAccept != true)
            {
                return;
            }

            // Adds to ProjectViewModel.Project.Nodes, the model list, not to the
            // ProjectViewModel.Nodes collection this document listens to.
            ProjectViewModel.Project.Nodes.Add(newNode);
        }

        private Task ShowPasswordManager() => _dialogManager.ShowDialogAsync(new ManagePasswordsDialog(_dialogManager, ProjectViewModel));

        public async Task UnlockPassword()
        {
            // The check's result is discarded; unlike PasswordProtectedBoxViewModel.Unlock, this
            // method does not clear PasswordBox itself.
            await ProjectViewModel.CheckPasswordToEdit();
        }

        #endregion

        public void StartOnlineMode([NotNull] IOnlineData onlineData)
        {
            if (onlineData == null)
            {
                throw new ArgumentNullException(nameof(onlineData));
            }

            // The runner is assigned before the message is chosen, so an unknown mode throws
            // ArgumentOutOfRangeException with the runner already set and the previous message
            // kept.
            OnlineRunner = onlineData;

            OnlineTextMessage = onlineData.Mode switch
            {
                OnlineModeType.Emulator => Properties.Resources.OnlineModeRunningSimulation,
                OnlineModeType.RadioOnline => Properties.Resources.OnlineModeRunningRadio,
                OnlineModeType.UsbOnline => Properties.Resources.OnlineModeRunningUSB,
                _ => throw new ArgumentOutOfRangeException(nameof(onlineData.Mode))
            };
        }

        public void StopOnlineMode()
        {
            // Clearing the runner raises NotOnline, IsOnline and OnlineUserRequestResetCounters;
            // OnlineTextMessage is left unchanged.
            OnlineRunner = null;
            RadioDiagnosticGrid = null;
        }

        public void ResetMaxTimeouts()
        {
            // Does nothing when no diagnostic grid is set.
            RadioDiagnosticGrid?.ResetMaxTimeouts();
        }
    }
}
