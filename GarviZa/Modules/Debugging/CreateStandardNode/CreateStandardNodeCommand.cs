/*
 * Debug command that turns a node file into an exported standard node. It asks for a file, builds
 * a StandardNodeDialog from it, and shows that dialog for editing. After a confirming click, it
 * writes the dialog's StandardNode_DTO as protobuf bytes to a chosen .stdnode file. Closing any
 * file dialog, cancelling the editor, or failing to import a template ends the command without
 * writing anything.
 */
using AutoMapper;
using Google.Protobuf;
using Gemini.Framework.Commands;
using Gemini.Framework.Dialogs;
using Protos.GarviZa;
using GarviZa.Data;
using GarviZa.Data.Serialization;
using GarviZa.Modules.ProjectManager;
using GarviZa.Modules.ProjectManager.NodeParts.NodeFront;
using GarviZa.Properties;
using Util;

namespace GarviZa.Modules.Debugging.CreateStandardNode;

using System;

public class CreateStandardNodeCommand: CommandDefinition
{
	public override string Name => "Create standard node";

	public class Handler: GlobalCommandHandler<CreateStandardNodeCommand>
	{
		private readonly IDialogManager _dialogManager;
		private readonly IProjectConverter _projectConverter;
		private readonly IMapper _mapper;

		public Handler(IDialogManager dialogManager, IProjectConverter projectConverter, IMapper mapper)
		{
			_dialogManager = dialogManager;
			_projectConverter = projectConverter;
			_mapper = mapper;
		}

		public override async Task Run(Command command)
		{
			FileDialogResult result = await _dialogManager.ShowLoadFileDialog(Paths.ExportedNodesFolder,
				filters: [
					new FileDialogFilter("GarviZa node template", "smn"),
					new FileDialogFilter("GarviZa standard node", "stdnode")
				]);

			if (! result.YesWasClicked)
				return;

			StandardNodeDialog templateDialog;

			// The loader is picked from the path's suffix. A .stdnode file is parsed straight into
			// a StandardNode_DTO, and any other file is loaded as a node template.
			if (result.FullPath.EndsWith("stdnode"))
			{
				var parser = StandardNode_DTO.Parser;
				
				byte[] bytes = await File.ReadAllBytesAsync(result.FullPath);

				templateDialog = new StandardNodeDialog(parser.ParseFrom(bytes));
			}
			else
			{
				// A null result means the template could not be read from the file; the user sees
				// an error message and the command stops.
				NodeTemplate_DTO? template = await NodeViewModel.CreateTemplateFromFile(result.FullPath);

				if (template == null)
				{
					await _dialogManager.ShowErrorMessage(Resources.ErrorFailedToImportNode);
					
					return;
				}
				
				// A Node is built from the template so that its front panel configuration can be
				// mapped back into the template's DTO before the dialog reads it.
				Node node = _projectConverter.CreateNodeFromTemplate(template);
				
				template.FrontPanelConfiguration = _mapper.Map<NodeFrontPanelConfiguration,
					NodeFrontPanelConfiguration_DTO>(node.FrontPanelConfiguration, new NodeFrontPanelConfiguration_DTO());

				templateDialog = new StandardNodeDialog(template);
			}

			await _dialogManager.ShowDialogAsync(templateDialog);

			// Export goes ahead only when the clicked button exists and is not a cancel button.
			// Closing the dialog with no button leaves ClickedButton null, and the command
			// returns.
			if (templateDialog.ClickedButton?.IsCancel is not false)
				return;

			// The dialog's edited name is offered as the default file name.
			result = await _dialogManager.ShowSaveFileDialog(Paths.ExportedNodesFolder, templateDialog.Params.Name, "stdnode",
				filters: [
					new FileDialogFilter("GarviZa node template", "stdnode"),
				]);

			if (! result.YesWasClicked)
				return;

			await File.WriteAllBytesAsync(result.FullPath, templateDialog.StandardNode.ToByteArray());
		}
	}
}
