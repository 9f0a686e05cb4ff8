/*
 * Abstract TransportStream subclass that only adds the IfReopenSendFF flag, true by default.
 */
#nullable enable
namespace Serial;

public abstract class CynotoTransportStream : TransportStream {
    public bool IfReopenSendFF { get; set; } = true;
}
