/*
 * Maps one node of a YAML document through YamlDotNet aliases, which give the exact snake_case
 * keys. A node carries its type, index, GUI number, named I/O entries, global memories, a
 * simple_can section, three string lists and a node_parameters block with defaults. The five I/O
 * classes defined here derive from an empty abstract base, and each reports a fixed value under
 * its type key. Reference members start non-null and refuse null on set, except the back-reference
 * to the owning document, which is never serialized.
 */
using YamlDotNet.Serialization;
using System.Collections.Generic;

namespace Util.c2
{
    [NullGuard.NullGuard(NullGuard.ValidationFlags.All)]
    public class Ssplog2Yaml_Node
    {
        /// <summary>
        /// Back-reference to the owning document, kept out of YAML. Unlike every other reference
        /// field here, it starts null, so reading Doc before it is assigned throws
        /// InvalidOperationException.
        /// </summary>
        [YamlIgnore]
        public Ssplog2Yaml_Doc Doc { get { return _doc ?? throw new System.InvalidOperationException(); } set { _doc = value ?? throw new System.ArgumentNullException(nameof(value)); } }

        [YamlMember(Alias = "type")]
        public Ssplog2Yaml_NodeType NodeType { get; set; }

        [YamlMember(Alias = "node_idx", ApplyNamingConventions = false)]
        public int NodeIndex { get; set; }
        
        [YamlMember(Alias = "node_gui_nr", ApplyNamingConventions = false)]
        public int NodeGuiNumber { get; set; }

        /// <summary>
        /// Values are typed as the abstract Ssplog2Yaml_IO, so entries hold instances of the input
        /// and output subclasses below.
        /// </summary>
        [YamlMember(Alias = "io")]
        public Dictionary<string, Ssplog2Yaml_IO> IO { get { return _io ?? throw new System.InvalidOperationException(); } set { _io = value ?? throw new System.ArgumentNullException(nameof(value)); } }
        
        [YamlMember(Alias = "memories")]
        public Dictionary<string, Ssplog2Yaml_GlobalMemory> Memories { get { return _memories ?? throw new System.InvalidOperationException(); } set { _memories = value ?? throw new System.ArgumentNullException(nameof(value)); } }

        [YamlMember(Alias = "simple_can", ApplyNamingConventions = false)]
        public Ssplog2Yaml_SimpleCan SimpleCan { get { return _simpleCan ?? throw new System.InvalidOperationException(); } set { _simpleCan = value ?? throw new System.ArgumentNullException(nameof(value)); } }

        [YamlMember(Alias = "logic")]
        public List<string> Logic { get { return _logic ?? throw new System.InvalidOperationException(); } set { _logic = value ?? throw new System.ArgumentNullException(nameof(value)); } }

        [YamlMember(Alias = "copies")]
        public List<string> Copies { get { return _copies ?? throw new System.InvalidOperationException(); } set { _copies = value ?? throw new System.ArgumentNullException(nameof(value)); } }

        [YamlMember(Alias = "main_loop", ApplyNamingConventions = false)]
        public List<string> MainLoopFunctions { get { return _mainLoopFunctions ?? throw new System.InvalidOperationException(); } set { _mainLoopFunctions = value ?? throw new System.ArgumentNullException(nameof(value)); } }

        /// <summary>
        /// The block starts as a new Ssplog2Yaml_NodeParameters, so its defaults apply to any key
        /// the YAML leaves out.
        /// </summary>
        [YamlMember(Alias = "node_parameters", ApplyNamingConventions = false)]
        public Ssplog2Yaml_NodeParameters Parameters { get { return _nodeParameters ?? throw new System.InvalidOperationException(); } set { _nodeParameters = value ?? throw new System.ArgumentNullException(nameof(value)); } }

        // fields
        private Ssplog2Yaml_Doc? _doc;
        private Dictionary<string, Ssplog2Yaml_IO> _io = new Dictionary<string, Ssplog2Yaml_IO>();
        private Dictionary<string, Ssplog2Yaml_GlobalMemory> _memories = new Dictionary<string, Ssplog2Yaml_GlobalMemory>();
        private Ssplog2Yaml_SimpleCan _simpleCan = new Ssplog2Yaml_SimpleCan();
        private List<string> _logic = new List<string>(), _copies = new List<string>(), _mainLoopFunctions = new List<string>();
        private Ssplog2Yaml_NodeParameters _nodeParameters = new Ssplog2Yaml_NodeParameters();
    }

