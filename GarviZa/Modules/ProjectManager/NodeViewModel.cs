/*
 * Wraps one model Node for the project manager UI. The constructor builds the node's child view
 * models (display, logic editor, front panel, IOs, memories, overview document) and forwards the
 * node's property changes to bindings. Context-menu actions pass the project's online and password
 * checks before they touch the model. Reordering swaps node numbers as well as list positions. A
 * static path turns a .smn file into a node template, trying protobuf first and falling back to
 * the older hashed MessagePack format.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Input;
using AutoMapper;
using Caliburn.Micro;
using Gemini.Framework;
using Gemini.Framework.Async;
using Gemini.Framework.ContextMenu;
using Gemini.Framework.Dialogs;
using Gemini.Framework.Util;
using Gemini.Modules.Shell;
using Google.Protobuf;
using Microsoft.Extensions.Logging;
using Protos.GarviZa;
using ELROLIA.Common.Util;
using GarviZa.Components.NodeDisplay;
using GarviZa.Data;
using GarviZa.Data.Logic.Blocks;
using GarviZa.Data.Serialization.OldFormats;
using GarviZa.Modules.ExportNodeTemplate;
using GarviZa.Modules.LogicEditor.ViewModels;
using GarviZa.Modules.ProjectManager.Dialogs.NodeSettingsDialog;
using GarviZa.Modules.ProjectManager.Documents;
using GarviZa.Modules.ProjectManager.NodeParts.NodeFront;
using GarviZa.Modules.ProjectManager.NodeParts.NodeIos;
using GarviZa.Modules.ProjectManager.NodeParts.NodeMemories;
using GarviZa.Properties;
using elrolia.Util.Annotations;
using Util;
using Util.Serialization;

namespace GarviZa.Modules.ProjectManager
{
    public class NodeViewModel : PropertyChangedBase
    {
        /// <summary>
        /// Only written to by the static template-loading path.
        /// </summary>
        private static readonly ILogger Log = ELROLIA.Common.Framework.Logging.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private readonly IDialogManager _dialogManager;

        private readonly ProjectViewModel _project;
        private readonly Node _node;
        private readonly NodeDisplayViewModel _display;

        private readonly LogicEditorViewModel _logicEditor;
        private readonly ICommand _openLogicDocumentCommand;
        private readonly IObservableCollection<ContextAction> _contextActions;

        private NodeFrontViewModel _nodeFrontViewModel;
        private readonly NodeIosViewModel _nodeIosViewModel;
        private readonly NodeMemoriesViewModel _nodeMemoriesViewModel;
        private readonly NodeOverviewDocument _overviewDocument;

        public ProjectViewModel Project => _project ?? throw new InvalidOperationException();
        /// <summary>
        /// Looks in the project's view-model list, not in Project.Project.Nodes, which holds the
        /// model nodes.
        /// </summary>
        public bool IsInProject => Project.Nodes.Contains(this);

        public Node Node => _node ?? throw new InvalidOperationException();

        public string Name => Node.NodeName;

        public int NodeNumber => Node.NodeNumber;

        public NodeDisplayViewModel Display => _display ?? throw new InvalidOperationException();

        public int NodeIndex => Node.NodeIndex;

        public LogicEditorViewModel LogicEditor => _logicEditor ?? throw new InvalidOperationException();

        public IEnumerable<LogicBlockViewModel> BlockViewModels =>
            LogicEditor.BlockViewModels ?? throw new InvalidOperationException();

        /// <summary>
        /// Recounted from the model on every read. For example, two pin-bearing blocks with 3 and 1
        /// input pins give 4; blocks that don't implement IHavePins add nothing.
        /// </summary>
        public int NumInputs => Node.Blocks.OfType<IHavePins>().SelectMany(p => p.Pins)
            .Count(p => p.Direction == IoDirection.Input);

        public int NumOutputs => Node.Blocks.OfType<IHavePins>().SelectMany(p => p.Pins)
            .Count(p => p.Direction == IoDirection.Output);

        [UsedImplicitly]
        public ICommand OpenLogicDocumentCommand => _openLogicDocumentCommand ?? throw new InvalidOperationException();

        [UsedImplicitly]
        public IObservableCollection<ContextAction> ContextActions =>
            _contextActions ?? throw new InvalidOperationException();

        public NodeFrontViewModel NodeFrontViewModel
        {
            get => _nodeFrontViewModel ?? throw new InvalidOperationException();
            private set
            {
                // Reassigning the same instance raises no notification.
                if (Equals(_nodeFrontViewModel, value)) return;
                _nodeFrontViewModel = value;
                NotifyOfPropertyChange(() => NodeFrontViewModel);
            }
        }

        public NodeIosViewModel NodeIosViewModel => _nodeIosViewModel ?? throw new InvalidOperationException();

        public NodeMemoriesViewModel NodeMemoriesViewModel =>
            _nodeMemoriesViewModel ?? throw new InvalidOperationException();

        public NodeOverviewDocument OverviewDocument => _overviewDocument ?? throw new InvalidOperationException();

        public SerialNumber IDNumber => Node.Settings.SerialNumber;

        public bool IsListener => Node.Settings.NodeType == NodeType.Listener;

        public bool HasProject => Node.HasProject;

        public NodeViewModel([NotNull] ProjectViewModel project, [NotNull] Node node)
        {
            if (project == null) throw new ArgumentNullException(nameof(project));
            if (node == null) throw new ArgumentNullException(nameof(node));

            // Resolved once here, while RemoveFromLogic and ShowSettingsDialog resolve
            // IDialogManager again from IoC.
            _dialogManager = IoC.Get<IDialogManager>();

            _contextActions = new BindableCollection<ContextAction>();

            _project = project;
            _node = node;
            // Built from the node number at construction; the handler below re-raises NodeNumber
            // but doesn't rebuild this display.
            _display = new NodeDisplayViewModel(Node.NodeNumber);
            Node.PropertyChanged += NodeOnPropertyChanged;

            // The editor gets this view model as well as the node's logic container, so it can
            // reach back to the node and project.
            _logicEditor = new LogicEditorViewModel(Node.LogicContainer, this);

            // Goes through the property setter so a change notification is raised.
            NodeFrontViewModel = new NodeFrontViewModel(Node.FrontPanelConfiguration);
            _nodeIosViewModel = new NodeIosViewModel(this);
            _nodeMemoriesViewModel = new NodeMemoriesViewModel(this);
            _overviewDocument = new NodeOverviewDocument(this);

            _openLogicDocumentCommand = new AsyncCommand(OpenLogicDocument, IoC.Get<IExceptionHandler>());

            AddContextActions();
        }

        /// <summary>
        /// While the node has no project, changes aren't forwarded. Otherwise the model's property
        /// name is raised again here, so bindings to same-named properties on this view model
        /// refresh.
        /// </summary>
        private void NodeOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (!Node.HasProject)
                return;

            NotifyOfPropertyChange(e.PropertyName);
            if (e.PropertyName == "Settings")
            {
                // Replacing Settings also re-raises NodeNumber and Name, so bindings to both
                // refresh.
                NotifyOfPropertyChange(() => NodeNumber);
                NotifyOfPropertyChange(() => Name);
            }

            if (e.PropertyName == "FrontPanelConfiguration")
            {
                // A replaced configuration needs a fresh view model; the setter then notifies
                // bindings.
                NodeFrontViewModel = new NodeFrontViewModel(Node.FrontPanelConfiguration);
            }
        }

        private void AddContextActions()
        {
            ContextActions.Add(new ContextAction(Resources.Settings, ShowSettingsDialog));

            ContextActions.Add(new ContextAction(Resources.Logic, OpenLogicDocument));
            ContextActions.Add(new ContextAction(Resources.ExportTemplate, ExportAsTemplate));

            ContextActions.Add(new ContextAction(Resources.Remove, RemoveFromLogic));

            // Only the two move actions carry an enabled-check; the other actions are always
            // offered.
            ContextActions.Add(new ContextAction(Resources.MoveNodeLeft, MoveLeft, CanMoveLeft));
            ContextActions.Add(new ContextAction(Resources.MoveNodeRight, MoveRight, CanMoveRight));
        }

        private Task OpenOverviewDocument()
        {
            return IoC.Get<IShell>().OpenDocumentAsync(OverviewDocument);
        }

        /// <summary>
        /// Swaps this node with its left neighbour in both numbering and list order. For example, a
        /// node at index 2 numbered 3, with a neighbour numbered 2, ends up numbered 2 at index 1,
        /// and the neighbour becomes 3.
        /// </summary>
        private async Task MoveLeft()
        {
            if (!CanMoveLeft())
                return;

            if (!await Project.CheckToStopOnline())
                return;

            var p = Project.Project;

            // CanMoveLeft checked the view-model list, but the move uses the model list, so this
            // relies on both lists sharing one order.
            var currentIdx = p.Nodes.IndexOf(Node);
            var prevNode = p.Nodes[currentIdx - 1];

            Node.Settings.NodeNumber -= 1;
            prevNode.Settings.NodeNumber += 1;

            // After removal the neighbour still sits at currentIdx - 1, so inserting there puts
            // this node in front of it.
            p.Nodes.Remove(Node);
            p.Nodes.Insert(currentIdx - 1, Node);
        }

        private bool CanMoveLeft()
        {
            return Project.Nodes.IndexOf(this) > 0;
        }

        private async Task MoveRight()
        {
            if (!CanMoveRight())
                return;

            if (!await Project.CheckToStopOnline())
                return;

            var p = Project.Project;

            var currentIdx = p.Nodes.IndexOf(Node);
            var nextNode = p.Nodes[currentIdx + 1];

            // Mirror of MoveLeft: this node's number goes up by one and the right neighbour's goes
            // down by one.
            Node.Settings.NodeNumber += 1;
            nextNode.Settings.NodeNumber -= 1;

            // Removal shifts the right neighbour down to currentIdx, so inserting at currentIdx +
            // 1 places this node just after it.
            p.Nodes.Remove(Node);
            p.Nodes.Insert(currentIdx + 1, Node);
        }

        private bool CanMoveRight()
        {
            return Project.Nodes.IndexOf(this) < Project.NumNodes - 1;
        }

        /// <summary>
        /// Order matters: online check, then password, then confirmation, and only an explicit Yes
        /// removes the node. The label pads the number to two digits, so node 5 shows as N05.
        /// </summary>
        private async Task RemoveFromLogic()
        {
            if (!await Project.CheckToStopOnline())
                return;

            if (!await Project.CheckPasswordToEdit())
                return;

            var result = await IoC.Get<IDialogManager>().ShowInfoMessage(
                string.Format(GarviZa.Properties.Resources.RemoveNodeQuestion, $"N{NodeNumber:d2}", Name),
                DefaultButtonType.Yes, DefaultButtonType.No);
            if (result.Result != DefaultButtonType.Yes)
                return;

            // Removes the model node from the project, then closes this node's logic editor
            // document.
            Project.Project.Nodes.Remove(Node);
            await IoC.Get<IShell>().CloseDocumentAsync(LogicEditor);
        }

        private async Task ExportAsTemplate()
        {
            if (!await Project.CheckToStopOnline())
                return;

            // Unlike settings and removal, exporting asks for no password, only the online check.
            await _dialogManager.ShowDialogAsync(new ExportNodeTemplateDialog(this));
        }

        public Task OpenLogicDocument()
        {
            // A null task from the shell becomes an InvalidOperationException instead of a null
            // return.
            return IoC.Get<IShell>().OpenDocumentAsync(LogicEditor) ?? throw new InvalidOperationException();
        }

        private async Task ShowSettingsDialog()
        {
            if (!await Project.CheckToStopOnline())
                return;

            if (!await Project.CheckPasswordToEdit())
                return;

            // Edits the model node in place through the dialog.
            await IoC.Get<IDialogManager>().ShowDialogAsync(new NodeSettingsDialog(Node));
            // Runs after the dialog closes, whatever the user chose, so the project's validity and
            // hash are recomputed.
            Project.RefreshIsValidAndSsplogSha1();
        }

        /// <summary>
        /// Returns null for a missing file, a name not ending in the case-sensitive ".smn", or any
        /// exception while reading or parsing. Only a null path throws.
        /// </summary>
        public static async Task<NodeTemplate_DTO?> CreateTemplateFromFile([NotNull] string filePath)
        {
            if (filePath == null) throw new ArgumentNullException(nameof(filePath));

            if (!File.Exists(filePath))
                return null;

            if (!filePath.EndsWith(".smn"))
                return null;

            try
            {
                var text = await File.ReadAllBytesAsync(filePath);

                return TryParseNodeAsProtobuf(text);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Tries the current protobuf format first. Only InvalidProtocolBufferException is
        /// swallowed, falling through to the legacy format; other exceptions reach the caller's
        /// catch.
        /// </summary>
        private static NodeTemplate_DTO? TryParseNodeAsProtobuf(byte[] bytes)
        {
            try
            {
                return NodeTemplate_DTO.Parser.ParseFrom(bytes);
            }
            catch (InvalidProtocolBufferException)
            {
            }

            // Bytes that fail both formats give null.
            if (!HashedMessagePackObject.TryLoad(bytes, out var hashed))
                return null;

            var mapper = IoC.Get<IMapper>();
            var anyFactory = IoC.Get<IAnyFactory>();

            Log.LogDebug("Loaded node as old hashed MsgPack. Converting to dto and base64");

            // The legacy loader expects a dictionary root; any other shape is logged and rejected.
            if (!hashed.MsgpackObject.IsDictionary)
            {
                Log.LogError("Imported MsgPackNode was not dict.");
                return null;
            }

            var oldNodeLoader =
                new OldNodeLoader(new OldProjectLoadContext(mapper, anyFactory), hashed.MsgpackObject.AsDictionary());
            // The loader fills this empty DTO in place with the old node's data.
            var nodeDto = new Node_DTO();
            oldNodeLoader.Load(nodeDto);

            // Only front panel, hardware type, logic and name go into the template. A missing
            // logic container becomes an empty one, and a null Settings would throw here and,
            // through CreateTemplateFromFile, end as null.
            return new NodeTemplate_DTO
            {
                FrontPanelConfiguration = nodeDto.FrontPanelConfiguration,
                HardwareType = nodeDto.Settings.HardwareType,
                LogicTemplate = nodeDto.LogicContainer ?? new LogicContainer_DTO(),
                Name = nodeDto.Settings.NodeName
            };
        }
    }
}
