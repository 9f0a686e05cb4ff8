/*
 * Abstract Stream base for transports, adding open state and open operations that subclasses
 * implement.
 */
using System.IO;

#nullable enable

namespace Serial;

public abstract class TransportStream : Stream {
    public abstract bool IsOpen { get; }
    public bool Closed => !IsOpen && !AllowReopen;

    public bool AllowReopen { get; set; } = true;

    public abstract bool CanOpen { get; }

    public abstract bool Open();

    public abstract bool TryOpen();
}
