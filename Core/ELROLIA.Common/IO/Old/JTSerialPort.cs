/*
 * Frames commands to a JT device over a serial link and reads its replies. SendPacketAsync writes
 * one 0xaa preamble byte followed by the packed SerialPacket. ReadAnswerAsync gathers incoming
 * bytes into a pooled buffer and calls TryReadAnswer repeatedly; TryReadAnswer finds a frame after
 * a preamble and records in _answerEnd how far it got, so the caller can skip frames that are not
 * the expected reply. CmdAsync pairs one send with one read and retries on timeout, and the
 * product-info and restart helpers build on it or on SendPacketAsync. Reopen replaces Port with a
 * new SerialPort object.
 */
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;
using System.Buffers;
using System.Diagnostics.CodeAnalysis;
using ELROLIA.Common.Dsg.Generated.V06;
using System.IO.Ports;
using System.Runtime.CompilerServices;
using ELROLIA.Common.Firmware;
using ELROLIA.Common.Framework;
using Microsoft.Extensions.Logging;
using SerialNumber = Util.SerialNumber;
using SerialPacket = Serial.V06.SerialPacket;

namespace ELROLIA.Common.IO.Old;

public class JTSerialPort : IDisposable
{
    public string PortName { get; }
    public SerialPort Port { get; protected set; }
    /// <summary>
    /// When true, ReadAnswerAsync spins on BytesToRead instead of awaiting a read on an empty port.
    /// </summary>
    public bool BusyWaitRx { get; }

    public bool IsOpen => Port.IsOpen;
    private readonly ILogger<JTSerialPort> _logger = Logging.GetLogger<JTSerialPort>();
    private readonly ILogger _usbLogger = Logging.GetUSBLogger();

    /// <summary>
    /// Total time ReadAnswerAsync waits for the expected reply per call, not per byte; CmdAsync
    /// gets this budget once per try.
    /// </summary>
    public TimeSpan ReadTimeout { get; set; } = TimeSpan.FromSeconds(0.1);

    // Bytes consumed from the parsed sequence up to the end of the frame last returned by TryReadAnswer.
    private long _answerEnd;

    /// <summary>
    /// Read messages from JT.
    /// </summary>
    /// <param name="portName"></param>
    public JTSerialPort(string portName, bool busyWaitRx)
    {
        PortName = portName;
        BusyWaitRx = busyWaitRx;
        // Opened right away at 115200 baud, so an unusable port name fails here in the
        // constructor.
        Port = DeviceHelper.CreateSerialPort(portName, 115200);
        Port.Open();
    }

    /// <summary>
    /// Opens the given port only if it is not already open; Dispose still disposes it, so this
    /// instance takes ownership of the port.
    /// </summary>
    public JTSerialPort(SerialPort port, bool busyWaitRx)
    {
        PortName = port.PortName;
        Port = port;
        BusyWaitRx = busyWaitRx;
        if (!port.IsOpen)
        {
            Port.Open();
        }
    }

    public void Dispose()
    {
        // Exceptions from disposing the port are swallowed, so Dispose never throws.
        try
        {
            Port.Dispose();
        }
        catch
        {
            // ignored
        }
    }

    /// <summary>
    /// Marks the start of every frame on the wire; WritePreambles also sends runs of it as filler,
    /// and TryReadAnswer skips such runs.
    /// </summary>
    public const byte Preamble = 0xaa;
    protected const ushort CmdProdInfo = 0x0101;
    protected const ushort CmdRestart = 0x0102;
    protected const ushort CmdEnterPrgMode = 0x0104;

    /// <summary>
    /// Execute a command. Will retry a request up to 3 times on timeout.
    /// </summary>
    /// <returns></returns>
    public async Task<SerialPacket> CmdAsync(SerialPacket req, ushort ansId = 0, CancellationToken ct = default,
        int tries = 3)
    {
        // Zero means the reply carries the same command id as the request.
        if (ansId == 0)
        {
            ansId = req.CommandId;
        }

        var currentTry = 1;
        while (true)
        {
            await SendPacketAsync(req, ct);
            try
            {
                return await ReadAnswerAsync(ansId, ct: ct);
            }
            catch (TimeoutException ex)
            {
                // Only timeouts are retried; NOK, ERROR and I/O exceptions leave CmdAsync at once.
                _logger?.LogError(ex,  "Timeout on cmd 0x{cmd:x4} (try {try}/{tries})", req.CommandId, 
                    currentTry, tries);
                // Each try resends the request, and the timeout is rethrown only on the try
                // numbered tries: with tries = 3, the third timeout propagates after two resends.
                if (currentTry == tries)
                {
                    throw;
                }

                await WritePreambles(100);
                currentTry += 1;
            }
        }
    }

