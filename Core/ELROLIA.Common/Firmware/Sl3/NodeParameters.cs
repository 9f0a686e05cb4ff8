/*
 * Plain settable holders for a node's settings: memory group count, optional broadcast time range,
 * optional flags that route each channel to aux, a display connector mode string, and safe and
 * unsafe area timeouts.
 */
namespace ELROLIA.Common.Firmware.Sl3;

public class Sl3NodeParameters
{
    // No defaults for explict usage input
    public int MemGroupsNum { get; set; }
    public int? GbcBcastTimeRange { get; set; }
    public Sl3NodeDebugOptions? Debug { get; set; }

    // Default should never happen...
    public string DisplayConnectorMode { get; set; } = "DISPLAY";
}

public class Sl3NodeDebugOptions
{
    public bool? RadioToAux { get; set; }
    public bool? RadiocanToAux { get; set; }
    public bool? GbcTxToAux { get; set; }
    public bool? GbcRxToAux { get; set; }
    public bool? SimplecanToAux { get; set; }
}

public class Sl3Timeout
{
    public int SafeArea { get; set; }
    public int UnsafeArea { get; set; }
}
