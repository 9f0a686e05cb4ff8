/*
 * Wraps a loaded Project for the editor: it mirrors the project's nodes as cached NodeViewModels,
 * revalidates the logic and recomputes its hash on every logic change, and drives compilation to a
 * C3 result that is stored on the project file. Compiling, or loading saved compile data, maps
 * each output connector to the compiled variable of its node, looked up by node index. Any logic
 * edit discards the current compilation context, so IsCompiled turns false until the next compile.
 * Password checks and online mode both gate editing through CanEdit. Closing notifies every block
 * view model between the Closing and Closed events.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using AdonisUI.Controls;
using Caliburn.Micro;
using Gemini.Framework.Dialogs;
using Microsoft.Extensions.Logging;
using GarviZa.Data;
using GarviZa.Data.Logic;
using GarviZa.Data.Serialization;
using GarviZa.Data.Validation;
using GarviZa.Modules.ErrorList;
using GarviZa.Modules.LogicEditor.EventAggregatorMessages;
using GarviZa.Modules.LogicEditor.ViewModels;
using GarviZa.Modules.LogicEditor.Views.Blocks;
using GarviZa.Modules.OnlineMode;
using GarviZa.Modules.ProjectManager.Dialogs.ProjectSettingsDialog;
using GarviZa.Modules.ProjectManager.Documents;
using GarviZa.Modules.Toolbox;
using GarviZa.Properties;
using ELROLIA.Common.Framework;
using ELROLIA.Common.IO.Online.Simulation;
using ELROLIA.Common.Protos.C3;
using ELROLIA.Common.Util;
using Util;
using ELROLIA.Common.Firmware;
using elrolia.Util.Annotations;

namespace GarviZa.Modules.ProjectManager {
    public class ProjectViewModel : PropertyChangedBase, IDisposable {
        readonly ILogger<ProjectViewModel> _logger;
        
        readonly Project _project;
        /// <summary>
        /// Keeps one view model per Node for the life of this object, so a node that is removed and
        /// added again gets back its earlier view model instead of a new one.
        /// </summary>
        readonly Dictionary<Node, NodeViewModel> _nodeViewModelsCache;

        readonly IDialogManager _dialogManager;
        readonly IProjectValidator _projectValidator;
        readonly IEventAggregator _eventAggregator;
        readonly IBinCollectionManager _binCollectionManager;
        readonly IBinCollectionFilter _binCollectionFilter;
        readonly IAppInfo _appInfo;

        bool _passwordProtected;
        IOnlineData? _onlineData;
        
        public event EventHandler? Closing;
        public event EventHandler? Closed;
        public Project Project => _project ?? throw new InvalidOperationException("[NullGuard] Return value of property 'GarviZa.Data.Project GarviZa.Modules.ProjectManager.ProjectViewModel::Project()' is null.");

        /// <summary>
        /// True while the edit password is set and has not yet been entered; a change also raises
        /// CanEditChanged and property changes for CanEdit and CanSave, since both derive from it.
        /// </summary>
        public bool PasswordProtected
        {
            get => _passwordProtected;
            set {
                if(_passwordProtected == value) return;
                _passwordProtected = value;
                OnCanEditChanged();
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(CanEdit)));
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(CanSave)));
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(PasswordProtected)));
            }
        }

        [MemberNotNullWhen(returnValue: true, nameof(_onlineData))]
        public bool IsOnline => _onlineData != null;


        public string Name => Project.Name;

        /// <summary>
        /// Editing needs both an unlocked project and offline mode; while online data is attached
        /// the project stays read-only even after the password is entered.
        /// </summary>
        public bool CanEdit => !PasswordProtected && !IsOnline;
                    
        public event EventHandler? CanEditChanged;

        void OnCanEditChanged() => CanEditChanged?.Invoke(this, EventArgs.Empty);

        public bool CanSave => CanEdit;

        C3CompilationContext? _c3CompilationContext;

        /// <summary>
        /// Setting this raises IsCompiled and CompileResult as well, because both are computed from
        /// the context; assigning null is how a compile result is discarded.
        /// </summary>
        public C3CompilationContext? C3CompilationContext
        {
            get => _c3CompilationContext;
            set
            {
                if(Equals(_c3CompilationContext, value)) return;
                _c3CompilationContext = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(IsCompiled)));
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(CompileResult)));
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(C3CompilationContext)));
            }
        }

        public C3ResultZip? CompileResult => C3CompilationContext?.C3ResultZip;

        public bool CompileResultMatchesCurrentLogic
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Counts only real nodes, leaving out listeners, whereas CanAddNode counts every entry in
        /// Nodes.
        /// </summary>
        public int NumNodes => Nodes.Count(n => !n.IsListener);

        public bool IsCompiled => CompileResult != null && CompileResultMatchesCurrentLogic;

        bool _logicIsValid;

        public bool LogicIsValid
        {
            get => _logicIsValid;
            private set
            {
                if(_logicIsValid == value) return;
                _logicIsValid = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(LogicIsValid)));
            }
        }

        Sha1? _logicHash;

        public Sha1? LogicHash
        {
            get => _logicHash;
            private set
            {
                if(Equals(_logicHash, value)) return;
                _logicHash = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(IsCompiled)));
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(CompileResultMatchesCurrentLogic)));
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(LogicHash)));
            }
        }
        
        /// <summary>
        /// Flattens nodes to their editor pages and then to each page graph's blocks; it is
        /// recomputed on every access, so it always reflects the current graphs.
        /// </summary>
        public IEnumerable<LogicBlockViewModel> BlockViewModels => Nodes.SelectMany(n => n.LogicEditor.Pages).SelectMany(p => p.Graph.Blocks) ?? throw new InvalidOperationException("[NullGuard] Return value of property 'System.Collections.Generic.IEnumerable`1<GarviZa.Modules.LogicEditor.ViewModels.LogicBlockViewModel> GarviZa.Modules.ProjectManager.ProjectViewModel::BlockViewModels()' is null.");

        ProjectFile? _projectFile;

        /// <summary>
        /// The setter first copies the file name into the project settings, then loads any compile
        /// result the file carries, so opening a file can restore a compiled state without
        /// recompiling.
        /// </summary>
        public ProjectFile? ProjectFile
        {
            get => _projectFile;
            set
            {
                if(Equals(_projectFile, value)) return;
                _projectFile = value;
                OnProjectFileChanged();
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(ProjectFile)));
                LoadCompileData(value?.CompileResult);
                NotifyOfPropertyChange("FilePath");
            }
        }


        public string? FilePath => ProjectFile?.Path;

        [UsedImplicitly]
        void OnProjectFileChanged()
        {
            string? path = ProjectFile?.Path;
            if (string.IsNullOrWhiteSpace(path)) return;
            Project.Settings.ProjectName = Path.GetFileNameWithoutExtension(path);
        }

        /// <summary>
        /// Caps the project at 16 entries in Nodes, listeners included.
        /// </summary>
        public bool CanAddNode => Nodes.Count < 16;

        readonly IObservableCollection<NodeViewModel> _nodes;
        public IObservableCollection<NodeViewModel> Nodes => _nodes ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Caliburn.Micro.IObservableCollection`1<GarviZa.Modules.ProjectManager.NodeViewModel> GarviZa.Modules.ProjectManager.ProjectViewModel::Nodes()' is null.");

        readonly ProjectOverviewDocumentViewModel _overviewDocument;

        public ProjectOverviewDocumentViewModel OverviewDocument => _overviewDocument ?? throw new InvalidOperationException("[NullGuard] Return value of property 'GarviZa.Modules.ProjectManager.Documents.ProjectOverviewDocumentViewModel GarviZa.Modules.ProjectManager.ProjectViewModel::OverviewDocument()' is null.");

        /// <summary>
        /// Services are fetched from IoC rather than passed in. Nodes are added in project order,
        /// so each insert index equals the current count, and NodesCollectionChanged is subscribed
        /// only after that loop so the initial load is not handled twice. The hash is computed
        /// before the overview document is built and before subscribing to the aggregator.
        /// </summary>
        public ProjectViewModel(Project project)
        {
            if (project is null) throw new ArgumentNullException(nameof(project), "[NullGuard] project is null.");
            _logger = Logging.GetLogger<ProjectViewModel>();
            _dialogManager = IoC.Get<IDialogManager>();
            _projectValidator = IoC.Get<IProjectValidator>();
            _eventAggregator = IoC.Get<IEventAggregator>();
            _binCollectionManager = IoC.Get<IBinCollectionManager>();
            _binCollectionFilter = IoC.Get<IBinCollectionFilter>();
            _appInfo = IoC.Get<IAppInfo>();
            _nodeViewModelsCache = new Dictionary<Node, NodeViewModel>();
            _nodes = new BindableCollection<NodeViewModel>();
            // Runs before _project is assigned; the setter only raises events and touches no
            // project state.
            PasswordProtected = project.PasswordContainer.EditProjectPassword.IsSet;
            _project = project;
            // Forwards every project property change under the same name, so bindings against
            // matching names on this view model refresh.
            Project.PropertyChanged += (sender, args) => {
                NotifyOfPropertyChange(args.PropertyName);
            };
            Project.LogicChanged += OnProjectLogicChanged;
            Project.SettingsChanged += OnProjectSettingsChanged;

            foreach (Node node in project.Nodes)
            {
                AddViewModelForNode(node);
            }

            Project.NodesCollectionChanged += ProjectOnNodesCollectionChanged;
            
            RefreshIsValidAndSsplogSha1();
            _overviewDocument = new ProjectOverviewDocumentViewModel(this, _eventAggregator);
            _eventAggregator.SubscribeOnUIThread(this);
        }

        /// <summary>
        /// Close runs first so Closing and Closed handlers still run while this object is
        /// subscribed to the aggregator.
        /// </summary>
        public void Dispose()
        {
            Close();
            _eventAggregator.Unsubscribe(this);
        }

        public void UpdateToolbox() => IoC.Get<IToolbox>().SetToolboxItems("v07");

        void OnProjectSettingsChanged(object? sender, EventArgs e) => UpdateToolbox();

        /// <summary>
        /// Validation here feeds the error list and LogicIsValid. When it fails, the compile
        /// context and hash are cleared at once; otherwise RefreshIsValidAndSsplogSha1 validates
        /// again, also requiring a bin collection, and recomputes the hash before the compile
        /// context is dropped.
        /// </summary>
        void OnProjectLogicChanged(object? sender, EventArgs e)
        {
            UpdateToolbox();
            _logger.LogTrace("");
            LastValidationResult = _projectValidator.Validate(Project);
            IoC.Get<IErrorList>().RefreshErrorItems(LastValidationResult);
            LogicIsValid = LastValidationResult.Success;

            if (!LogicIsValid)
            {
                C3CompilationContext = null;
                LogicHash = null;
                return;
            }

            RefreshIsValidAndSsplogSha1();

            C3CompilationContext = null;
        }

        ProjectValidationResult? _lastValidationResult;

        public ProjectValidationResult? LastValidationResult
        {
            get => _lastValidationResult;
            private set
            {
                if(Equals(_lastValidationResult, value)) return;
                _lastValidationResult = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(LastValidationResult)));
            }
        }

        /// <summary>
        /// Looks up the bin collection for the target firmware, passing an empty string when no
        /// target is set; null means nothing was found.
        /// </summary>
        public BinCollection? BinCollection => _binCollectionManager.GetBinCollection(Project.Settings.TargetVersionOrGitHash ?? "");
        
        public IEnumerable<NodeViewModel> RealNodes => Nodes.Where(n => !n.IsListener) ?? throw new InvalidOperationException("[NullGuard] Return value of property 'System.Collections.Generic.IEnumerable`1<GarviZa.Modules.ProjectManager.NodeViewModel> GarviZa.Modules.ProjectManager.ProjectViewModel::RealNodes()' is null.");
        
        public IEnumerable<NodeViewModel> Listeners => Nodes.Where(n => n.IsListener) ?? throw new InvalidOperationException("[NullGuard] Return value of property 'System.Collections.Generic.IEnumerable`1<GarviZa.Modules.ProjectManager.NodeViewModel> GarviZa.Modules.ProjectManager.ProjectViewModel::Listeners()' is null.");

        /// <summary>
        /// The logic counts as valid only when validation succeeds and a bin collection exists for
        /// the target. The hash comes from generating the SL3 document and reading HashFromProject,
        /// so it is null when the logic is invalid, the target is missing, the document or its hash
        /// is absent, or generation throws SsplogException.
        /// </summary>
        public void RefreshIsValidAndSsplogSha1()
        {
            BinCollection? bc = BinCollection;
            LogicIsValid = _projectValidator.Validate(Project).Success && bc != null;
            if (LogicIsValid && bc != null)
            {
                try
                {
                    var sl3 = Project.GenerateSl3(bc);
                    string? hashFromProject = sl3.Doc?.Parameters.HashFromProject;
                    if (hashFromProject != null)
                    {
                        LogicHash = new Sha1(hashFromProject);
                    }
                    else
                    {
                        LogicHash = null;
                    }
                }
                catch (SsplogException)
                {
                    LogicHash = null;
                }
            }
            else
            {
                LogicHash = null;
            }
        }

        /// <summary>
        /// Matches by reference to the wrapped block; SingleOrDefault returns null when none match
        /// and throws if two view models wrap the same block.
        /// </summary>
        public LogicBlockViewModel? GetViewModelForBlock(LogicBlock block)
        {
            if (block is null) throw new ArgumentNullException(nameof(block), "[NullGuard] block is null.");
            return BlockViewModels.SingleOrDefault(b => ReferenceEquals(b.UnderlyingLogicBlock, block));
        }

        /// <summary>
        /// Ignores the event arguments and diffs by reference instead. Example: project nodes [A,
        /// C] and view models [A, B] remove B, then insert C at its project index 1. Removing first
        /// keeps the earlier indices aligned for the inserts. Every node then renotifies NodeIndex
        /// and its memory references refresh their source, since positions may have shifted.
        /// </summary>
        void ProjectOnNodesCollectionChanged(object? sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            List<NodeViewModel> removedNodes = Nodes.Where(v => Project.Nodes.All(n => !ReferenceEquals(n, v.Node))).ToList();
            List<Node> newNodes = Project.Nodes.Where(n => Nodes.All(v => !ReferenceEquals(n, v.Node))).ToList();

            foreach (NodeViewModel nodeViewModel in removedNodes)
            {
                Nodes.Remove(nodeViewModel);
            }

            foreach (Node newNode in newNodes)
            {
                AddViewModelForNode(newNode);
            }

            foreach (NodeViewModel nodeViewModel in Nodes)
            {
                nodeViewModel.NotifyOfPropertyChange(nameof(nodeViewModel.NodeIndex));
                foreach (MemoryReferenceViewModel memRef in nodeViewModel.BlockViewModels.OfType<MemoryReferenceViewModel>())
                {
                    memRef.RefreshSource();
                }
            }
        }

        /// <summary>
        /// Inserts at the node's index in the project, which assumes all nodes before it already
        /// have view models in Nodes.
        /// </summary>
        void AddViewModelForNode(Node node)
        {
            if (!_nodeViewModelsCache.ContainsKey(node)) _nodeViewModelsCache[node] = new NodeViewModel(this, node);
            int position = Project.Nodes.IndexOf(node);
            Nodes.Insert(position, _nodeViewModelsCache[node]);
        }

        /// <summary>
        /// Stops if the compile password is refused or the error list reports a failure; that
        /// refresh may show a success dialog but suppresses error dialogs. The hash is refreshed
        /// before compiling so it matches the logic being compiled.
        /// </summary>
        public async Task CompileAsync(bool simulator)
        {
            if(!await CheckPasswordToCompileAndDownload()) return;
            if (!(await IoC.Get<IErrorList>().RefreshErrorItems(showSuccessDialog: true, showErrorDialogs: false)).Success) return;
            RefreshIsValidAndSsplogSha1();
            await CompileSl3Async(simulator);
        }

        /// <summary>
        /// When the target is missing or hidden by the filter, the user is told and shown the
        /// settings dialog once, after which the target is checked again; a second failure returns
        /// false without asking again.
        /// </summary>
        public async Task<bool> EnsureProjectTargetIsValid()
        {
            if (_binCollectionManager.Exists(Project.Settings.TargetVersionOrGitHash))
            {
                BinCollection binCollection = _binCollectionManager.GetBinCollection(Project.Settings.TargetVersionOrGitHash);
                if (_binCollectionFilter.ShouldShow(binCollection)) return true;
            }

            await _dialogManager.ShowInfoMessage(Resources.BadProjectFirmwareTargetMessage);
            ProjectSettingsDialog d = new(this);
            await _dialogManager.ShowDialogAsync(d);

            if (_binCollectionManager.Exists(Project.Settings.TargetVersionOrGitHash))
            {
                BinCollection binCollection = _binCollectionManager.GetBinCollection(Project.Settings.TargetVersionOrGitHash);
                if (_binCollectionFilter.ShouldShow(binCollection)) return true;
            }

            return false;
        }

        /// <summary>
        /// Needs a target whose bin collection has an emulator interface. It compiles with the
        /// simulator flag and no success dialog, and returns null when compilation fails or the
        /// simulation DLL file does not exist afterward.
        /// </summary>
        public async Task<SimulationDllWrapper> CompileSimulation()
        {
            if(BinCollection == null) return null;
            if(BinCollection!.EmulInterface == null)
            {
                await _dialogManager.ShowErrorMessage(Resources.ErrorTargetFirmwareCannotBeSimulated);
                return null;
            }
            C3CompilationContext? context = await CompileSl3Async(true, false);
            if(context == null) return null;
            if (!File.Exists(context.SimulationDll))
            {
                return null;
            }

            return new SimulationDllWrapper(context.SimulationDll, BinCollection!.EmulInterface);
        }
        
        /// <summary>
        /// Generation errors go to the error list before any progress dialog opens. Compilation
        /// then runs under a progress dialog whose token lets the user cancel, and the finally
        /// block closes that dialog on every return or exception. On success the variables are
        /// mapped, the context is stored, and the result is saved into the project file when there
        /// is one.
        /// </summary>
        public async Task<C3CompilationContext?> CompileSl3Async(bool simulator, bool showDialog = true)
        {
            if (!await EnsureProjectTargetIsValid()) return null;
            BinCollection? bc = _binCollectionManager.GetBinCollection(Project.Settings.TargetVersionOrGitHash ?? "");
            // EnsureProjectTargetIsValid has just confirmed the target exists, so a null here
            // means the lookup disagreed with that check.
            if (bc == null) { throw new InvalidOperationException("Project valid but no bincoll? Should not get here."); }

            if(!_binCollectionFilter.ShouldShow(bc))
            {
                await _dialogManager.ShowErrorMessage(Resources.BadProjectFirmwareTargetMessage);
                await _dialogManager.ShowDialogAsync(new ProjectSettingsDialog(this));
                return null;
            }

            // Clearing first means IsCompiled stays false while compiling and after any failed
            // attempt, instead of keeping a stale result.
            C3CompilationContext = null;
            C3CompilationContext sl3Context = Project.GenerateSl3(bc);
            if (sl3Context.Doc == null)
            {
                await IoC.Get<IErrorList>().RefreshErrorItems(sl3Context.ErrorItems);
                if(sl3Context.Exception != null) await _dialogManager.ShowErrorMessage(string.Format(Resources.ErrorFailedToCompileProject, sl3Context.Exception.Message));
                return null;
            }

            IProgressDialogController progressDialog = _dialogManager.StartProgressDialogAsync();
            
            try
            {
                progressDialog.Message = Resources.Compiling + "...";
                CancellationToken ct = progressDialog.UserCancellationRequestedToken;
                // Debug output path and compiler override come from the command line; the
                // simulator flag decides whether a simulation DLL is built.
                sl3Context.CompilerOptions.DebugOutputPath = SMCommandLineArgs.Instance.CompileDataDirectory;
                sl3Context.CompilerOptions.CompileSimulationDll = simulator;
                sl3Context.CompilerOptions.SpecificC3Compiler = SMCommandLineArgs.Instance.C3Override;
                C3CompilerDriverResult compileResult = await sl3Context.CompileAsync(ct);

                if (compileResult.Exception != null)
                {
                    await _dialogManager.ShowErrorMessage(string.Format(Resources.ErrorAnExceptionOccurred, compileResult.Exception));
                    return null;
                }

                if (compileResult.ResultZip is null)
                {
                    await _dialogManager.ShowErrorMessage(string.Format(Resources.ErrorFailedToCompileOutput, compileResult.ProcessErrorOutput));
                    return null;
                }

                // Each node needs exactly one NodeInfo with the same index, or Single throws. A
                // connector whose signal name has no compiled variable gets null.
                foreach (NodeViewModel node in Nodes)
                {
                    NodeInfo nodeInfo = compileResult.ResultZip.LogicInfo.Nodes.Single(n => n.NodeIdx == node.NodeIndex);
                    foreach (LogicBlockViewModel blockVm in node.BlockViewModels)
                    {
                        foreach (OutputConnectorViewModel outputConnector in blockVm.OutputConnectors)
                        {
                            outputConnector.C3VariableDef = nodeInfo.Variables.FirstOrDefault(v => v.Name == outputConnector.SignalName);
                        }
                    }
                }

                C3CompilationContext = sl3Context;
                // Saves immediately so the stored compile result matches the compilation just
                // made.
                if(ProjectFile != null)
                {
                    ProjectFile.CompileResult = CompileResult;
                    ProjectFile.Save();
                }

                string message;

                C3TopLevelOutput logicInfo = compileResult.ResultZip.LogicInfo;

                // The checksum is printed as eight hex digits with leading zeros, so a hash of 255
                // shows as 000000FF.
                message = $"Compiled successfully. Checksum: {CompileResult.LogicHash:X8}";

                if (showDialog)
                {
                    await _dialogManager.ShowInfoMessage(message);
                }

                return sl3Context;
            }
            finally
            {
                progressDialog?.Dispose();
            }
        }

        /// <summary>
        /// Closing fires before any block is notified and Closed fires after all of them, so
        /// handlers can rely on that order.
        /// </summary>
        public void Close()
        {
            RaiseClosing();
            foreach (var blockViewModel in BlockViewModels)
            {
                blockViewModel.OnProjectClosing();
            }
            RaiseClosed();
        }

        void RaiseClosing() => Closing?.Invoke(this, EventArgs.Empty);
        
        void RaiseClosed() => Closed?.Invoke(this, EventArgs.Empty);

        public Task<bool> CheckPassword(Password password, string message)
        {
            if (password is null) throw new ArgumentNullException(nameof(password), "[NullGuard] password is null.");
            if (message is null) throw new ArgumentNullException(nameof(message), "[NullGuard] message is null.");
            return _dialogManager.CheckPassword(password, message);
        }

        /// <summary>
        /// Remembers a correct compile password for the life of this view model; a wrong answer
        /// stays false, so the user is asked again next time.
        /// </summary>
        bool _passwordToCompileAndDownloadOk;

        public async Task<bool> CheckPasswordToCompileAndDownload()
        {
            if(_passwordToCompileAndDownloadOk) return true;
            Password p = Project.PasswordContainer.CompileAndDownload;
            // A project without a compile password passes without a prompt, and that pass is not
            // cached.
            if(!Project.PasswordContainer.IsPasswordSet(p)) return true;
            bool ok= await CheckPassword(p, Resources.EnterPassword);
            _passwordToCompileAndDownloadOk = ok;
            return ok;
        }

        /// <summary>
        /// A correct password clears PasswordProtected, which raises CanEdit and CanSave; a wrong
        /// one keeps the project locked.
        /// </summary>
        public async Task<bool> CheckPasswordToEdit()
        {
            if(!PasswordProtected) return true;
            bool ok = await CheckPassword(Project.PasswordContainer.EditProjectPassword, Resources.EnterPasswordToEditMessage);
            PasswordProtected = !ok;
            return ok;
        }

        /// <summary>
        /// Every logic editor and the overview receive the online data before _onlineData is set,
        /// and the message is published after that. Emulator mode publishes an emulator-running
        /// status; any other mode publishes an online-start message carrying the data.
        /// </summary>
        public void StartOnlineMode(IOnlineData onlineData)
        {
            if (onlineData is null) throw new ArgumentNullException(nameof(onlineData), "[NullGuard] onlineData is null.");
            foreach (LogicEditorViewModel logicEditorViewModel in Nodes.Select(n => n.LogicEditor))
            {
                logicEditorViewModel.StartOnlineMode(onlineData);
            }
            OverviewDocument.StartOnlineMode(onlineData!);
            _onlineData = onlineData!;
            _eventAggregator.PublishOnUIThreadAsync(onlineData.Mode == OnlineModeType.Emulator
                ? new EmulModeChangedMessage(Resources.StatusEmulatorRunning, true) : new OnlineStartMessage(onlineData));
        }
        
        /// <summary>
        /// Clears _onlineData first, so IsOnline is already false while the editors and overview
        /// stop.
        /// </summary>
        public void StopOnlineMode()
        {
            _onlineData = null;
            foreach (LogicEditorViewModel logicEditorViewModel in Nodes.Select(n => n.LogicEditor))
            {
                logicEditorViewModel.StopOnlineMode();
            }
            OverviewDocument.StopOnlineMode();
            _eventAggregator.PublishOnUIThreadAsync(new OnlineEndMessage());
        }

        /// <summary>
        /// Any previous context is discarded first. The loaded result is used only when the
        /// target's bin collection exists and passes the filter, the project validates, and an SL3
        /// document can be generated; otherwise the project stays uncompiled. The loaded zip is
        /// attached to a freshly generated context, and connectors are mapped just as after a
        /// compile, so a node index absent from the saved data makes Single throw.
        /// </summary>
        public void LoadCompileData(C3ResultZip? loadedCompileData)
        {
            C3CompilationContext = null;
            if (loadedCompileData == null) return;
            BinCollection? bc = _binCollectionManager.GetBinCollection(Project.Settings.TargetVersionOrGitHash ?? "");
            if (bc == null)
            {
                _logger.LogError("Failed to load compile data: no bincollection found for '{bc}'", Project.Settings.TargetVersionOrGitHash);
                return;
            }

            if (!_binCollectionFilter.ShouldShow(bc))
            {
                return;
            }

            ProjectValidationResult validationResult = IoC.Get<IProjectValidator>().Validate(Project);
            if (validationResult.Failed) return;
            C3CompilationContext? context = Project.GenerateSl3(bc);
            if (context.Doc == null) return;
            C3ResultZip c3ResultZip = loadedCompileData;
            context.C3ResultZip = c3ResultZip;

            foreach (NodeViewModel nodeViewModel in Nodes)
            {
                NodeInfo nodeInfo = loadedCompileData.LogicInfo.Nodes.Single(n => n.NodeIdx == nodeViewModel.NodeIndex);
                foreach (LogicBlockViewModel blockVm in nodeViewModel.BlockViewModels)
                {
                    foreach (OutputConnectorViewModel outputConnector in blockVm.OutputConnectors)
                    {
                        outputConnector.C3VariableDef = nodeInfo.Variables.FirstOrDefault(v => v.Name == outputConnector.SignalName);
                    }
                }
            }

            C3CompilationContext = context;
        }

        /// <summary>
        /// Returns true right away when offline; otherwise the online data asks whether to stop,
        /// and its answer is returned.
        /// </summary>
        public async Task<bool> CheckToStopOnline()
        {
            if(!IsOnline) return true;
            return await _onlineData.AskToStop();
        }
    }
}