    public async Task WritePreambles(int numPreambles = 100)
    {
        // The pool may hand back a larger array, so only the first numPreambles bytes are filled
        // and written.
        var bytes = ArrayPool<byte>.Shared.Rent(numPreambles);
        try
        {
            for (var i = 0; i < numPreambles; i++)
            {
                bytes[i] = Preamble;
            }

            await Port!.BaseStream.WriteAsync(bytes, 0, numPreambles);
            await Port!.BaseStream.FlushAsync();
            if (_usbLogger.IsEnabled(LogLevel.Debug))
            {
                _usbLogger.LogDebug("TX: 0x{tx}", new string('F', numPreambles * 2));
            }
        }
        finally
        {
            ArrayPool<byte>.Shared.Return(bytes);
        }
    }

    public async Task SendPacketAsync(SerialPacket req, CancellationToken ct = default)
    {
        if (!Port.IsOpen)
            throw new IOException("Port is closed.");

        // One extra byte for the leading preamble; the packed packet fills bytes 1 through PktLen.
        var totLen = req.PktLen + 1;
        var bytes = ArrayPool<byte>.Shared.Rent(totLen);
        try
        {
            bytes[0] = Preamble;
            req.Pack(bytes.AsSpan()[1..totLen]);
            await Port.BaseStream.WriteAsync(bytes, 0, totLen, ct);
            await Port.BaseStream.FlushAsync(ct);
            if (_usbLogger.IsEnabled(LogLevel.Debug))
            {
                _usbLogger.LogDebug("TX: 0x{tx}", bytes.AsSpan()[..totLen].Hexlify());
            }
        }
        catch (InvalidOperationException ex)
        {
            // An InvalidOperationException from the write or flush is rewrapped as IOException,
            // the same type the closed-port check throws.
            throw new IOException("Send packet failed.", ex);
        }
        finally
        {
            ArrayPool<byte>.Shared.Return(bytes);
        }
    }

    public async Task<SerialPacket> ReadAnswerAsync(ushort expectedReplyId, CancellationToken ct = default)
    {
        // Bytes pile up from offset 0 for the whole call, and each pass reparses everything
        // received after the last frame handled. A frame split across reads is therefore still found.
        var recBuf = ArrayPool<byte>.Shared.Rent(8096);
        try
        {
            // The deadline covers the whole call; once it passes, the loop ends and
            // TimeoutException is thrown even if part of a frame was received.
            var sw = TimerStopwatch.StartNew(ReadTimeout);
            var readPtr = 0;
            var parseStart = 0;
            while (sw.Running)
            {
                // Busy-wait mode loops back without awaiting, using CPU until data arrives or the
                // timer expires.
                if (BusyWaitRx && Port.BytesToRead == 0)
                {
                    continue;
                }

                // Reads at most 64 bytes per pass and appends them at readPtr, so earlier unparsed
                // bytes stay in place.
                var bytesRead = await Port.BaseStream.ReadAsync(recBuf, readPtr, Math.Min(64, recBuf.Length - readPtr), ct);
                readPtr += bytesRead;
                // Parsing waits until at least 6 bytes have arrived.
                if (readPtr < 6)
                {
                    continue;
                }

                // The sequence starts at parseStart, so the offsets TryReadAnswer reports are
                // relative to it.
                var sequence = new ReadOnlySequence<byte>(recBuf, parseStart, readPtr - parseStart);
                while (TryReadAnswer(sequence, out var ans))
                {
                    // NOK and ERROR replies end the call with an exception, whatever command id
                    // they carry.
                    if (ans.IsNok)
                    {
                        throw new JTNOKException(
                            $"Got NOK to cmd 0x{expectedReplyId:x4}: {ans.Data.Hexlify()}");
                    }
                    if (ans.IsError)
                    {
                        throw new IOException($"Got ERROR to cmd 0x{expectedReplyId:x4}: {ans.Data.Hexlify()}");
                    }
                    if (ans.CommandId == expectedReplyId)
                    {
                        return ans;
                    }
                    // Skips past the unrelated frame. For example, parseStart 0 with 12 bytes
                    // consumed through that frame's end gives parseStart 12, and the rest of the
                    // buffer is parsed next.
                    parseStart += (int)_answerEnd;
                    sequence = new ReadOnlySequence<byte>(recBuf, parseStart, readPtr - parseStart);
                }
                // got incomplete message, keep reading
            }
            throw new TimeoutException("Read ans timed out.");
        }
        finally
        {
            ArrayPool<byte>.Shared.Return(recBuf);
        }
    }