    [NullGuard.NullGuard(NullGuard.ValidationFlags.All)]
    public class Ssplog2Yaml_NodeParameters
    {
        /// <summary>
        /// Defaults to one true entry, matching MemGroupsNum 1 and MemGroupsStart 0. The setter
        /// rejects null but not an array whose length differs from MemGroupsNum.
        /// </summary>
        [YamlMember(Alias = "repeated_mem_groups", ApplyNamingConventions = false)]
        public bool[] RepeatedMemGroups { get { return _repeatedMemGroups ?? throw new System.InvalidOperationException(); } set { _repeatedMemGroups = value ?? throw new System.ArgumentNullException(nameof(value)); } }

        /// <summary>
        /// Both timeouts are in milliseconds, per their keys, defaulting to 200 and 500.
        /// </summary>
        [YamlMember(Alias = "canradio_tmo_short_ms", ApplyNamingConventions = false)]
        public int TimeoutShort { get; set; } = 200;

        [YamlMember(Alias = "canradio_tmo_long_ms", ApplyNamingConventions = false)]
        public int TimeoutLong { get; set; } = 500;

        [YamlMember(Alias = "master_distance_max_value", ApplyNamingConventions = false)]
        public int MasterDistanceMaxValue { get; set; } = 65535;

        /// <summary>
        /// The C# name drops the extra_ms part of the key, but the value is still milliseconds,
        /// default 500.
        /// </summary>
        [YamlMember(Alias = "master_distance_stop_tx_extra_ms", ApplyNamingConventions = false)]
        public int MasterDistanceStopTx { get; set; } = 500;

        [YamlMember(Alias = "can_repeat", ApplyNamingConventions = false)]
        public bool CanRepeat { get; set; } = true;

        [YamlMember(Alias = "mem_groups_num", ApplyNamingConventions = false)]
        public int MemGroupsNum { get; set; } = 1;

        [YamlMember(Alias = "mem_groups_start", ApplyNamingConventions = false)]
        public int MemGroupsStart { get; set; } = 0;

        // fields
        private bool[] _repeatedMemGroups = { true };
    }

    [NullGuard.NullGuard(NullGuard.ValidationFlags.All)]
    public class Ssplog2Yaml_SimpleCan
    {
        /// <summary>
        /// Me and Others have no aliases, so their keys depend on the serializer's naming
        /// convention.
        /// </summary>
        public List<string> Me { get { return _me ?? throw new System.InvalidOperationException(); } set { _me = value ?? throw new System.ArgumentNullException(nameof(value)); } }
        public List<string> Others { get { return _others ?? throw new System.InvalidOperationException(); } set { _others = value ?? throw new System.ArgumentNullException(nameof(value)); } }

        List<string> _me = new List<string>();
        List<string> _others = new List<string>();
    }

    /// <summary>
    /// Uses ValidationFlags.Properties, and Type is a nullable string with no initializer, so an
    /// entry can exist without a type. Index defaults to 0 and Safe to true.
    /// </summary>
    [NullGuard.NullGuard(NullGuard.ValidationFlags.Properties)]
    public class Ssplog2Yaml_GlobalMemory
    {
        public string? Type { get; set; }
        public int Index { get; set; }
        public bool Safe { get; set; } = true;
    }
    
    /// <summary>
    /// Empty abstract base with NullGuard checks off. Ssplog2Yaml_Node.IO is typed with it, so one
    /// dictionary holds every class derived from it.
    /// </summary>
    [NullGuard.NullGuard(NullGuard.ValidationFlags.None)]
    public abstract class Ssplog2Yaml_IO
    {

    }

    [NullGuard.NullGuard(NullGuard.ValidationFlags.Properties)]
    public class Ssplog2Yaml_DigInput : Ssplog2Yaml_IO
    {
        /// <summary>
        /// Get-only and fixed per class, so data cannot change it. Input classes return an
        /// Ssplog2Yaml_InputType value here.
        /// </summary>
        [YamlMember(Alias = "type", ApplyNamingConventions = false)]
        public Ssplog2Yaml_InputType Type => Ssplog2Yaml_InputType.dig_input;

        [YamlMember(Alias = "pin", ApplyNamingConventions = false)]
        public int Pin { get; set; }

        [YamlMember(Alias = "invert", ApplyNamingConventions = false)]
        public bool Invert { get; set; }

        [YamlMember(Alias = "safe", ApplyNamingConventions = false)]
        public bool Safe { get; set; } = true;

