/*
 * Holds the live state of one logic node while online: it takes the node's variable table, decodes
 * packed bit memory into per-variable signal states, and reflects status flag bits onto the
 * matching logic blocks. The constructor must run first. It keeps the CPU 1 variables and status
 * flag definitions sorted by bit index, builds one link view model per project node, creates one
 * stack variable evaluator per IO function block that drives stack variables, and pairs each
 * status flag with a block. After that, UpdateVarsWithAge or UpdateVarsNoAge fill InternalSignals,
 * which GetOnlineModeState reads. EvaluateStackVariables and the UpdateStatusFlag overloads push
 * derived state into the view models.
 */
using Microsoft.Extensions.Logging;

using GarviZa.Modules.LogicEditor.ViewModels;
using GarviZa.Modules.OnlineMode.Evaluators;
using GarviZa.Modules.ProjectManager;

using ELROLIA.Common.Framework;
using ELROLIA.Common.Protos.C3;
using ELROLIA.Common.Util;
using SerialNumber = Util.SerialNumber;

using Caliburn.Micro;

namespace GarviZa.Modules.OnlineMode;

public class OnlineNode : PropertyChangedBase
{
    private readonly ILogger<OnlineNode> _logger;
    private readonly NodeViewModel _node;
    /// <summary>
    /// Latest decoded state per variable. It is written only by the UpdateVars methods, so a
    /// variable stays absent until its storage kind first appears in an update.
    /// </summary>
    private readonly Dictionary<VariableDef, OnlineSignalStateV2> _internalSignals;
    private readonly List<NodeToNodeLinkViewModel> _links;
    private readonly NodeInfo _logicInfo;
    /// <summary>
    /// CPU 1 variables other than Reset, SetMask and StatusFlag storage, ordered by bit index.
    /// </summary>
    private readonly VariableDef[] _variablesCpu1;
    private readonly VariableDef[] _statusFlags;
    
    private bool _connected;
    private double _temperatureDegreesCelsius;
    private double _voltageVolts;
    private readonly VariableDef[] _stackVariables;
    private readonly List<StackVarEvaluator> _stackVarEvaluators;
    /// <summary>
    /// Pairs each status flag definition with its flag descriptor and the block that displays it.
    /// Both UpdateStatusFlag overloads look entries up here.
    /// </summary>
    private readonly List<(VariableDef def, LogicStatusFlag flag, LogicBlockViewModel block)> _statusFlagBlockMap;
    /// <summary>
    /// Flags currently shown as set on their block. Set calls skip flags already listed here, so a
    /// block is not told twice.
    /// </summary>
    private readonly List<LogicStatusFlag> _activeStatusFlags;

    /// <summary>
    /// Every accessor below throws InvalidOperationException instead of returning null. That is why
    /// the constructor assigns the backing fields before it touches these properties.
    /// </summary>
    public NodeViewModel Node => _node ?? throw new InvalidOperationException();

    public SerialNumber ID => Node.IDNumber;

    public ProjectViewModel Project => Node.Project ?? throw new InvalidOperationException();

    public Dictionary<VariableDef, OnlineSignalStateV2> InternalSignals =>
        _internalSignals ?? throw new InvalidOperationException();

    public List<NodeToNodeLinkViewModel> Links => _links ?? throw new InvalidOperationException();

    public NodeInfo LogicInfo => _logicInfo ?? throw new InvalidOperationException();

    public VariableDef[] VariablesCPU1 => _variablesCpu1 ?? throw new InvalidOperationException();

    public VariableDef[] StatusFlags => _statusFlags ?? throw new InvalidOperationException();

    public bool Connected
    {
        get => _connected;
        set
        {
            // The change notification is raised only when the value actually differs, so repeated
            // identical updates cause no UI refresh.
            if (_connected == value)
            {
                return;
            }
            _connected = value;
            NotifyOfPropertyChange();
        }
    }

    public int NodeIndex => LogicInfo.NodeIdx;

    public double TemperatureDegreesCelsius
    {
        get => _temperatureDegreesCelsius;
        set
        {
            if (_temperatureDegreesCelsius == value)
            {
                return;
            }
            _temperatureDegreesCelsius = value;
            NotifyOfPropertyChange();
        }
    }

