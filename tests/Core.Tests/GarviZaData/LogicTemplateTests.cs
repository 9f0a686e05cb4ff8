using AutoMapper;
using GarviZa.Data;
using GarviZa.Data.Logic.Blocks;
using GarviZa.Data.Serialization;
using GarviZa.Data.Serialization.Logic;
using Google.Protobuf;
using Protos.GarviZa;
using Util;

namespace Core.Tests.GarviZaData;

public class LogicTemplateTests
{
    private readonly IMapper _mapper = Services.Get<IMapper>();
    private readonly ILogicBlockFactory _factory = Services.Get<ILogicBlockFactory>();

    /// <summary>
    /// Copy and paste as LogicEditorViewModel does them, through the clipboard bytes.
    /// </summary>
    [Fact]
    public void CopiedBlocksArePastedWithTheirSettingsAndInnerConnections()
    {
        var graph = Services.NewProject().Graph();
        var estop = graph.Add<EStop>();
        var and = graph.Add<AND>();
        var output = graph.Add<OSSDOutput>();
        estop.FilterOff = TypedTimeSpan.FromMilliseconds(40);
        and.NumInputs = 3;
        graph.Connect(estop.ON, and.GetInput(0));
        graph.Connect(and.Output, output.ControlInput);

        byte[] clipboard = _mapper.Map<LogicGroupTemplate_DTO>(LogicGroupTemplate.FromBlocks([estop, and], _factory)).ToByteArray();
        var stamped = _factory.Stamp(_mapper.Map<LogicGroupTemplate>(LogicGroupTemplate_DTO.Parser.ParseFrom(clipboard)));
        Assert.Empty(graph.AddGroup(stamped.Group));

        Assert.Empty(stamped.Failed);
        var pastedEstop = stamped.Group.Blocks.OfType<EStop>().Single();
        var pastedAnd = stamped.Group.Blocks.OfType<AND>().Single();
        Assert.Equal(40, pastedEstop.FilterOff.RoundedMillis);
        Assert.Equal(3, pastedAnd.NumInputs);
        Assert.Same(pastedEstop, pastedAnd.GetInput(0).Connection!.From.Block);
        Assert.Empty(pastedAnd.Output.Connections);
        Assert.Equal(5, graph.Blocks.Count());
        Assert.Same(and, output.ControlInput.Connection!.From.Block);
    }

    /// <summary>
    /// A node template (.smn) written as ExportNodeTemplateDialog writes it and imported as the
    /// project manager imports it.
    /// </summary>
    [Fact]
    public void NodeTemplateImportsAsANewNode()
    {
        var project = Services.NewProject();
        var estop = project.Graph().Add<EStop>();
        var output = project.Graph().Add<RelayOutput>();
        int pin = 0;
        foreach (var p in estop.PinCollection) p.PinNumber = pin += 2;
        project.Graph().Connect(estop.ON, output.ControlInput);
        var memory = project.Graph().Add<MemorySource>();
        project.Graph().Add<MemoryReference>().SourceMemoryGuid = memory.MemoryGuid;
        var template = new NodeTemplate_DTO
        {
            HardwareType = NodeHardwareType.S14,
            LogicTemplate = _mapper.Map<LogicContainer, LogicContainer_DTO>(project.Nodes[0].LogicContainer),
            Name = "Gate",
        };

        var node = Services.Get<IProjectConverter>().CreateNodeFromTemplate(NodeTemplate_DTO.Parser.ParseFrom(template.ToByteArray()));

        Assert.Equal(("Gate", NodeHardwareType.S14), (node.NodeName, node.Settings.HardwareType));
        Assert.Equal("Page 1", node.LogicContainer.Pages.Single().Name);
        Assert.Same(node.Blocks.OfType<EStop>().Single(), node.Blocks.OfType<RelayOutput>().Single().ControlInput.Connection!.From.Block);
        Assert.Equal(FrontPanelButton.EStop, node.FrontPanelConfiguration.BtnPos1);
        var importedMemory = node.Blocks.OfType<MemorySource>().Single().MemoryGuid;
        Assert.NotEqual(memory.MemoryGuid, importedMemory);
        Assert.Equal(importedMemory, node.Blocks.OfType<MemoryReference>().Single().SourceMemoryGuid);
    }
}