        /// <summary>
        /// Defaults are 1 for low and 5 for high, with threshold_relative false. Nothing here
        /// checks that low stays below high.
        /// </summary>
        [YamlMember(Alias = "threshold_lo", ApplyNamingConventions = false)]
        public double ThresholdLow { get; set; } = 1;

        [YamlMember(Alias = "threshold_hi", ApplyNamingConventions = false)]
        public double ThresholdHigh { get; set; } = 5;

        [YamlMember(Alias = "threshold_relative", ApplyNamingConventions = false)]
        public bool ThresholdRelative { get; set; } = false;
    }

    [NullGuard.NullGuard(NullGuard.ValidationFlags.Properties)]
    public class Ssplog2Yaml_u8Input : Ssplog2Yaml_IO
    {
        [YamlMember(Alias = "type", ApplyNamingConventions = false)]
        public Ssplog2Yaml_InputType Type => Ssplog2Yaml_InputType.u8_input;

        [YamlMember(Alias = "pin", ApplyNamingConventions = false)]
        public int Pin { get; set; }

        /// <summary>
        /// Range bounds in millivolts, per the key names. Both default to 0, and no order between
        /// them is enforced.
        /// </summary>
        [YamlMember(Alias = "min_mv", ApplyNamingConventions = false)]
        public int MinMv { get; set; }

        [YamlMember(Alias = "max_mv", ApplyNamingConventions = false)]
        public int MaxMv { get; set; }

        [YamlMember(Alias = "safe", ApplyNamingConventions = false)]
        public bool Safe { get; set; } = true;
    }

    [NullGuard.NullGuard(NullGuard.ValidationFlags.Properties)]
    public class Ssplog2Yaml_DigOutput : Ssplog2Yaml_IO
    {
        /// <summary>
        /// Output classes use Ssplog2Yaml_OutputType for their fixed type, but the key is still
        /// type.
        /// </summary>
        [YamlMember(Alias = "type", ApplyNamingConventions = false)]
        public Ssplog2Yaml_OutputType Type => Ssplog2Yaml_OutputType.dig_output;

        [YamlMember(Alias = "pin", ApplyNamingConventions = false)]
        public int Pin { get; set; }

        [YamlMember(Alias = "safe", ApplyNamingConventions = false)]
        public bool Safe { get; set; } = true;
    }

    [NullGuard.NullGuard(NullGuard.ValidationFlags.Properties)]
    public class Ssplog2Yaml_RelayOutput : Ssplog2Yaml_IO
    {
        [YamlMember(Alias = "type", ApplyNamingConventions = false)]
        public Ssplog2Yaml_OutputType Type => Ssplog2Yaml_OutputType.relay_output;

        [YamlMember(Alias = "pin", ApplyNamingConventions = false)]
        public int Pin { get; set; }

        [YamlMember(Alias = "safe", ApplyNamingConventions = false)]
        public bool Safe { get; set; } = true;
    }

    [NullGuard.NullGuard(NullGuard.ValidationFlags.Properties)]
    public class Ssplog2Yaml_u8Output : Ssplog2Yaml_IO
    {
        [YamlMember(Alias = "type", ApplyNamingConventions = false)]
        public Ssplog2Yaml_OutputType Type => Ssplog2Yaml_OutputType.u8_output;

        [YamlMember(Alias = "pin", ApplyNamingConventions = false)]
        public int Pin { get; set; }

        /// <summary>
        /// Both full_output values default to 0 and are stored as plain integers with no scaling
        /// here.
        /// </summary>
        [YamlMember(Alias = "full_output_mv", ApplyNamingConventions = false)]
        public int FullOutputMv { get; set; }

        [YamlMember(Alias = "full_output_ctrl", ApplyNamingConventions = false)]
        public int FullOutputCtrl { get; set; }

        /// <summary>
        /// R1, C and R2 keep their exact key spelling because naming conventions are off. C is a
        /// double, R1 and R2 are ints, and all default to 0.
        /// </summary>
        [YamlMember(Alias = "R1", ApplyNamingConventions = false)]
        public int R1 { get; set; }

        [YamlMember(Alias = "C", ApplyNamingConventions = false)]
        public double C { get; set; }

        [YamlMember(Alias = "R2", ApplyNamingConventions = false)]
        public int R2 { get; set; }

        [YamlMember(Alias = "safe", ApplyNamingConventions = false)]
        public bool Safe { get; set; } = true;
    }
}
