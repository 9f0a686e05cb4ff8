namespace GarviZa.Components.NodeDisplay;

/// <summary>
/// Represents the state of a display LED.
/// </summary>
public enum DisplayLedState
{
    /// <summary>
    /// LED is off (not actively signaling)
    /// </summary>
    Off,

    /// <summary>
    /// LED is green (safe/committed state)
    /// </summary>
    Green,

    /// <summary>
    /// LED is red (error/fault state)
    /// </summary>
    Red,

    /// <summary>
    /// LED is orange (safe but not committed / activating)
    /// </summary>
    Orange
}
