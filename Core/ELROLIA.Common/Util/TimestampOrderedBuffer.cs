using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading.Channels;

namespace ELROLIA.Common.Util;

/// <summary>
/// Wraps a priority queue with filtering
/// pushes a packet at the end once holdCount is exceeded
/// periodic calls to void::drain() will empty the queue
/// </summary>
public sealed class TimestampOrderedBuffer<T>
{
    private readonly ILogger<TimestampOrderedBuffer<T>> _logger = Framework.Logging.GetLogger<TimestampOrderedBuffer<T>>();
    private readonly int _holdCount;
    /// <summary>
    /// Dequeue yields the smallest sortKey first. The order of items with equal keys is not
    /// guaranteed.
    /// </summary>
    private readonly PriorityQueue<T, long> _buffer = new();
    private readonly Channel<T> _filteredOutput = Channel.CreateUnbounded<T>();

    private long _timestampLastAdd = Stopwatch.GetTimestamp();

    public ChannelReader<T> FilteredPackets => _filteredOutput.Reader;

    /// <param name="holdCount"></param>
    public TimestampOrderedBuffer(int holdCount = 50)
    {
        _holdCount = holdCount;
        _logger.LogInformation("Created buffer with hold count: {holdCount}", holdCount);
    }

    /// <summary>
    /// "OK, I've held on to stuff long enough..."
    /// </summary>
    /// <returns>True when the last packet was added long ago and the buffer size isn't zero.</returns>
    public bool PleaseDrainMe()
    {
        lock (_buffer)
        {
            // Drain is only wanted after 100 ms with no Add. A steady stream keeps resetting this
            // and relies on the hold-count overflow instead.
            return _buffer.Count > 0 && Stopwatch.GetElapsedTime(_timestampLastAdd) > TimeSpan.FromMilliseconds(100);
        }
    }

    public void Add(T item, long sortKey)
    {
        lock (_buffer)
        {
            // This is refreshed on every Add and is the only input to the 100 ms idle check.
            _timestampLastAdd = Stopwatch.GetTimestamp();

            // Sort according to timestamp
            _buffer.Enqueue(item, sortKey);

            // Push buffer overflow to output
            while (_buffer.Count > _holdCount)
            {
                // The channel is unbounded and this class never completes its writer, so TryWrite
                // does not drop items here.
                _filteredOutput.Writer.TryWrite(_buffer.Dequeue());
            }
        }
    }

    /// <summary>
    /// Dump the priority queue contents
    /// </summary>
    public void Drain()
    {
        lock (_buffer)
        {
            // Emptied under the same lock as Add, so no item can be inserted in the middle of a
            // drain.
            while (_buffer.TryDequeue(out T? item, out _))
            {
                _filteredOutput.Writer.TryWrite(item);
            }
        }
    }

}
