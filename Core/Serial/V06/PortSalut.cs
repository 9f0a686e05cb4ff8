/*
 * Talks to a device over a serial port using frames made of the 0xAA preamble followed by a packed
 * SerialPacket. Replies are parsed as a little-endian command id and total length, then the rest
 * of the packet. CmdAsync pairs SendPacketAsync with ReadAnswerAsync, which keeps running
 * TryReadAnswer over buffered bytes until a reply with the wanted id arrives; the two share the
 * ansEnd field, set by each successful parse. GetProdInfo caches product info that Reopen uses to
 * find the same device again after ResetAsync.
 */
using System.Buffers;
using System.Diagnostics.CodeAnalysis;
using System.IO.Ports;
using System.Runtime.ExceptionServices;
using Util;
using Util.Logging;

namespace Serial.V06;

public class PortSalut : IDisposable, IAsyncDisposable
{
    static readonly ILogger Log = Logging.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType!);
    public string PortName { get; }
    public const byte Preamble = 0xAA;
    public SerialPort Port { get; protected set; }
    protected const ushort CmdProdInfo = 0x0101;
    protected const ushort CmdRestart = 0x0102;
    protected const ushort CmdEnterPrgMode = 0x0104;

    /// <summary>
    /// Opens the port at 115200 baud.
    /// </summary>
    public PortSalut(string portName)
    {
        PortName = portName;
        ReadTimeout = TimeSpan.FromMilliseconds(1000);
        Port = SimpleSerialPort.CreateSerialPort(portName, 115200);
        Port.Open();
    }

    public void Dispose()
    {
        // Disposal errors are swallowed, so disposing a port that is already gone does not throw.
        try { Port.Dispose(); }
        catch
        {
            // ignored
        }
    }

    public ValueTask DisposeAsync()
    {
        Dispose();
        return ValueTask.CompletedTask;
    }

    /// <summary>
    /// Waits for a reply whose id is ansId, or req's own id when ansId is 0. Only timeouts are
    /// retried: with tries 3 the packet goes out up to three times, 100 preamble bytes are written
    /// after each failed try, and the third timeout is rethrown. NOK, ERROR and cancellation
    /// propagate at once.
    /// </summary>
    public async Task<SerialPacket> CmdAsync(
        SerialPacket req, ushort ansId = 0,
        CancellationToken ct = default, int tries = 3)
    {
        if (req == null) throw new ArgumentNullException(nameof(req));
        Log.Trace();
        if (ansId == 0)
            ansId = req.CommandId;
        for (int t = 1; ; t++)
        {
            try
            {
                await SendPacketAsync(req, ct);
                return await ReadAnswerAsync(ansId, ct);
            }
            catch (TimeoutException te)
            {
                if (t == tries)
                    throw;
                Log.Error($"Failed try {t}: {te}");
                await WritePreambles();
            }
        }
    }

    /// <summary>
    /// The rented array can be longer than asked, so only numPreambles bytes are filled and sent.
    /// </summary>
    public async Task WritePreambles(int numPreambles = 100)
    {
        byte[] arr = ArrayPool<byte>.Shared.Rent(numPreambles);
        try
        {
            for (int i = 0; i < numPreambles; i++) arr[i] = Preamble;
            await Port.BaseStream.WriteAsync(arr, 0, numPreambles);
            await Port.BaseStream.FlushAsync();
        }
        finally
        {
            ArrayPool<byte>.Shared.Return(arr);
        }
    }

    public async Task SendPacketAsync(
        SerialPacket req,
        CancellationToken ct = default)
    {
        if (req == null) throw new ArgumentNullException(nameof(req));
        if (!Port.IsOpen) throw new PortClosedException();
        // One extra byte at the front holds the preamble; Pack fills the remaining PktLen bytes.
        int arrSize = req.PktLen + 1;
        byte[] arr = ArrayPool<byte>.Shared.Rent(arrSize);
        try
        {
            try
            {
                arr[0] = Preamble;
                req.Pack(arr.AsSpan(1, arrSize - 1));
                await Port.BaseStream.WriteAsync(arr, 0, arrSize, ct);
                await Port.BaseStream.FlushAsync(ct);
            }
            catch (InvalidOperationException)
            {
                // SerialPort signals a closed port with InvalidOperationException, which is turned
                // into the same PortClosedException as the check above.
                throw new PortClosedException();
            }
        }
        finally
        {
            ArrayPool<byte>.Shared.Return(arr);
        }
    }

    /// <summary>
    /// Collects bytes until ReadTimeout elapses, and non-matching replies do not reset that time.
    /// rd counts the buffered bytes; each read takes at most 64, and parsing waits until at least
    /// six are buffered. A NOK or ERROR reply throws whatever its id.
    /// </summary>
    public async Task<SerialPacket> ReadAnswerAsync(ushort expectedReplyId, CancellationToken ct = default)
    {
        byte[] arr = ArrayPool<byte>.Shared.Rent( 8096);
        try
        {
            var sw = TimerStopwatch.StartNew(ReadTimeout);
            int rd = 0;
            int start = 0;
            while (sw.Running)
            {
                int bytesToRead = Port.BytesToRead;
                int bytesRead;
                if (bytesToRead != 0)
                {
                    bytesRead = await Port.BaseStream.ReadAsync(arr, rd, Math.Min(64, arr.Length - rd), ct);
                    rd += bytesRead;
                    if (rd < 6)
                        continue;
                    // Parsing starts after the last packet that was decoded with the wrong id, so
                    // that packet is not found again, and a packet already read behind it is
                    // decoded without waiting for more bytes.
                    while (TryReadAnswer(new ReadOnlySequence<byte>(arr, start, rd - start), out var ans))
                    {
                        if (ans.IsNok) throw new SerialGotNOKException(expectedReplyId);
                        if (ans.IsError) throw new SerialGotERRORException(expectedReplyId);
                        if (ans.CommandId == expectedReplyId)
                            return ans;
                        Log.Debug($"Expected reply id 0x{expectedReplyId:x4} but got 0x{ans.CommandId:x4}, continuing.");
                        // ansEnd is relative to the sequence passed in, so it is added to start.
                        // For example, with start 0 and a 10-byte packet after a preamble at
                        // offset 3, ansEnd is 14.
                        start += ansEnd;
                    }
                }
            }
            throw new TimeoutException("Read ans timed out.");
        }
        finally
        {
            ArrayPool<byte>.Shared.Return(arr);
        }
    }

    /// <summary>
    /// Skips to a preamble and past it and any repeats, then reads the command id and length. The
    /// length counts the whole packet from the command id on, so len 8 needs 4 more bytes after
    /// those two fields. Too few bytes returns false so the caller waits for more; otherwise the
    /// reader rewinds to the command id and passes len bytes to Unpack. A failed Unpack resumes the
    /// search after that packet.
    /// </summary>
    bool TryReadAnswer(ReadOnlySequence<byte> sequence,
                       [NotNullWhen(true)] out SerialPacket? ans)
    {
        Log.Trace($"Sequence remaining: {sequence.Length}");
        var reader = new SequenceReader<byte>(sequence);
        while (reader.TryAdvanceTo(Preamble, advancePastDelimiter: false))
        {
            Log.Trace($"found preamble at {reader.Consumed}");
            reader.AdvancePast(Preamble);
            if (reader.Remaining < 6) //command + length + crc
            {
                Log.Trace($"Not enough data remaining: {reader.Remaining}");
                ans = null;
                return false;
            }
            if (!TryReadUint16(ref reader, out ushort cmd))
                continue;
            if (!TryReadUint16(ref reader, out ushort len))
                continue;
            var dataLen = len - 4;
            if (reader.Remaining < dataLen)
            {
                Log.Trace($"Not enough data remaining: {reader.Remaining}");
                ans = null;
                return false;
            }
            reader.Rewind(4);
            // A packet split across segments is copied into one array. A sequence over a single
            // array, as ReadAnswerAsync builds, always holds it in the unread span.
            if (reader.UnreadSpan.Length < len)
            {
                byte[] arr = new byte[len];
                if (!reader.TryCopyTo(arr))
                    continue;
                reader.Advance(arr.Length);
                ansEnd = (int)reader.Consumed;
                var an = new SerialPacket();
                if (an.Unpack(arr))
                {
                    ans = an;
                    return true;
                }
            }
            else
            {
                var arr = reader.UnreadSpan.Slice(0, len);
                reader.Advance(arr.Length);
                ansEnd = (int)reader.Consumed;
                var an = new SerialPacket();
                if (an.Unpack(arr))
                {
                    ans = an;
                    return true;
                }
            }
        }
        ans = null;
        return false;
    }

    public TimeSpan ReadTimeout { get; set; }

    // Bytes consumed up to the end of the packet last decoded by TryReadAnswer.
    int ansEnd;

    /// <summary>
    /// Bytes are read low first: 0x34 then 0x12 gives 0x1234. With too few bytes, value stays 0.
    /// </summary>
    public static bool TryReadUint16(ref SequenceReader<byte> reader, out ushort value)
    {
        value = 0;
        if (!reader.TryRead(out byte b0)) return false;
        if (!reader.TryRead(out byte b1)) return false;
        value = (ushort)(b0 | (b1 << 8));
        return true;
    }

    public ProdInfo? ProdInfo { get; private set; }

    /// <summary>
    /// The cached ProdInfo is what Reopen matches by serial number to find this device again.
    /// </summary>
    public virtual async Task<ProdInfo> GetProdInfo()
    {
        var ans = await CmdAsync(new SerialPacket(CmdProdInfo, new byte[] { 1 }));
        var info = new ProdInfo(ans);
        ProdInfo = info;
        return info;
    }

    /// <summary>
    /// The restart command is sent without waiting for a reply, then the port is reopened.
    /// </summary>
    public virtual async Task ResetAsync()
    {
        await SendPacketAsync(new SerialPacket(CmdRestart));
        await Reopen();
    }

    /// <summary>
    /// Retries while a timer started with 5000 runs, each try disposing the current port and
    /// waiting 200 ms. With ProdInfo known, the connected device with a matching serial number
    /// lends its port and every other listed entry is disposed. If the port is still not open, it
    /// is recreated by name. Any exception starts another try, and running out of time throws
    /// PortClosedException.
    /// </summary>
    public async Task Reopen()
    {
        var sw = TimerStopwatch.StartNew(5000);
        while (sw.Running)
        {
            try
            {
                Port.Dispose();
                await Task.Delay(200);
                if (ProdInfo != null)
                {
                    var simplifiers = await Devices.GetConnectedSimplifiers();
                    foreach (var port in simplifiers.Ports.Values)
                    {
                        if (port.ProdInfo?.SerialNumber == ProdInfo.SerialNumber)
                        {
                            Port = port.Port;
                        }
                        else
                        {
                            await port.DisposeAsync();
                        }
                    }
                }
                if (!Port.IsOpen)
                {
                    Port = SimpleSerialPort.CreateSerialPort(PortName, 115200);
                    Port.Open();
                }
                if (Port.IsOpen)
                    return;
            }
            catch (Exception e)
            {
                Log.Debug($"Exception {e.GetType()} while reopening port {PortName}, retrying...");
            }
        }
        throw new PortClosedException();
    }
}
