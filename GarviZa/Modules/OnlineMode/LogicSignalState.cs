/*
 * Signal states: values 0 to 4, plus Safe and Unsafe at 100 and 101.
 */
namespace GarviZa.Modules.OnlineMode;

public enum LogicSignalState
{
    Safe = 100,
    Unsafe = 101,
    Zero = 0,
    One = 1,
    Int = 2,
    Unknown = 3,
    Undefined = 4,
}
