namespace GarviZa.Data.Logic.Blocks;

/// <summary>
/// Indicates a group of two pins that may have somewhat complex, fixed functionality
/// depending on a pin configuration mode. <see cref="Protos.GarviZa.PinConfigurationMode"/>
/// </summary>
public enum InputPinType
{
    /// <summary>
    /// A plain digital input that belongs to no pin group.
    /// </summary>
    DigInput,
    /// <summary>
    /// Set if the pin is part of a triple pin group.
    /// This pin has fixed <see cref="Protos.GarviZa.IoSignalType"/>,
    /// but may additionally accept a signal of 24V.
    /// </summary>
    Combo,
    /// <summary>
    /// Indicates a pin that uses 2 pins with specific functionality, depending on the <see cref="IPin"/>
    /// number.
    /// </summary>
    XPulse2
}
