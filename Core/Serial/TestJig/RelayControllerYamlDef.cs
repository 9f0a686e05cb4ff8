using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

namespace Serial.TestJig;

/// <summary>
/// Defines the <see cref="RelayController"/> as it appears in the Simplifier configuration YAML file.
/// </summary>
public class RelayControllerYamlDef
{
    /// <summary>Serial port name to which the device is connected. ie: COM14</summary>
    [YamlDotNet.Serialization.YamlMember(Alias = "port_name", ApplyNamingConventions = false)]
    public string? PortName { get; set; } = null!;
    
            
    /// <summary>List of relay modules - each one containing one or more named relays.</summary>
    [YamlDotNet.Serialization.YamlMember(Alias = "modules", ApplyNamingConventions = false)]
    public List<RelayModuleYamlDef> RelayModules
    {
        // The backing list starts empty, so a YAML file with no "modules" key yields an empty list
        // rather than null.
        get => relayModules ?? throw new InvalidOperationException();
        // Setting null is rejected, so an explicit null in the YAML fails at load time instead of
        // on first use.
        set => relayModules = value ?? throw new ArgumentNullException(nameof(value));
    }
    
    
    /// <summary>
    /// Hidden from the debugger so that only the property shows.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [NotNull]
    private List<RelayModuleYamlDef>? relayModules = new List<RelayModuleYamlDef>();
}


/// <summary>
/// Single relay module definition. Several modules can exist in the controller and are usually differentiated
/// by an index that is also defined as physical dip switched within the controller.
/// </summary>
public class RelayModuleYamlDef
{
    /// <summary>
    /// Index of this module. Used to match host defined module list with those described by hardware device lsit.
    /// </summary>
    [YamlDotNet.Serialization.YamlMember(Alias = "index", ApplyNamingConventions = false)]
    public int Index { get; set; }
            
    
    /// <summary>Each bit number and associated name (which is the device property) for each relay in this module.</summary>
    [YamlDotNet.Serialization.YamlMember(Alias = "pins", ApplyNamingConventions = false)]
    public Dictionary<int, string> Pins
    {
        // Keys are bit numbers and values are relay names; the controller inverts this into a
        // name-to-bit map.
        get => pins ?? throw new InvalidOperationException();
        set => pins = value ?? throw new ArgumentNullException(nameof(value));
    }
    
    /// <summary>
    /// Starts empty so a module with no "pins" key has no relays instead of a null map.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [NotNull]
    private Dictionary<int, string>? pins = new Dictionary<int, string>();
}
