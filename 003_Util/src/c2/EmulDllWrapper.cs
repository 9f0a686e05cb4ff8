namespace Util.c2;

/// <summary>
/// The logic emulator. Stand-in for the native emulator DLL, which is not available: the memory
/// map lives in managed memory, and running steps only counts the 16 kHz fast ticks; no compiled
/// logic runs, so the memory map changes only where the program writes it.
/// </summary>
public class EmulDllWrapper : IDisposable
{
    public EmulMemoryMap EmulMemoryMap { get; } = new();

    /// <summary>
    /// 16 kHz ticks run since the last InitApplication.
    /// </summary>
    public long FastTicks { get; private set; }

    /// <summary>
    /// Starts the application again: the memory map is cleared and the tick count reset.
    /// </summary>
    public void InitApplication()
    {
        EmulMemoryMap.Segment.Span.Clear();
        FastTicks = 0;
    }

    public void RunApplication(int steps16KHz)
    {
        FastTicks += steps16KHz;
    }

    public void Dispose()
    {
    }
}
