/*
 * Queues posted callbacks and runs them in order on whichever thread calls RunOnCurrentThread,
 * which blocks until Complete is called and the queue is drained.
 */
using System.Collections.Concurrent;

namespace ELROLIA.Common.IO.Old;

public class SingleThreadSynchronizationContext : SynchronizationContext
{
    private readonly BlockingCollection<(SendOrPostCallback Callback, object? State)> _queue = new();

    public override void Post(SendOrPostCallback d, object? state)
    {
        _queue.Add((d, state));
    }

    public void RunOnCurrentThread()
    {
        foreach (var item in _queue.GetConsumingEnumerable())
        {
            item.Callback(item.State);
        }
    }

    public void Complete()
    {
        _queue.CompleteAdding();
    }
}
