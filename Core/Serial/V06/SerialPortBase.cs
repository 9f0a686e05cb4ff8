/*
 * Frames and exchanges command packets with a device over a duplex pipe that wraps a transport
 * stream. Writes put one 0xAA preamble byte in front of each packed packet and then flush. Reads
 * scan the pipe for that preamble, decode a little-endian command id and length, and unpack the
 * packet. CmdAsync combines a send with a read that waits for a matching answer and retries on
 * timeout. The higher-level commands (product info, restart, programming mode) build on CmdAsync
 * and SendPacketAsync. Several of them temporarily change ReadTimeout or the transport's
 * AllowReopen flag and restore the old values afterwards.
 */
using System.Buffers;
using System.Diagnostics.CodeAnalysis;
using System.IO.Pipelines;
using System.Reflection;
using Pipelines.Sockets.Unofficial;
using Serial.Dalsavel;
using Util;

namespace Serial.V06;

public class SerialPortBase : IDisposable, IAsyncDisposable
{
    private static readonly Util.Logging.ILogger Log = Util.Logging.Logging.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
    #region Members

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private readonly TransportStream _transportStream;

    private readonly IMeasuredDuplexPipe _pipe;
    private readonly bool _leaveOpen;
    private bool _disposed;

    public TransportStream TransportStream
    {
        get => _transportStream ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Serial.TransportStream Serial.V06.SerialPortBase::TransportStream()'"
            + " is null.");
    }

    public Stream Stream
    {
        get => TransportStream ?? throw new InvalidOperationException("[NullGuard] Return value of property 'System.IO.Stream Serial.V06.SerialPortBase::Stream()'"
            + " is null.");
    }

    public static byte Preamble => 0xAA;

    /// <summary>
    /// Only a SerialPortWrapperStream transport has a port name. For any other transport this is
    /// null.
    /// </summary>
    public string? PortName => (TransportStream as SerialPortWrapperStream)?.PortName;

    public long TotalBytesReceived => _pipe.TotalBytesSent;

    public long TotalBytesSent => _pipe.TotalBytesReceived;

    protected PipeReader Reader => _pipe.Input;
    protected PipeWriter Writer => _pipe.Output;

    private const ushort CmdProdInfo = 0x0101;
    private const ushort CmdRestart = 0x0102;
    private const ushort CmdEnterPrgMode = 0x0104;
    #endregion

    #region Operations
    /// <summary>
    /// The _disposed flag makes a second call do nothing. Both pipe ends are completed before the
    /// transport is disposed, and the transport is disposed only when it is not marked leave-open.
    /// </summary>
    public void Dispose()
    {
        if (_disposed)
            return;
        _disposed = true;
        Log.Trace();
        Writer.Complete();
        Writer.CancelPendingFlush();
        Reader.Complete();
        Reader.CancelPendingRead();
        if (!_leaveOpen)
            TransportStream.Dispose();
        GC.SuppressFinalize(this);
    }

    public async ValueTask DisposeAsync()
    {
        if (_disposed)
            return;
        _disposed = true;
        Log.Trace();
        await Writer.CompleteAsync();
        Writer.CancelPendingFlush();
        await Reader.CompleteAsync();
        Reader.CancelPendingRead();
        if (!_leaveOpen)
            await TransportStream.DisposeAsync();
        _disposed = true;
    }

    #endregion

    #region Timeout/Exception

    /// <summary>
    /// Bounds each ReadAnswerAsync call on its own, so a CmdAsync with three tries can wait up to
    /// three times this long.
    /// </summary>
    public TimeSpan ReadTimeout { get; set; }

    #endregion

    #region Compound commands

    /// <summary>
    /// When ansId is 0, the answer is expected to carry the request's own command id. Each try
    /// resends the request. Only a TimeoutException leads to a retry, after 200 preamble bytes have
    /// been written. All other exceptions, and the timeout on the final try, reach the caller.
    /// </summary>
    public async Task<SerialPacket> CmdAsync(
        SerialPacket req,
        ushort ansId = 0,
        CancellationToken ct = default,
        int tries = 3)
    {
        if (req == null) throw new ArgumentNullException("req", "[NullGuard] req is null.");
        Log.Trace();
        if (ansId == 0)
            ansId = req.CommandId;
        for (int i = 1;; i++)
        {
            try
            {
                await SendPacketAsync(req, ct);
                while (true)
                {
                    var reply = await ReadAnswerAsync(ansId, ct);
                    if (reply.CommandId == ansId)
                    {
                        return reply;
                    }
                }
            }
            catch (TimeoutException ex)
            {
                Log.Error($"Failed try {i}: {ex}");
                await WritePreambles();
                if (i == tries)
                    throw;
            }
        }
    }

    #endregion


    #region Write

    public ValueTask<FlushResult> SendPacketAsync(
        SerialPacket req,
        CancellationToken ct = default)
    {
        if (req == null) throw new ArgumentNullException("req", "[NullGuard] req is null.");
        Log.Trace();
        ct.ThrowIfCancellationRequested();
        WritePacketData(req, ct);
        return FlushAsync(ct);
    }

    /// <summary>
    /// The frame is PktLen + 1 bytes: one preamble byte followed by the packed packet. For example,
    /// PktLen 8 reserves and advances 9 bytes. Nothing is sent until the writer is flushed.
    /// </summary>
    protected void WritePacketData(SerialPacket req, CancellationToken ct = default)
    {
        ct.ThrowIfCancellationRequested();
        int N = req.PktLen + 1;

        var buffer = Writer.GetSpan(N);

        // write n bytes of preamble-bytes
        const int n = 1;
        for (int i = 0; i < n; i++)
        {
            buffer[i] = Preamble;
        }

        req.Pack(buffer.Slice(n, req.PktLen));
        Log.Trace("tx: " + buffer.Slice(0, N).Hexlify());

        Writer.Advance(N);
    }

    /// <summary>
    /// Writes len bytes of 0xAA (200 by default) and flushes them at once. CmdAsync calls this
    /// after a read timeout, before the next try.
    /// </summary>
    public ValueTask<FlushResult> WritePreambles(int len = 200)
    {
        Log.Trace();

        var buffer = Writer.GetSpan(len);
        for (int i = 0; i < len; i++)
        {
            buffer[i] = Preamble;
        }

        Writer.Advance(len);
        return FlushAsync();
    }

    protected ValueTask<FlushResult> FlushAsync(CancellationToken ct = default) => Writer.FlushAsync(ct);

    #endregion

    #region Read

    /// <summary>
    /// Each call creates a fresh timeout source linked to the caller's token. This makes it
    /// possible to tell the two cancellations apart: caller cancellation propagates unchanged,
    /// while an expired timeout becomes a TimeoutException, or an IOException if the transport
    /// reports it is closed.
    /// </summary>
    public async Task<SerialPacket> ReadAnswerAsync(
        ushort expectedReplyId,
        CancellationToken ct = default)
    {
        Log.Trace();
        using var tsCts = new CancellationTokenSource(ReadTimeout);
        using var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(tsCts.Token, ct);
        while (true)
        {
            Log.Trace();
            ReadResult result;
            try
            {
                result = await Reader.ReadAsync(linkedCts.Token);
            }
            catch (OperationCanceledException e)
            {
                if (ct.IsCancellationRequested) throw;

                Log.Error("Operation canceled, did we time out?", e);
                if (TransportStream.Closed)
                    throw new IOException($"Port {PortName} closed.");
                throw new TimeoutException("Read timed out.");
            }
            catch (InvalidOperationException)
            {
                // Reading from a completed reader throws InvalidOperationException, which is
                // reported here as a closed port.
                throw new IOException($"Port {PortName} closed.");
            }

            ReadOnlySequence<byte> buffer = result.Buffer;
            Log.Trace($"Buffer contains {buffer.Length} bytes");

            // A decoded answer is always consumed from the pipe before it is checked. NOK and
            // ERROR answers throw, and answers with a different command id are dropped while the
            // loop keeps reading.
            if (TryReadAnswer(buffer, out var ans, out var consumed, out var examined))
            {
                Reader.AdvanceTo(consumed, examined);
                if (ans.IsNok)
                    throw new SerialGotNOKException(expectedReplyId);
                if (ans.IsError)
                    throw new SerialGotERRORException(expectedReplyId);
                if (ans.CommandId == expectedReplyId)
                {
                    Log.Trace($"Successfully read answer 0x{ans.CommandId:X4}");
                    return ans;
                }
                continue;
            }

            Log.Trace($"No answer in buffer of {buffer.Length} bytes");
            // Keeps the unconsumed bytes but marks everything as examined, so the next ReadAsync
            // waits for new data instead of returning the same buffer again.
            Reader.AdvanceTo(consumed, examined);

            if (result.IsCompleted)
            {
                Log.Trace(
                    "Reader completed: no more data will ever come. This should only happen if the underlying "
                    + "stream is disposed while we are reading!");
                await Reader.CompleteAsync();
                throw new TimeoutException("Stream closed before read could finish!");
            }
            if (tsCts.IsCancellationRequested)
            {
                // ReSharper disable once NotDisposedResource
                throw new TimeoutException("Read timed out.");
            }
        }
    }

    /// <summary>
    /// Searches the sequence for the next preamble and tries to decode a packet after it. When too
    /// few bytes follow, consumed stays at that preamble and examined is the sequence end, so the
    /// partial frame is kept until more data arrives. Bytes that fail to decode are skipped, and
    /// the search continues with the next preamble.
    /// </summary>
    private bool TryReadAnswer(
        ReadOnlySequence<byte> sequence,
        [NotNullWhen(true)] out SerialPacket? ans,
        out SequencePosition consumed,
        out SequencePosition examined)
    {
        Log.Trace($"Sequence remaining: {sequence.Length}");
        var reader = new SequenceReader<byte>(sequence);

        while (reader.TryAdvanceTo(Preamble, advancePastDelimiter: false))
        {
            Log.Trace($"found preamble at {reader.Consumed}");
            consumed = reader.Position;
            reader.AdvancePast(Preamble);

            if (reader.Remaining < 6)
            {
                Log.Trace($"Not enough data remaining: {reader.Remaining}");
                ans = null;
                examined = sequence.End;
                Log.Trace($"examined: {examined.GetInteger()}");
                return false;
            }

            // A command id or length that cannot be read skips to the next preamble.
            if (!TryReadUint16(ref reader, out var cmdId))
                continue;

            if (!TryReadUint16(ref reader, out var dlen))
                continue;

            static bool UnpackAnswer(ReadOnlySpan<byte> data, out SerialPacket? ans)
            {
                var pkt = new SerialPacket();

                ans = pkt;
                return pkt.Unpack(data);
            }

            // The length field counts the whole packet, starting at the command id and including
            // these 4 header bytes. For example, dlen 10 requires 6 more bytes after the header.
            int dataLen = dlen - 4;
            if(reader.Remaining < dataLen)
            {
                Log.Trace($"Not enough data remaining: {reader.Remaining}");
                ans = null;
                examined = sequence.End;
                return false;
            }
            // Rewinds to the command id so that the packet handed to Unpack starts with its own
            // header.
            reader.Rewind(4);

            {
                // When the packet lies within the current segment it is sliced in place. When it
                // spans segments it is copied into a new array first.
                if (reader.UnreadSpan.Length >= dlen)
                {
                    var packetSpan = reader.UnreadSpan.Slice(0, dlen);
                    reader.Advance(packetSpan.Length);

                    {
                        if (UnpackAnswer(packetSpan, out ans))
                        {
                            // On success, both consumed and examined move to just past the packet,
                            // so only the decoded frame is released from the pipe.
                            consumed = examined = reader.Position;
                            return true;
                        }
                    }
                    continue;
                }

                var packetBytes = new byte[dlen];
                if ( ! reader.TryCopyTo(packetBytes))
                    continue;

                reader.Advance(packetBytes.Length);
                {
                    if (UnpackAnswer(packetBytes, out ans))
                    {
                        consumed = examined = reader.Position;
                        return true;
                    }
                }
            }
        }

        consumed = reader.Position;
        examined = sequence.End;
        ans = null;
        return false;
    }

    // ReSharper disable once RedundantAssignment
    public static bool TryReadUint16(ref SequenceReader<byte> reader, out ushort value)
    {
        value = 0;
        byte num;
        if (!reader.TryRead(out num))
            return false;
        byte num2;
        if (!reader.TryRead(out num2))
            return false;
        // Little-endian: the bytes 0x34 then 0x12 give 0x1234.
        value = (ushort)(num | ((uint)num2 << 8));
        return true;
    }
    #endregion
    public ProdInfo? ProdInfo { get; private set; }

    /// <summary>
    /// Sends the product-info command with payload byte 1, parses the reply and stores it in
    /// ProdInfo for later reads.
    /// </summary>
    public virtual async Task<ProdInfo> GetProdInfo()
    {
        var rep = await CmdAsync(new SerialPacket(CmdProdInfo, new byte[] { 0x01 }));
        var prodInfo = new ProdInfo(rep);
        return ProdInfo = prodInfo;
    }

    /// <summary>
    /// The restart command is sent without waiting for an answer. AllowReopen is enabled for the
    /// duration so that the transport can reconnect. Open-state is checked after 500 ms and then up
    /// to 10 more times at 200 ms intervals, about 2.5 s in total. If the port is still not open,
    /// the method only logs an error and does not throw.
    /// </summary>
    public virtual async Task ResetAsync()
    {
        var prevAllowReopen = TransportStream.AllowReopen;
        try
        {
            TransportStream.AllowReopen = true;
            await SendPacketAsync(new(CmdRestart));
            await Task.Delay(500);
            for (var i = 0; i < 10; i++)
            {
                if (TransportStream.IsOpen)
                    break;
                await Task.Delay(200);
            }

            if ( ! TransportStream.IsOpen)
                Log.Error("Port did not reconnect after reset!");
        }
        finally
        {
            TransportStream.AllowReopen = prevAllowReopen;
        }
    }

    /// <summary>
    /// Uses a 100 ms read timeout and a single send per attempt, for up to 10 attempts. Serial and
    /// timeout exceptions are logged and the next attempt follows. Both settings are restored in
    /// finally, whatever the outcome.
    /// </summary>
    public async Task EnterProgrammingMode(int mode)
    {
        var prevAllowReopen = TransportStream.AllowReopen;
        var oldReadTimeout = ReadTimeout;
        ReadTimeout = TimeSpan.FromMilliseconds(100);
        try
        {
            TransportStream.AllowReopen = true;

            for (var i = 1; i <= 10; i++)
            {
                try
                {
                    var reply = await CmdAsync(new(CmdEnterPrgMode, new byte[] { (byte)mode }), tries: 1);
                    if (reply.Data.Length != 1)
                    {
                        Log.Error("Enter programming mode returned len != 1!");
                        continue;
                    }

                    var state = reply.Data[0];
                    Log.Debug($"EnterProgrammingMode replied {state} on try {i}");
                    // Reply 1 triggers a reset followed by another attempt. Replies 0 and 2 count
                    // as success, and any other value throws.
                    switch (state)
                    {
                        case 1:
                            await ResetAsync();
                            continue;
                        case 0:
                        case 2:
                            ReadTimeout = oldReadTimeout;
                            return;
                        default:
                            throw new SerialInvalidReplyException($"Got wrong reply to enter prg mode: {state}");
                    }
                }
                catch (SerialException e)
                {
                    Log.Error(e);
                }
                catch (TimeoutException e)
                {
                    Log.Error(e);
                }
            }

            ReadTimeout = oldReadTimeout;
            throw new SerialException("Failed to put device in configuration mode.");
        }
        finally
        {
            ReadTimeout = oldReadTimeout;
            TransportStream.AllowReopen = prevAllowReopen;
        }
    }
}
