using AutoMapper;
using Caliburn.Micro;
using Gemini.Framework.Dialogs;
using Gemini.Framework.Dialogs.NavigationDialog;
using GarviZa.Data;
using GarviZa.Modules.ProjectManager.Dialogs.NodeSettingsDialog;
using GarviZa.Properties;

namespace GarviZa.Modules.ProjectManager.Dialogs.NewNode
{
    /// <summary>
    /// Page of the add-node wizard: the settings of a new node, which Finish adds to the open
    /// project once they pass the same checks as the node settings dialog.
    /// </summary>
    public class NewNodeDialogPage1ViewModel : NavigationPage
    {
        private readonly Project _project;
        private readonly Node _node;

        public NodeSettingsViewModel NodeSettingsViewModel { get; }

        public NewNodeDialogPage1ViewModel()
        {
            _project = IoC.Get<IProjectManager>().Project!;
            _node = new Node
            {
                Settings = new NodeSettings { NodeName = Resources.NewNode, NodeNumber = _project.Nodes.Count + 1 },
                LogicContainer = new LogicContainer { Pages = { new LogicPage { Name = "Page 1" } } }
            };
            NodeSettingsViewModel = new NodeSettingsViewModel(_node, IoC.Get<IMapper>());
            NextButtonText = Resources.ButtonFinishText;
            CanProceed = true;
        }

        public override async Task<bool> OnProceeding()
        {
            if (!await NodeSettingsViewModel.HandleAccept(IoC.Get<IDialogManager>()))
                return false;
            _project.Nodes.Add(_node);
            return true;
        }
    }
}