    public double VoltageVolts
    {
        get => _voltageVolts;
        set
        {
            if (_voltageVolts == value)
            {
                return;
            }
            _voltageVolts = value;
            NotifyOfPropertyChange();
        }
    }

    public VariableDef[] StackVariables => _stackVariables ?? throw new InvalidOperationException();

    public List<StackVarEvaluator> StackVarEvaluators => _stackVarEvaluators ?? throw new InvalidOperationException();

    public List<(VariableDef def, LogicStatusFlag flag, LogicBlockViewModel block)> StatusFlagBlockMap =>
        _statusFlagBlockMap ?? throw new InvalidOperationException();

    public List<LogicStatusFlag> ActiveStatusFlags => _activeStatusFlags ?? throw new InvalidOperationException();

    public OnlineNode(NodeViewModel node, NodeInfo logicInfo)
    {
        if (node == null) throw new ArgumentNullException(nameof(node));
        if (logicInfo == null) throw new ArgumentNullException(nameof(logicInfo));

        // The collections are created before _node and _logicInfo are set, and those two are set
        // before the queries below, because the properties used there throw on null fields.
        _logger = Logging.GetLogger<OnlineNode>();

        _internalSignals = new Dictionary<VariableDef, OnlineSignalStateV2>();
        _links = new List<NodeToNodeLinkViewModel>();
        _stackVariables = [];
        _stackVarEvaluators = new List<StackVarEvaluator>();
        _statusFlagBlockMap = new List<(VariableDef def, LogicStatusFlag flag, LogicBlockViewModel block)>();
        _activeStatusFlags = new List<LogicStatusFlag>();

        _node = node;
        _logicInfo = logicInfo;

        _variablesCpu1 = LogicInfo.Variables
        .Where(v => v.Cpu == VariableDef.Types.CPU._1 && v.Storage is not VariableDef.Types.STORAGE.Reset and
            not VariableDef.Types.STORAGE.SetMask and
            not VariableDef.Types.STORAGE.StatusFlag)
        .OrderBy(v => v.BitIdx)
        .ToArray();

        _statusFlags = LogicInfo.Variables
        .Where(v => v.Cpu == VariableDef.Types.CPU._1 && v.Storage == VariableDef.Types.STORAGE.StatusFlag)
        .OrderBy(v => v.BitIdx)
        .ToArray();

        if (StatusFlags.Any())
        {
            StatusFlags.Min(v => v.BitIdx);
        }

        // One link per project node, ordered by node index, each connecting that node to this one.
        // Project throws if the node has no project.
        foreach (var otherNode in Project.Nodes.OrderBy(n => n.NodeIndex))
        {
            Links.Add(new NodeToNodeLinkViewModel(otherNode.NodeIndex, Node.NodeIndex)
            {
                RadioFrameTime = Project.Project.RadioFrameTimeV07Small,
                RadioTimeout = Project.Project.Settings.CommunicationTimeout.TotalMilliseconds
            });
        }

        _stackVariables = VariablesCPU1.Where(v => v.Storage is VariableDef.Types.STORAGE.StackVariable).ToArray();
        foreach (var blockDef in LogicInfo.IoFunctionBlocks)
        {
            // A block gets an evaluator only if some stack variable is among its output names. The
            // Equals check keeps it to one evaluator for each block definition.
            var stackVars = StackVariables.Where(v => blockDef.OutputVars.Contains(v.Name)).ToArray();
            if (stackVars.Any() && !StackVarEvaluators.Any(e => e.BlockDef.Equals(blockDef)))
            {
                var evaluator = StackVarEvaluator.Create(this, blockDef, stackVars);
                StackVarEvaluators.Add(evaluator);
            }
        }

        // Sort based on GraphLevel
        StackVarEvaluators.Sort((s1, s2) => s1.BlockDef.GraphLevel - s2.BlockDef.GraphLevel);

        // Map statusFlags to LogicBlockViewModels
        foreach (var logicStatusFlag in logicInfo.StatusFlags)
        {
            // This is a hack, but we only really need the block name
            // split[0]: board.block.flag | split[1]: block.flag
            var blockName = logicStatusFlag.BlockName.Split('.')[1];
            // A block whose SignalName equals the name is preferred. Otherwise names are matched as
            // substrings in either direction and the first block found wins.
            var block = node.BlockViewModels.FirstOrDefault(b => b.UnderlyingLogicBlock.SignalName == blockName)
            ?? node.BlockViewModels.FirstOrDefault(b =>
            b.UnderlyingLogicBlock.SignalName.Contains(blockName) || blockName.Contains(b.UnderlyingLogicBlock.SignalName));

            // An unmatched flag is logged and skipped, so it never enters StatusFlagBlockMap and
            // later updates for it are ignored.
            if (block == null)
            {
                _logger.LogError("Couldn't find block for status flag {name}", logicStatusFlag.BlockName);
                continue;
            }

            // The definition name is the full block name joined to the flag name, and it must
            // match a StatusFlag-storage variable exactly.
            var sfName = $"{logicStatusFlag.BlockName}.{logicStatusFlag.Name}";
            var sfDef = StatusFlags.FirstOrDefault(v => v.Name == sfName);
            if (sfDef == null)
            {
                _logger.LogError("Couldn't find status flag {name}", sfName);
                continue;
            }

            // Map status flags to BlockViewModels
            StatusFlagBlockMap.Add((sfDef, logicStatusFlag, block));
        }
    }

