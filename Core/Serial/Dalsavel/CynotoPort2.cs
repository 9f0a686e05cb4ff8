/*
 * Drives a request/answer packet protocol over a TransportStream wrapped in a duplex pipe. Each
 * command goes through CmdAsync, which packs the request behind a 0xff preamble byte, flushes it,
 * and reads bytes until the answer factory recognises a complete answer packet. CmdAsync retries
 * only when the peer reports an unknown command. DstCpu and ReadTimeout are shared state read by
 * every command, so Probe and Reset change them for later calls as a side effect. Firmware info,
 * memory reads and writes, echo and bootloader entry are built from Probe, Reset and CmdAsync.
 */
using System;
using System.Buffers;
using System.Diagnostics;
using System.IO.Pipelines;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using JetBrains.Annotations;
using Pipelines.Sockets.Unofficial;
using static Serial.Data.Dsg.PROBE_OP_FLAGS;
using Serial.Data;
using Serial.Data.Dsg;
using Serial.Data.Garvevex;
using Serial.Data.Structs;
using Util;
using Util.Logging;
using CommErrorCodes = ELROLIA.Common.IO.CynotoNOKCommonCodes;

namespace Serial.Dalsavel {
public class CynotoPort2 : IDisposable, IAsyncDisposable {
    /// <summary>
    /// Parses received bytes into typed answer packets and reports where a parsed answer ends,
    /// which ReadAnswerAsync needs to consume the right amount.
    /// </summary>
    private readonly CynotoAnsFactory                   _ansFactory = new SSPCynotoAnsFactory();
    private readonly IMeasuredDuplexPipe               _pipe;
    /// <summary>
    /// Set only after every disposal step has finished, so a later Dispose or DisposeAsync returns
    /// at once; if a step throws it stays false and a later call repeats all steps.
    /// </summary>
    private          bool                              _disposed;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly TransportStream? _transportStream;

