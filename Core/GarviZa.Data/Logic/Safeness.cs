namespace GarviZa.Data.Logic;

/// <summary>
/// Specifies the safety classification of an object or operation.
/// </summary>
/// <remarks>
/// Use the Safeness enumeration to indicate whether a resource or action is considered
/// safe, unsafe, or its safety is unknown.
/// </remarks>
public enum Safeness
{
    /// <summary>
    /// Safe is the first member and therefore the default value of an uninitialised Safeness field.
    /// </summary>
    Safe,
    Unsafe,
    Unknown
}
