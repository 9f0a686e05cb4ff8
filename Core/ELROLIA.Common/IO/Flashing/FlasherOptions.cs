using System.Collections.Generic;
using ELROLIA.Common.Util;
using RadioChannel = Util.RadioChannel;

namespace ELROLIA.Common.IO.Flashing;

/// <summary>
/// Settings for a whole flashing run; the options for each node are kept in Nodes.
/// </summary>
public class FlasherOptions
{
    /// <summary>
    /// A custom channel for radio diagnostic feature
    /// </summary>
    public RadioChannel WorkingChannel { get; set; } = RadioChannel.Zero;
    /// <summary>
    /// Whether to perform the radio diagnostic (in addition to flash).
    /// </summary>
    public bool DoRadioDiagnostic { get; set; } = false;

    /// <summary>
    /// Empty by default, meaning there are no nodes to flash.
    /// </summary>
    public List<FlasherNodeOptions> Nodes { get; set; } = [];
}