    /// <summary>
    /// Bounds one whole ReadAnswerAsync call, not each single pipe read; the constructor starts it
    /// at one second.
    /// </summary>
    public                   TimeSpan        ReadTimeout { get; set; }
    /// <summary>
    /// Copied into every request by SendPacketAsync just before packing, so a change here affects
    /// all later packets.
    /// </summary>
    public                   int             DstCpu      { get; set; }
    public                   TransportStream TransportStream { get => _transportStream ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Serial.TransportStream Serial.Dalsavel.CynotoPort2::TransportStream()' is null."); }
    public                   long            TotalBytesReceived => _pipe.TotalBytesSent;
    public                   long            TotalBytesSent     => _pipe.TotalBytesReceived;
                    protected PipeReader            Reader => ((IDuplexPipe)this._pipe).Input;
                    protected PipeWriter            Writer => ((IDuplexPipe)this._pipe).Output;
    private static readonly   ILogger                       Log = Logging.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

    public CynotoPort2(TransportStream transportStream) {
        _transportStream = transportStream;
        _pipe = (IMeasuredDuplexPipe)StreamConnection.GetDuplex(transportStream);
        ReadTimeout = TimeSpan.FromMilliseconds(1000);
    }

    /// <summary>
    /// Completes the writer, then the reader, and only then disposes the transport stream the pipe
    /// sits on.
    /// </summary>
    public void Dispose() {
        if (this._disposed) return;
        Log.Trace("");
        this.Writer.Complete();
        this.Reader.Complete();
        this.TransportStream.Dispose();
        this._disposed = true;
    }

    /// <summary>
    /// Same order as Dispose, awaiting each step before the next.
    /// </summary>
    public async ValueTask DisposeAsync() {
        if (this._disposed) return;
        Log.Trace("");
        await this.Writer.CompleteAsync();
        await this.Reader.CompleteAsync();
        await this.TransportStream.DisposeAsync();
        this._disposed = true;
    }



    /// <summary>
    /// Sends req and waits for its answer, up to tries rounds. Only an NOK answer with error code
    /// UnknownCmd leads to another round; any other answer is either returned because it matches
    /// TAns or ends the call with an exception at once. With tries of 0 or less the loop never runs
    /// and the tries-exhausted exception is thrown. Example: tries = 3 and three UnknownCmd answers
    /// give two warnings, then a CynotoException on the third round.
    /// </summary>
    [PublicAPI]
    public async Task<TAns> CmdAsync<TAns>(
        CynotoPktBase                     req,
        CancellationToken                ct    = default,
        int                              tries = 3
    ) where TAns : CynotoPktBase {
        req = req ?? throw new ArgumentNullException(nameof(req));
        for (var i = 0; i < tries; i++) {
            // Send request
            await SendPacketAsync(req);

            // Wait answer
            var ansPkt = await this.ReadAnswerAsync(ct);

            // If answer contains an NOK, retry answer
            if (ansPkt is CynotoAnswerNOK ansNok) {
                switch ((CommErrorCodes) ansNok.Data.error_code) {
                    // This case is checked first, so an NOK answer is handed back when the caller
                    // asked for that type, whatever its error_code.
                    case var _ when ansPkt is TAns:
                        // Not supported, Unknown CMD, known answer: Return
                        // For some reason, Unknown CMD is actually NOK.MAGIC_MISMATCH... but client library works with answer.status
                        return (TAns) ansPkt;

                    // On the last round (i == tries - 1) the failure is thrown instead of logged.
                    case CommErrorCodes.UnknownCmd:
                        // Desynced, try again
                        if (i == tries - 1) throw new CynotoException($"Transaction failed with {ansNok.Name}!");

                        Log.Warn($"Transaction failed with {ansNok.Name}!");
                        // continue applies to the for loop, so the request is sent again.
                        continue;

                    // Any other error code aborts without a retry.
                    default:
                        throw new InvalidOperationException("Unknown comm_status received.");
                }
            }

            // Try cast answer to target type
            if (ansPkt is TAns ansTypecasted) {
                return ansTypecasted;
            }

            // An answer that is not an NOK but has the wrong type is not retried.
            throw new CynotoException($"Failed to match reply to request! Request: {req.Name} Answer: {ansPkt.Name}", req, ansPkt);
        }

        throw new InvalidOperationException($"Failed to {nameof(CmdAsync)} the {req.Name} request. Tries exhausted.");
    }

    /// <summary>
    /// Sets the target CPU, stages the packet bytes in the pipe and flushes them; the flush result
    /// tells whether the flush was cancelled or the reading side has completed.
    /// </summary>
    [PublicAPI]
    public ValueTask<FlushResult> SendPacketAsync(
        CynotoPktBase                     req,
        CancellationToken                ct = default
    ) {
        req = req ?? throw new ArgumentNullException(nameof(req));
        Log.Trace("");

        ct.ThrowIfCancellationRequested();

        req.DstCpu = this.DstCpu;

        WritePacketData(req, ct);

        return FlushAsync(ct);
    }


    /// <summary>
    /// Bytes are only staged here; nothing reaches the stream until FlushAsync runs. The frame is
    /// one 0xff byte followed by the packed request, so a request with TotalLength 10 takes 11
    /// bytes. GetSpan may hand back more room than asked, but Advance commits only packetLength
    /// bytes.
    /// </summary>
    protected void WritePacketData(
        CynotoPktBase                     req,
        CancellationToken                ct      = default
    ) {
        Log.Trace("");
        
        var packetLength = 1 + req.TotalLength;
        var span         = this.Writer.GetSpan(packetLength);

        // Write preamble byte
        span[0] = 0xff;

        // Write packet body
        req.Pack(span.Slice(1, req.TotalLength));

        Log.Debug("jab tx " + span.Slice(0, packetLength).Hexlify());
        this.Writer.Advance(packetLength);
    }



    /// <summary>
    /// Writes len bytes of 0xff in one burst, 30 by default, and flushes them straight away.
    /// </summary>
    [PublicAPI]
    public ValueTask<FlushResult> WritePreambles(
        int len = 30
    ) {
        var span = this.Writer.GetSpan(len);

        // Write preamble 1s
        for (var i = 0; i < len; i++)
            span[i] = 0xff;

        this.Writer.Advance(len);

        return FlushAsync();
    }

    protected ValueTask<FlushResult> FlushAsync(CancellationToken ct = default) => Writer.FlushAsync(ct);


#pragma warning disable 1998
    [PublicAPI]
    public async Task<CynotoPktBase> ReadAnswerAsync(
        CancellationToken ct = default
    ) {
        Log.Trace("");

        // Created once before the loop, so ReadTimeout bounds the whole wait across all partial
        // reads.
        using var timeoutSrc = new CancellationTokenSource(this.ReadTimeout);

        using var linkedTimeoutSrc = CancellationTokenSource.CreateLinkedTokenSource(timeoutSrc.Token, ct);
        while (true) {
            ReadResult result;
            try {
                result = await this.Reader.ReadAsync(linkedTimeoutSrc.Token);
            } catch (OperationCanceledException) {
                // A cancel from the caller's token passes through as OperationCanceledException;
                // only a cancel caused by the timeout becomes a TimeoutException.
                if(ct.IsCancellationRequested) throw;
                throw new TimeoutException("Read timed out.");
            }

            var buff                                                     = result.Buffer;
            Log.Trace($"Buffer contains {buff.Length} bytes");
            if (this._ansFactory.TryReadAnswer(buff, out var ansPkt, out var end)) {
                Log.Trace($"Successfully read answer {ansPkt.Name}");
                // Consumes exactly the answer's bytes, leaving any bytes after it for the next
                // read.
                Reader.AdvanceTo(end);
                return ansPkt;
            }
            Log.Trace($"No answer in buffer of {buff.Length} bytes");
            // Marks everything up to end as consumed but the whole buffer as examined, so the next
            // ReadAsync waits for new bytes instead of handing back the same incomplete data.
            Reader.AdvanceTo(end, buff.End);

            // A completed reader with no answer in the buffer means no further bytes can arrive.
            if (result.IsCompleted) {
                Log.Trace("Reader completed: no more data will ever come. This should only happen if the underlying stream is disposed while we are reading!");
                await Reader.CompleteAsync();
                throw new TimeoutException("Stream closed before read could finish!");
            }

            // Catches a timeout that fires after ReadAsync has already returned data.
            if (timeoutSrc.IsCancellationRequested) {
                // Cancellation was probably due to timeout. Throw timeout instead of OperationCanceled
                throw new TimeoutException("Read timed out.");
            }
        }
    }
#pragma warning restore 1998


    /// <summary>
    /// Probes the device at address dst. The cast keeps only the low byte, so dst = 300 targets 44.
    /// When dst is 100, the answer's main_cpu_nr becomes DstCpu for all later commands.
    /// </summary>
    [PublicAPI]
    public async Task<CynotoAnswerProbe_Data> Probe(
        int               dst = 100,
        CancellationToken ct  = default
    ) {
        var req = new CynotoRequestProbe();

        DstCpu = (byte) dst;

        var probeAnsPkt = await CmdAsync<CynotoAnswerProbe>(req, ct);

        if (dst == 100) DstCpu = probeAnsPkt.Data.main_cpu_nr;

        return probeAnsPkt.Data;
    }


    /// <summary>
    /// Asks the device to reset in the given mode with a single try, so any NOK other than an
    /// answer of the expected type ends it at once. The read timeout is raised to five seconds for
    /// this command and restored in the finally block even when the command throws; the answer
    /// itself is discarded.
    /// </summary>
    [PublicAPI]
    public async Task Reset(
        RESET_MAGIC_TYPE  resetType,
        CancellationToken ct = default
    ) {
        var resetReq = new CynotoRequestReset();

        resetReq.Data.magic       = 0x55AA5AA5u;
        resetReq.Data.reset_magic = resetType;

        var prevReadTimeout = ReadTimeout;
        ReadTimeout = TimeSpan.FromSeconds(5);

        try {
            var resetAns = await CmdAsync<CynotoAnswerReset>(resetReq, ct, tries: 1);
        } finally {
            this.ReadTimeout = prevReadTimeout;
        }
    }


    /// <summary>
    /// Reads the product description table whose address and size come from the probe answer,
    /// probing first when no probe data is passed. The answer must carry exactly 112 bytes of ext
    /// data, otherwise a SerialException reports the pointer and length.
    /// </summary>
    [PublicAPI]
    public async Task<ProductDescrTableV01> GetFirmwareInfo(
        CynotoAnswerProbe_Data? probeData = null,
        CancellationToken      ct        = default
    ) {
        probeData ??= await Probe(ct: ct);
        var ptr  = probeData.cdata.product_table_ptr;
        var size = probeData.cdata.product_table_size;

        var ans = await ReadMem(ptr, size, ct);

        if (ans.ExtData.Length != 112)
            throw new SerialException( $"Read ext data did not match size of {nameof(ProductDescrTableV01)}! Ptr: 0x{ptr:x8}, Len: 0x{size:x8}");

        return new ProductDescrTableV01(ans.ExtData);
    }


    [PublicAPI]
    public async Task<CynotoAnswerReadMem> ReadMem(
        uint              addr,
        ushort            len,
        CancellationToken ct = default
    ) {
        // The request carries only the start address and byte count; the bytes read come back in
        // the answer's ExtData.
        var req = new CynotoRequestReadMem {
            Data = {
                addr   = addr,
                length = len
            }
        };

        return await CmdAsync<CynotoAnswerReadMem>(req, ct);
    }


    [PublicAPI]
    public async Task<CynotoAnswerWriteMem> WriteMem(
        uint              addr,
        byte[]            data,
        CancellationToken ct = default
    ) {
        data = data ?? throw new ArgumentNullException(nameof(data));
        // The address goes into the ext header and the payload travels as ext data.
        var req = new CynotoRequestWriteMem {
            Data = {
                header = {
                    ext_address = addr
                }
            },
            ExtData = data
        };

        return await CmdAsync<CynotoAnswerWriteMem>(req, ct);
    }


    /// <summary>
    /// Sends data for the device to echo back, using the default three tries and no cancellation
    /// token.
    /// </summary>
    [PublicAPI]
    public async Task<CynotoAnswerEchoExt> EchoExt(
        byte[] data
    ) {
        data = data ?? throw new ArgumentNullException(nameof(data));
        var req = new CynotoRequestEchoExt {
            ExtData = data
        };

        return await CmdAsync<CynotoAnswerEchoExt>(req) ?? throw new InvalidOperationException("[NullGuard] Return value of method 'System.Threading.Tasks.Task`1<Serial.Data.Dsg.CynotoAnswerEchoExt> Serial.Dalsavel.CynotoPort2::EchoExt(System.Byte[])' is null.");
    }



    /// <summary>
    /// Probes first and returns if the IN_BIG_BOOTLOADER flag is set. Otherwise it runs up to three
    /// reset-and-probe rounds, so at most three resets and four probes in total, before giving up
    /// with a CynotoException. Each Probe uses the default address, so DstCpu is set back to the
    /// main CPU number every round.
    /// </summary>
    public async Task EnsureInBootLoader(CancellationToken ct = default) {
        // Check if CPU1 is in bootloader
        var probeAns = await Probe(ct: ct);

        if (probeAns.op_flags.HasFlag(IN_BIG_BOOTLOADER)) return;

        // Okay, not in bootloader. Try rebooting up to three times
        for (var i = 0; i < 3; i++) {
            Log.Debug("CPU1 not in bootloader, restarting");
            await Reset(RESET_MAGIC_TYPE.RESTART_IN_BOOTLOADER, ct);
            probeAns = await Probe(ct: ct);
            if (probeAns.op_flags.HasFlag(IN_BIG_BOOTLOADER)) return;
        }

        throw new CynotoException($"Failed to set {DstCpu} in bootloader.");
    }
}
}