    /// <summary>
    /// Upper end of the integer range a one-byte non-linear code stands for. Codes below 32 map to
    /// themselves. Otherwise the high nibble is the exponent and the low nibble extends an implicit
    /// 16. For example, 0x25 gives exponent 2 and mantissa 5: (21&lt;&lt;1) + (1&lt;&lt;1) - 1 =
    /// 43.
    /// </summary>
    private static int NonLinearToIntMax(byte nl)
    {
        if (nl < 32) return nl;

        var exp = nl >> 4;
        var mantissa = nl & 0x0F;

        return ((16 + mantissa) << (exp - 1)) + (1 << (exp - 1)) - 1;
    }

    /// <summary>
    /// Lower end of the same range. 0x25 gives 21&lt;&lt;1 = 42, so the code covers 42 to 43, and
    /// each range spans 2^(exp-1) values. 0x30 gives 64.
    /// </summary>
    private static int NonLinearToIntMin(byte nl)
    {
        if (nl < 32) return nl;

        var exp = nl >> 4;
        var mantissa = nl & 0x0F;

        return (16 + mantissa) << (exp - 1);
    }

    /// <summary>
    /// Reads a single bit from the storage memory.
    /// Used for data with age field.
    /// </summary>
    private static OnlineSignalStateV2 GetBitU8WithAge(Span<(byte value, long age)> storage, int bitIndex)
    {
        // The byte is bitIndex/8 and the bit within it is bitIndex%8, least significant first. Bit
        // 11 tests byte 1 with mask 8. The age stored with that byte becomes the signal's age.
        var (value, age) = storage[bitIndex / 8];
        return new OnlineSignalStateV2((value & (1 << (bitIndex % 8))) != 0, VariableDef.Types.DataType.U8, age);
    }

    /// <summary>
    /// Reads a single bit from the storage memory.
    /// Used for data without age field.
    /// </summary>
    private static OnlineSignalStateV2 GetBitU8NoAge(Span<byte> storage, int bitIndex)
    {
        // Uses the same bit addressing, but the state carries no age.
        return new OnlineSignalStateV2((storage[bitIndex / 8] & (1 << (bitIndex % 8))) != 0, VariableDef.Types.DataType.U8, null);
    }

    public void UpdateVarsWithAge(Dictionary<VariableDef.Types.STORAGE, Memory<(byte value, long age)>> storage)
    {
        if (storage == null) throw new ArgumentNullException(nameof(storage));
        // Only variables whose storage kind is a key in the dictionary are refreshed; the rest
        // keep their previous state. Each BitIdx/8 must fall inside that storage's span.
        foreach (var variable in VariablesCPU1)
        {
            if (storage.TryGetValue(variable.Storage, out var v))
            {
                InternalSignals[variable] = GetBitU8WithAge(v.Span, variable.BitIdx);
            }
        }
    }

    public void UpdateVarsNoAge(Dictionary<VariableDef.Types.STORAGE, Memory<byte>> storage)
    {
        if (storage == null) throw new ArgumentNullException(nameof(storage));
        foreach (var variable in VariablesCPU1)
        {
            if (storage.TryGetValue(variable.Storage, out var v))
            {
                InternalSignals[variable] = GetBitU8NoAge(v.Span, variable.BitIdx);
            }
        }
    }

