namespace GarviZa.Data.Logic;

/// <summary>
/// Marks blocks that bring a signal into the logic from outside it.
/// </summary>
public interface ILogicInput
{
}
