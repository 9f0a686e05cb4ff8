/*
 * Lets the user edit a template derived from one node and save it as a protobuf file. The
 * constructor wraps the node in a NodeTemplateViewModel. It also builds a separate
 * NodeFrontViewModel around a newly mapped front-panel configuration, and points one inspector at
 * the template and another at that configuration. On Export, the configuration is validated and
 * combined with the template's name and hardware type and the node's mapped logic container into a
 * NodeTemplate_DTO. That DTO is written to a file the user picks.
 */
using AutoMapper;
using Caliburn.Micro;
using Gemini.Framework.Dialogs;
using Gemini.Framework.Inspector;
using Google.Protobuf;
using Protos.GarviZa;
using GarviZa.Data;
using GarviZa.Modules.ProjectManager;
using GarviZa.Modules.ProjectManager.NodeParts.NodeFront;
using System;
using System.ComponentModel;
using System.IO;
using System.Threading.Tasks;
using Util;

namespace GarviZa.Modules.ExportNodeTemplate;

public class ExportNodeTemplateDialog : DialogBase
{
    private readonly IMapper _mapper;
    private readonly IDialogManager _dialogManager;

    private readonly NodeViewModel _node;
    private readonly InspectorViewModel _inspector;
    private readonly NodeTemplateViewModel _template;
    private NodeFrontViewModel _frontPanel;
    private readonly InspectorViewModel _frontPanelInspector;

    public InspectorViewModel Inspector => _inspector;

    public NodeTemplateViewModel Template => _template;

    public NodeFrontViewModel FrontPanel
    {
        get => _frontPanel;
        set
        {
            // The equality check comes before the null check, so setting null while the field is
            // already null returns without throwing.
            if (Equals(_frontPanel, value))
                return;
            if (value is null)
                throw new ArgumentNullException(nameof(value), $"Cannot set the value of {nameof(FrontPanel)} to null");

            _frontPanel = value;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(FrontPanel)));
        }
    }

    public InspectorViewModel FrontPanelInspector => _frontPanelInspector;

    public ExportNodeTemplateDialog(NodeViewModel node)
    {
        if (node is null)
            throw new ArgumentNullException(nameof(node));

        _mapper = IoC.Get<IMapper>();
        _dialogManager = IoC.Get<IDialogManager>();
        _node = node;

        BottomButtons.Add(new DialogButtonBase { IsDefault = true, Text = "Export" });
        BottomButtons.Add(new CancelButton());

        _template = new NodeTemplateViewModel(node);
        // Map with one argument creates a new destination object, so the front-panel inspector
        // edits that instance, not the one held by Template.FrontPanel. FrontPanel must be set
        // here, before FrontPanelInspector inspects it.
        FrontPanel = new NodeFrontViewModel(_mapper.Map<NodeFrontPanelConfiguration, NodeFrontPanelConfiguration>(Template.FrontPanel.NodeFrontPanel));
        _inspector = new InspectorViewModel();
        Inspector.Inspect(Template);
        _frontPanelInspector = new InspectorViewModel();
        FrontPanelInspector.Inspect(FrontPanel.NodeFrontPanel);
    }

    /// <summary>
    /// Cancel goes straight to the base handler; every other button runs the export path.
    /// </summary>
    protected override async Task<bool> ButtonClickedHandlerAsync(DialogButtonBase button)
    {
        if (button.IsCancel)
            return await base.ButtonClickedHandlerAsync(button);

        // Validate yields a message or null. A message is shown, and the method returns false
        // without building or writing anything.
        var validationError = FrontPanel.NodeFrontPanel.Validate();
        if (validationError is not null)
        {
            await IoC.Get<IDialogManager>().ShowErrorMessage(validationError);
            return false;
        }

        // Template.Description is not carried into the DTO.
        var template = new NodeTemplate_DTO
        {
            FrontPanelConfiguration = _mapper.Map<NodeFrontPanelConfiguration, NodeFrontPanelConfiguration_DTO>(FrontPanel.NodeFrontPanel),
            HardwareType = Template.HardwareType,
            LogicTemplate = _mapper.Map<LogicContainer, LogicContainer_DTO>(_node.Node.LogicContainer),
            Name = Template.Name,
        };
        // The save dialog opens in Paths.ExportedNodesFolder with the template name as the
        // suggested file name and the smn extension.
        var fileDialogResult = await _dialogManager.ShowSaveFileDialog(Paths.ExportedNodesFolder, template.Name, "smn", new FileDialogFilter("GarviZa node template", "smn"));
        // When the user cancels the save dialog, the method returns true without writing a file or
        // calling the base handler.
        if (!fileDialogResult.YesWasClicked)
            return true;

        // ToByteArray gives the protobuf binary encoding of the DTO, and WriteAllBytesAsync
        // creates or overwrites the file at the chosen path.
        await File.WriteAllBytesAsync(fileDialogResult.FullPath, template.ToByteArray());
        return await base.ButtonClickedHandlerAsync(button);
    }
}
