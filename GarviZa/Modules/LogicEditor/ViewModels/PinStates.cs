/*
 * Enumerations for a pin's state in online mode and for a logic signal's value or safety.
 */
namespace GarviZa.Modules.LogicEditor.ViewModels
{
    public enum OnlinePinState
    {
        Off,
        On,
        Error,
        Unknown
    }
    
    public enum LogicSignalState
    {
        Safe = 100,
        Unsafe = 101,

        Zero = 0,
        One = 1,
        Int = 2,
        Unknown = 3
    }

}