    /// <summary>
    /// Scans forward to a preamble, skips the whole run of preamble bytes, then reads a
    /// little-endian header whose second 16-bit field is the frame length, including the 4 header
    /// bytes. It returns false when the data ends before a full frame, so the caller reads more. A
    /// frame that fails Unpack is skipped, and the search resumes at the next preamble.
    /// </summary>
    bool TryReadAnswer(ReadOnlySequence<byte> sequence, [NotNullWhen(true)] out SerialPacket? ans)
    {
        var reader = new SequenceReader<byte>(sequence);
        while (reader.TryAdvanceTo(Preamble))
        {
            reader.AdvancePast(Preamble);
            // Gives up for this call, rather than searching on, when fewer than 6 bytes follow the
            // preambles.
            if (reader.Remaining < 6)
            {
                ans = null;
                return false;
            }
            if (!TryReadUint16(ref reader, out _))
            {
                continue;
            }
            if (!TryReadUint16(ref reader, out var pktLen))
            {
                continue;
            }
            // pktLen counts the 4 header bytes: pktLen 10 means 6 bytes follow the header.
            var dataLen = pktLen - 4;

            if (reader.Remaining < dataLen)
            {
                ans = null;
                return false;
            }
            // Steps back to the first header byte so Unpack sees the whole frame, header included.
            reader.Rewind(4);
            // The fast path slices the frame in place when it lies in one contiguous segment; the
            // else branch copies it out when it spans segments.
            if (reader.UnreadSpan.Length >= pktLen)
            {
                var span = reader.UnreadSpan[..pktLen];
                reader.Advance(span.Length);
                var packet = new SerialPacket();
                if (packet.Unpack(span))
                {
                    _answerEnd = reader.Consumed;
                    ans = packet;
                    return true;
                }
            }
            else
            {
                var span = new byte[pktLen];
                if (reader.TryCopyTo(span))
                {
                    reader.Advance(span.Length);
                    var packet = new SerialPacket();
                    if (packet.Unpack(span))
                    {
                        _answerEnd = reader.Consumed;
                        ans = packet;
                        return true;
                    }
                }
            }
        }
        ans = null;
        return false;
    }

    public static bool TryReadUint16(ref SequenceReader<byte> reader, out ushort value)
    {
        value = 0;
        if (!reader.TryRead(out byte b0))
        {
            return false;
        }
        if (!reader.TryRead(out byte b1))
        {
            return false;
        }
        // Little-endian: bytes 0x34 then 0x12 give 0x1234. On failure, value is 0 and any byte
        // already read stays consumed.
        value = (ushort)(b0 | (b1 << 8));
        return true;
    }

    public ProdInfo? ProdInfo { get; private set; }

    /// <summary>
    /// Get software id, version and device serial number from JT. 
    /// </summary>
    public async Task<ProdInfo> GetProdInfo()
    {
        // Requests product info with a one-byte payload of 0x01; the reply is parsed and also
        // cached in ProdInfo.
        var reply = await CmdAsync(new SerialPacket(CmdProdInfo, [0x01]));
        return ProdInfo = new ProdInfo(reply);
    }

    /// <summary>
    /// Send restart command. Does not wait for reply.
    /// </summary>
    public virtual async Task ResetAsync()
    {
        // Right after sending the restart command, the port object is replaced by Reopen.
        await SendPacketAsync(new SerialPacket(CmdRestart));
        await Reopen();
    }

    /// <summary>
    /// Retries for up to 5 seconds. Each attempt disposes the current port, waits 200 ms, then
    /// creates and opens a new one. Exceptions are logged and retried, and IOException is thrown
    /// once time runs out. The do-while makes at least one attempt.
    /// </summary>
    public async Task Reopen()
    {
        // This dance reopens Port considering error states
        var sw = TimerStopwatch.StartNewFromMilliseconds(5_000);
        do
        {
            try
            {
                Port!.Dispose();
                await Task.Delay(200);
                if (!Port.IsOpen)
                {
                    Port = DeviceHelper.CreateSerialPort(this.PortName, 115200);
                    Port.Open();
                }

                if (Port.IsOpen)
                {
                    return;
                }
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, "Failed to reopen port {port}", this.PortName);
            }
        }
        while (sw.Running);

        throw new IOException("Failed to reopen port " + this.PortName + ".");
    }
}

/// <summary>
/// Exception type for NOK literal.
/// </summary>
public class JTNOKException : Exception
{
    public JTNOKException(string s) : base(s)
    {
    }
}

public class ProdInfo
{
    /// <summary>
    /// Software id.
    /// </summary>
    public JTSoftwareID Id { get; }

    /// <summary>
    /// Software version.
    /// </summary>
    public JTSoftwareVersion SoftwareVersion { get; }

    /// <summary>
    /// JT serial number.
    /// </summary>
    public SerialNumber SerialNumber { get; }

    /// <summary>
    /// Raw production data.
    /// </summary>
    public ProdData ProductionData { get; }

    /// <summary>
    /// Every value comes from the reply's Data. The version is built from the two software id parts
    /// and the first two version bytes, Id is read back from that version, and the serial number
    /// comes from the raw serial field.
    /// </summary>
    public ProdInfo(SerialPacket prodInfoReply)
    {
        ProductionData = new ProdData(prodInfoReply.Data);
        SoftwareVersion = new JTSoftwareVersion(ProductionData.sw_id1,
            ProductionData.sw_id2, ProductionData.sw_version[0], ProductionData.sw_version[1]);
        Id = SoftwareVersion.ID;
        SerialNumber = SerialNumber.FromActual(ProductionData.serial_number);
    }
}
