/*
 * Defines an input block that reads a link-ok flag for a chosen communication interface and memory
 * group, and exposes it as one boolean output. The Interface and MemoryGroupIndex settings notify
 * only on real changes, and LinkOkValidator checks how they combine. GenerateSl3 maps the
 * interface to its SL3 keyword, emits a read into a stack variable, and then emits a bool read of
 * that variable.
 */
using System;
using Protos.GarviZa;
using GarviZa.Data.Validation;
using ELROLIA.Common.Firmware.Sl3;
using JetBrains.Annotations;
using Util.Inspection.Attributes;
using Util.Serialization.Attributes;

namespace GarviZa.Data.Logic.Blocks;

[UsedImplicitly]
[AnyMap("d98a5440-f27c-42b8-afd0-8b6cd2cae906", typeof(LinkOk_DTO))]
public class LinkOk : LogicBlock, ILogicInput
{
    /// <summary>
    /// New blocks default to Radio.
    /// </summary>
    private CommunicationInterface _interface = CommunicationInterface.Radio;

    private readonly OutputConnector _output;

    public OutputConnector Output => _output;

    [InspectorExcept(CommunicationInterface.Undefined)]
    public CommunicationInterface Interface
    {
        get => _interface;
        set
        {
            if (_interface == value)
                return;
            _interface = value;
            OnPropertyChanged(nameof(Interface));
        }
    }

    private int _memoryGroupIndex;

    /// <summary>
    /// The editor allows 0 to 63, but LinkOkValidator flags 16 and above for Radio and Gateway.
    /// </summary>
    [InspectorListRangeEditor(0, 63)]
    public int MemoryGroupIndex
    {
        get => _memoryGroupIndex;
        set
        {
            if (_memoryGroupIndex == value)
                return;
            _memoryGroupIndex = value;
            OnPropertyChanged(nameof(MemoryGroupIndex));
        }
    }

    public LinkOk()
    {
        _output = AddOutput(string.Empty, 0, NoConnectionValidation.Warning);
    }

    public override void GenerateSl3(Sl3Doc doc, Sl3Node node)
    {
        if (doc == null)
            throw new ArgumentNullException(nameof(doc), "[NullGuard] doc is null.");
        if (node == null)
            throw new ArgumentNullException(nameof(node), "[NullGuard] node is null.");
        string str;
        // Undefined is written as radio, the same as Radio, and Gateway is written as gbc. Any
        // value outside the listed cases throws SsplogException.
        switch (Interface)
        {
        case CommunicationInterface.Undefined:
            str = "radio";
            break;
        case CommunicationInterface.Radio:
            str = "radio";
            break;
        case CommunicationInterface.Simplecan:
            str = "simplecan";
            break;
        case CommunicationInterface.Gateway:
            str = "gbc";
            break;
        default:
            throw new SsplogException(this, "LinkOK specified unknown interface.");
        }
        // The first line stores the raw read under SignalName_stack, and the second converts it to
        // a bool under SignalName. For SignalName l1 on Gateway group 2, the first line is
        // var.l1_stack = read_linkok() | interface=gbc, group=2.
        node.Logic.Add($"var.{SignalName}_stack = read_linkok() | interface={str}, group={MemoryGroupIndex}");
        node.Logic.Add($"var.{SignalName} = read_glb(i=var.{SignalName}_stack) | type=bool");
    }
}
