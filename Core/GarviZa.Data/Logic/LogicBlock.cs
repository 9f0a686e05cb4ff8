using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using ELROLIA.Common.Firmware.Sl3;
using GarviZa.Data.Logic.Exceptions;
using Microsoft.Extensions.Logging;
using Util;
using Util.Serialization.Attributes;
using Util.Serialization.Mapping;

namespace GarviZa.Data.Logic;

/// <summary>
/// Node of the logic graph: owns its input and output connectors, its signal name and position,
/// and raises PropertyChanged plus the graph's LogicChanged for edits of its settings.
/// </summary>
public abstract class LogicBlock : INotifyPropertyChanged
{
    protected ILogger _logger => ELROLIA.Common.Framework.Logging.GetLogger(GetType());

    private readonly List<InputConnector> _inputs = [];
    private readonly List<OutputConnector> _outputs = [];
    private LogicGraph? _graph;
    private double _x;
    private double _y;
    private string _displayName = "";

    public event PropertyChangedEventHandler? PropertyChanged;

    /// <summary>
    /// The GUID of the block type's AnyMap attribute, the same one its saved data carries.
    /// </summary>
    public Guid TypeGuid => GetType().GetCustomAttribute<AnyMapAttribute>()?.Guid ?? Guid.Empty;

    [Browsable(false)]
    public double X
    {
        get => _x;
        set
        {
            if (_x == value) return;
            _x = value;
            OnPropertyChanged(nameof(X));
        }
    }

    [Browsable(false)]
    public double Y
    {
        get => _y;
        set
        {
            if (_y == value) return;
            _y = value;
            OnPropertyChanged(nameof(Y));
        }
    }

    public virtual string DisplayName
    {
        get => _displayName;
        set
        {
            if (string.Equals(_displayName, value, StringComparison.Ordinal)) return;
            _displayName = value;
            OnPropertyChanged(nameof(DisplayName));
        }
    }

    /// <summary>
    /// Name of this block's variable in the generated logic, set by Project.RefreshSignalNames.
    /// </summary>
    public string SignalName { get; private set; } = "";

    /// <summary>
    /// Stem of the signal name; RefreshSignalNames appends a running number, e.g. "delay_3".
    /// </summary>
    public virtual string SignalNameGenerator => GetType().Name.ToLowerInvariant();

    /// <summary>
    /// Unsafe when any enabled input, or any input feeding an output across the graph, is unsafe.
    /// </summary>
    public virtual Safeness Safeness =>
        EnabledInputs.Concat(EnabledOutputs.SelectMany(GetInputsConnectedToOutput)).Any(i => i.Safeness == Safeness.Unsafe)
            ? Safeness.Unsafe
            : Safeness.Safe;

    public bool IsSafe => Safeness == Safeness.Safe;

    /// <summary>
    /// Reaction time this block adds to a path, in milliseconds.
    /// </summary>
    public virtual int ReactionTime => 0;

    public LogicGraph? Graph
    {
        get => _graph;
        internal set
        {
            if (Equals(_graph, value)) return;
            _graph = value;
            OnGraphChanged();
        }
    }

    public Node? Node => Graph?.Node;

    public Project? Project => Graph?.Project;

    public IEnumerable<InputConnector> AllInputs => _inputs.AsReadOnly();
    public IEnumerable<OutputConnector> AllOutputs => _outputs.AsReadOnly();
    public IEnumerable<InputConnector> EnabledInputs => _inputs.Where(i => i.IsEnabled);
    public IEnumerable<OutputConnector> EnabledOutputs => _outputs.Where(o => o.IsEnabled);

    /// <summary>
    /// Every connection of every connector, inputs first.
    /// </summary>
    public IEnumerable<LogicConnection> Connections =>
        _inputs.SelectMany(i => i.Connections).Concat(_outputs.SelectMany(o => o.Connections));

    public bool HasInput(int id) => _inputs.Any(i => i.ID == id);
    public bool HasOutput(int id) => _outputs.Any(o => o.ID == id);
    public InputConnector GetInput(int id) => _inputs.Single(i => i.ID == id);
    public OutputConnector GetOutput(int id) => _outputs.Single(o => o.ID == id);
    public OutputConnector? GetOutput(string name) => _outputs.FirstOrDefault(o => o.Name == name);

