/*
 * Holds the editable fields of a node template (name, hardware type, description and front panel)
 * as change-notifying properties seeded from a NodeViewModel. Each setter returns early on an
 * unchanged value and otherwise raises PropertyChanged. The inspector attributes mark which
 * properties are ignored and give Name order 1 and HardwareType order 2. FrontPanel holds the
 * node's own NodeFrontViewModel reference, not a mapped copy.
 */
using Caliburn.Micro;
using Protos.GarviZa;
using GarviZa.Modules.ProjectManager;
using GarviZa.Modules.ProjectManager.NodeParts.NodeFront;
using Util.Inspection.Attributes;
using System;
using System.ComponentModel;

namespace GarviZa.Modules.ExportNodeTemplate;

public class NodeTemplateViewModel : PropertyChangedBase
{
    private bool _isNotifying;
    private string _name;
    private NodeHardwareType _hardwareType;
    private string _description;
    private NodeFrontViewModel _frontPanel;

    /// <summary>
    /// Overrides the base flag with a local field, which starts false, and keeps it out of the
    /// inspector.
    /// </summary>
    [InspectorIgnore]
    public override bool IsNotifying
    {
        get => _isNotifying;
        set
        {
            if (_isNotifying == value)
                return;

            _isNotifying = value;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(IsNotifying)));
        }
    }

    [InspectorOrder(1)]
    public string Name
    {
        get => _name;
        set
        {
            // The comparison is ordinal, so a change only in letter case still raises
            // PropertyChanged.
            if (string.Equals(_name, value, StringComparison.Ordinal))
                return;

            _name = value;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(Name)));
        }
    }

    [InspectorOrder(2)]
    public NodeHardwareType HardwareType
    {
        get => _hardwareType;
        set
        {
            if (_hardwareType == value)
                return;

            _hardwareType = value;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(HardwareType)));
        }
    }

    [PreferBigTextEditor]
    [InspectorOrder(5)]
    [InspectorIgnore]
    public string Description
    {
        get => _description;
        set
        {
            if (string.Equals(_description, value, StringComparison.Ordinal))
                return;

            _description = value;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(Description)));
        }
    }

    [InspectorIgnore]
    public NodeFrontViewModel FrontPanel
    {
        get => _frontPanel;
        set
        {
            if (Equals(_frontPanel, value))
                return;
            // Null is rejected only after the equality check, so assigning null while the field is
            // still null passes silently.
            if (value is null)
                throw new ArgumentNullException(nameof(value), $"Cannot set the value of {nameof(FrontPanel)} to null");

            _frontPanel = value;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(FrontPanel)));
        }
    }

    public NodeTemplateViewModel(NodeViewModel node)
    {
        if (node is null)
            throw new ArgumentNullException(nameof(node));

        Name = node.Name;
        // If node.NodeFrontViewModel is null here, the setter sees null equal to the unset field
        // and returns, leaving FrontPanel null instead of throwing.
        FrontPanel = node.NodeFrontViewModel;
        HardwareType = node.Node.Settings.HardwareType;
    }
}
