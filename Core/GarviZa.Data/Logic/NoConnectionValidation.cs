namespace GarviZa.Data.Logic;

/// <summary>
/// Defines modes for handling validation of unconnected inputs and outputs.
/// </summary>
/// <remarks>
/// Use this enumeration to specify how the system should respond when attempting to generate
/// binary output with unconnected connections. The selected mode determines whether such
/// connections are not allowed, allowed with a warning, or allowed without any notification.
/// </remarks>
public enum NoConnectionValidation 
{
    /// <summary>
    /// Do not allow unconnected inputs and outputs with BinaryDataGenerator.
    /// </summary>
    Error,

    /// <summary>
    /// Allow unconnected inputs and outputs with BinaryDataGenerator, but warn that outputs must be left open.
    /// </summary>
    Warning,

    /// <summary>
    /// Allow unconnected inputs and outputs with BinaryDataGenerator and do not warn.
    /// </summary>
    None,
}