    /// <summary>
    /// Sets the signal name and names the outputs after it; raises no LogicChanged, since names
    /// are refreshed on every validation.
    /// </summary>
    public void SetSignalName(string signalName)
    {
        SignalName = signalName ?? throw new ArgumentNullException(nameof(signalName));
        UpdateOutputSignalNames();
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(SignalName)));
    }

    /// <summary>
    /// Each output reads "{MyVarClass}.{SignalName}" plus ".{SubSignalName}" when it has one, e.g.
    /// "var.delay_3.error".
    /// </summary>
    public virtual void UpdateOutputSignalNames()
    {
        foreach (var output in _outputs)
        {
            output.SignalName = OutputSignalName(output, output.SubSignalName);
            output.Signal = new LogicSignal(this, output.SignalName, output.SignalType, output.Safeness);
        }
    }

    /// <summary>
    /// As UpdateOutputSignalNames, with the V06 sub-signal names.
    /// </summary>
    public virtual void UpdateOutputSignalNamesV06()
    {
        foreach (var output in _outputs)
            output.SignalName = OutputSignalName(output, output.SubSignalNameV06);
    }

    private string OutputSignalName(OutputConnector output, string? subSignalName) =>
        $"{output.MyVarClass}.{SignalName}" + (string.IsNullOrEmpty(subSignalName) ? "" : "." + subSignalName);

    /// <summary>
    /// Blocks without their own generation cannot be compiled; the error names the block type.
    /// </summary>
    public virtual void GenerateSl3(Sl3Doc doc, Sl3Node node)
    {
        throw new SsplogException(this, $"{GetType().Name} cannot be compiled.");
    }

    /// <summary>
    /// The type GUID followed by the saved settings of every level of the block's class, in the
    /// invariant culture.
    /// </summary>
    public virtual byte[] GetHashDataThisBlock()
    {
        var data = new List<byte>(TypeGuid.ToByteArray());
        for (var type = GetType(); type != typeof(LogicBlock) && type != null; type = type.BaseType)
        {
            foreach (var property in MapperProfile.GetPropertiesThatShouldBeSaved(type).OrderBy(p => p.Name, StringComparer.Ordinal))
                data.AddRange(Encoding.UTF8.GetBytes($"{property.Name}={Convert.ToString(property.GetValue(this), CultureInfo.InvariantCulture)};"));
        }
        return data.ToArray();
    }

    public virtual SafeHashCode AddToHash(SafeHashCode hash)
    {
        return hash.Add(GetHashDataThisBlock());
    }

    public int GetHash() => AddToHash(new SafeHashCode()).ToHashCode();

    /// <summary>
    /// Depth of the block behind the input blocks: one more than its deepest source. A stored -1
    /// marks a block being visited, so meeting it again means a loop.
    /// </summary>
    public virtual int GetLevel(Dictionary<LogicBlock, int> result, OutputConnector? fromConnector = null)
    {
        if (result == null) throw new ArgumentNullException(nameof(result));
        if (result.TryGetValue(this, out var level))
        {
            if (level < 0) throw new GraphStateException("loop");
            return level;
        }

        result[this] = -1;
        level = 0;
        foreach (var source in EnabledInputs.Select(i => i.Connection?.From).OfType<OutputConnector>())
            level = Math.Max(level, source.Block.GetLevel(result, source) + 1);
        return result[this] = level;
    }

    /// <summary>
    /// The outputs whose value depends on the given input; by default every enabled output.
    /// </summary>
    public virtual IEnumerable<OutputConnector> GetOutputsConnectedToInput(InputConnector input) => EnabledOutputs;

    /// <summary>
    /// The inputs the given output depends on; by default every enabled input.
    /// </summary>
    public virtual IEnumerable<InputConnector> GetInputsConnectedToOutput(OutputConnector output) => EnabledInputs;

    protected InputConnector AddInput(string name = "", int? id = null, NoConnectionValidation noConnectionValidation = NoConnectionValidation.Error, Safeness? defaultSafeness = null, Safeness? actualSafeness = null)
    {
        return AddInput(new InputConnector(this, name, id ?? _inputs.Count, defaultSafeness, actualSafeness) { NoConnectionValidation = noConnectionValidation });
    }

    protected T AddInput<T>(T input) where T : InputConnector
    {
        _inputs.Add(input);
        return input;
    }

    protected OutputConnector AddOutput(string name = "", int? id = null, NoConnectionValidation ConnectionValidation = NoConnectionValidation.Warning, Safeness? DefaultSafeness = null)
    {
        return AddOutput(new OutputConnector(this, name, id ?? _outputs.Count) { NoConnectionValidation = ConnectionValidation, DefaultSafeness = DefaultSafeness });
    }

    protected T AddOutput<T>(T output) where T : OutputConnector
    {
        output.Safeness = output.DefaultSafeness ?? Safeness.Safe;
        _outputs.Add(output);
        return output;
    }

    /// <summary>
    /// A connector is disconnected before it is disabled, since a disabled connector holds no
    /// connections.
    /// </summary>
    protected void SetConnectorEnabled(Connector connector, bool enabled)
    {
        if (!enabled)
        {
            foreach (var connection in connector.Connections.ToList())
                Graph?.Disconnect(connection);
        }
        connector.IsEnabled = enabled;
        if (Graph != null)
        {
            foreach (var output in EnabledOutputs)
                Graph.PropagateSafenessForward(output);
        }
    }

    /// <summary>
    /// Removes the connection between the two connectors, if there is one.
    /// </summary>
    protected void DisconnectInternal(InputConnector input, OutputConnector output)
    {
        foreach (var connection in input.Connections.Where(c => c.From == output).ToList())
            Graph?.Disconnect(connection);
    }

    /// <summary>
    /// Called after the block joined or left a graph.
    /// </summary>
    protected virtual void OnGraphChanged()
    {
    }

    /// <summary>
    /// Whether a change of the property is a change of the logic; moving a block is not.
    /// </summary>
    protected virtual bool ShouldRaiseLogicChanged(string propertyName) => propertyName is not (nameof(X) or nameof(Y));

    protected virtual void OnPropertyChanged([CallerMemberName] string? propertyName = null)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        if (propertyName != null && ShouldRaiseLogicChanged(propertyName))
            RaiseLogicChanged();
    }

    protected void NotifyLogicChanged(string propertyName) => OnPropertyChanged(propertyName);

    protected void SetPropertyWithModification<T>(ref T field, T value, string propertyName)
    {
        if (EqualityComparer<T>.Default.Equals(field, value)) return;
        field = value;
        OnPropertyChanged(propertyName);
    }

    protected void RaiseLogicChanged() => Graph?.RaiseLogicChanged();
}