    /// <summary>
    /// Reads each status flag's bit straight from the given byte span, not from InternalSignals,
    /// and forwards it to the definition-based UpdateStatusFlag.
    /// </summary>
    public void UpdateStatusFlagsFromInternalSignals(Span<byte> internalSignals)
    {
        foreach (var flag in StatusFlags)
        {
            var state = GetBitU8NoAge(internalSignals, flag.BitIdx);
            UpdateStatusFlag(flag, state);
        }
    }

    public OnlineSignalStateV2 GetOnlineModeState(VariableDef variable)
    {
        if (variable == null) throw new ArgumentNullException(nameof(variable));
        // A variable never decoded yet comes back with a null value, its own data type and age 0.
        if (InternalSignals.TryGetValue(variable, out var state))
        {
            return state;
        }

        return new OnlineSignalStateV2(null, variable.DataTyp, 0);
    }

    public OnlineSignalStateV2 GetOnlineModeState(string signalName)
    {
        // While disconnected, or for a null name, the result is a null I16 state with age 0,
        // whatever the stored signals hold.
        if (!Connected)
        {
            return new OnlineSignalStateV2(null, VariableDef.Types.DataType.I16, 0);
        }

        if (signalName == null)
        {
            return new OnlineSignalStateV2(null, VariableDef.Types.DataType.I16, 0);
        }

        // The names "0" and "1" are constant signals and return fixed boolean states with no age.
        if (signalName == "0")
        {
            return new OnlineSignalStateV2(false, VariableDef.Types.DataType.U8, null);
        }
        else if (signalName == "1")
        {
            return new OnlineSignalStateV2(true, VariableDef.Types.DataType.U8, null);
        }

        // When several variables share the name, an Input-storage variable is preferred over any
        // other storage kind.
        var variable = VariablesCPU1.FirstOrDefault(v => v.Storage == VariableDef.Types.STORAGE.Input && v.Name == signalName)
        ?? VariablesCPU1.FirstOrDefault(v => v.Name == signalName);

        if (variable == null) return new OnlineSignalStateV2(null, VariableDef.Types.DataType.I16, 0);
        return GetOnlineModeState(variable);
    }

    public void EvaluateStackVariables()
    {
        foreach (var evaluator in StackVarEvaluators)
        {
            // Runs in the GraphLevel order set by the constructor.
            evaluator.Evaluate();
        }
    }

    public void UpdateStatusFlag(LogicStatusFlag logicStatusFlag, bool set)
    {
        if (logicStatusFlag == null) throw new ArgumentNullException(nameof(logicStatusFlag));
        
        // Matches by reference against the stored descriptor. When nothing matches, FirstOrDefault
        // yields a default tuple whose block is null, so the call does nothing.
        var vfb = StatusFlagBlockMap.FirstOrDefault(vfb => ReferenceEquals(logicStatusFlag, vfb.flag));
        var flag = vfb.flag;
        var block = vfb.block;
        if (block == null) return;
        
        // Both setting and clearing check ActiveStatusFlags first, so the block only hears about
        // real transitions.
        if (set)
        {
            if (!ActiveStatusFlags.Contains(flag))
            {
                ActiveStatusFlags.Add(flag);
                block.SetOnlineStatusFlag(flag);
            }
            return;
        }

        if (ActiveStatusFlags.Contains(flag))
        {
            ActiveStatusFlags.Remove(flag);
            block.ClearOnlineStatusFlag(flag);
        }
    }

    public void UpdateStatusFlag(VariableDef def, OnlineSignalStateV2 s)
    {
        if (def == null) throw new ArgumentNullException(nameof(def));
        
        // Lookup is by definition reference. An unknown definition gives a default tuple with a
        // null block, and the method returns.
        var vfb = StatusFlagBlockMap.FirstOrDefault(vfb => ReferenceEquals(def, vfb.def));
        var flag = vfb.flag;
        var block = vfb.block;
        if (block == null) return;

        
        if (s.AsBool)
        {
            if (ActiveStatusFlags.Contains(flag)) return;
            ActiveStatusFlags.Add(flag);
            block.SetOnlineStatusFlag(flag);
            return;
        }
        
        // Unlike the other overload, a false state always calls ClearOnlineStatusFlag, even when
        // the flag was not active.
        ActiveStatusFlags.Remove(flag);
        block.ClearOnlineStatusFlag(flag);
    }
}
