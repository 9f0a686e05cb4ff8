namespace Util.c2;

/// <summary>
/// The logic emulator. Stand-in for the native emulator DLL, which is not available: the memory
/// map lives in managed memory and no compiled logic runs, so the memory map changes only where the
/// program writes it.
/// </summary>
public class EmulDllWrapper : IDisposable
{
    public EmulMemoryMap EmulMemoryMap { get; } = new();

    /// <summary>
    /// Starts the application again: the memory map is cleared.
    /// </summary>
    public void InitApplication()
    {
        EmulMemoryMap.Segment.Span.Clear();
    }

    public void RunApplication(int steps16KHz)
    {
    }

    public void Dispose()
    {
    }
}
