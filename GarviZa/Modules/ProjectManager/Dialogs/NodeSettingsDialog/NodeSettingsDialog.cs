/*
 * Shows a node's settings in a dialog with OK and Cancel buttons. A settings view model is built
 * from the node and the shared mapper, and an accepting button press is passed to that view model
 * before the dialog's base handling runs. If the view model refuses the accept, the base handler
 * is skipped and false is returned.
 */
using System.Threading.Tasks;
using AutoMapper;
using Caliburn.Micro;
using GarviZa.Data;
using Gemini.Framework.Dialogs;

namespace GarviZa.Modules.ProjectManager.Dialogs.NodeSettingsDialog;

public class NodeSettingsDialog : DialogBase
{
    private readonly IDialogManager _dialogManager;
    private readonly Node _node;
    private readonly NodeSettingsViewModel _nodeSettingsViewModel;

    public NodeSettingsViewModel NodeSettingsViewModel => _nodeSettingsViewModel;

    public NodeSettingsDialog(Node node)
    {
        _dialogManager = IoC.Get<IDialogManager>();
        _node = node;
        var mapper = IoC.Get<IMapper>();

        DisplayName = Properties.Resources.NodeSettings;

        _nodeSettingsViewModel = new NodeSettingsViewModel(_node, mapper);
        // Offers the networks of the node's own project; a node not yet added to one has none.
        if (node.HasProject)
            NodeSettingsViewModel.InspectCANNetworks(node.Project.CANNetworks.Networks);

        BottomButtons.Add(new DefaultButton(DefaultButtonType.OK) { IsDefault = true });
        BottomButtons.Add(new DefaultButton(DefaultButtonType.Cancel) { IsCancel = true });
    }

    protected override async Task<bool> ButtonClickedHandlerAsync(DialogButtonBase button)
    {
        if (!button.IsAccept)
            return await base.ButtonClickedHandlerAsync(button);

        // The dialog manager is passed in for HandleAccept to use. A false result returns at once
        // without reaching the base handler.
        var res = await NodeSettingsViewModel.HandleAccept(_dialogManager);
        return res ? await base.ButtonClickedHandlerAsync(button) : res;
    }
}
