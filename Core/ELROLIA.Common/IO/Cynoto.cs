/*
 * Exchanges framed request/answer packets with a device through an ICynotoDriver byte stream.
 * SendPkt puts two 0xFF bytes in front of each packed request and writes it through the driver.
 * ReadAns collects received bytes in one shared buffer and hands them to the answer factory,
 * skipping waitinfo replies and stretching its deadline by the wait they announce. CmdAsync joins
 * the two, retrying after timeouts with a driver stack reset in between; Probe and Reset build on
 * these calls. DstCpu is stamped onto each request, and Probe replaces its default of 100 with the
 * device's main CPU number.
 */
using System.Buffers;
using Microsoft.Extensions.Logging;
using ELROLIA.Common.Dsg;
using ELROLIA.Common.Dsg.Generated._main;
using ELROLIA.Common.Framework;
using ELROLIA.Common.IO.Drivers;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;

namespace ELROLIA.Common.IO;

public class Cynoto : IDisposable
{
    private readonly ILogger<Cynoto> _logger = Logging.GetLogger<Cynoto>();

    public ICynotoDriver Driver { get; }
    public CynotoAnsFactory AnsFactory { get; } = new SSPCynotoAnsFactory();

    /// <summary> 100 for default behavior. </summary>
    public int DstCpu { get; set; } = 100;
    public TimeSpan ReadTimeout { get; set; } = TimeSpan.FromMilliseconds(500);
    public long RxRawBytes { get; private set; } = 0;
    public long TxRawBytes { get; private set; } = 0;

    /// <summary>
    /// One 128 KiB receive buffer is shared by every ReadAns call, and each call starts writing at
    /// offset 0. Bytes left over from an earlier call are therefore dropped, and concurrent reads
    /// would overwrite each other.
    /// </summary>
    private readonly byte[] _rxFifo = new byte[128 * 1024];

    public Cynoto(ICynotoDriver driver)
    {
        Driver = driver;
    }

    public void Dispose()
    {
        Driver.Dispose();
    }

    /// <summary>
    /// Send request, wait for reply. Throws TimeoutException if socket read times out before request is fulfilled.
    /// </summary>
    /// <param name="retries">Number of retries</param>
    public async Task<TAns> CmdAsync<TAns>(CynotoPktBase req, int retries = 1, CancellationToken ct = default) where TAns : CynotoPktBase
    {
        // The total number of sends is retries + 1; for example, retries = 1 allows one resend
        // after a timeout.
        if (retries is < 0 or > 10) throw new ArgumentOutOfRangeException(nameof(retries));

        req.DstCpu = DstCpu;

        while (true)
        {
            try
            {
                await SendPkt(req, ct);

                // Up to three answers are read per send, and answers that are not TAns are
                // skipped. If none of the three matches, control falls through to the same
                // decrement-and-reset path as a timeout and the request is sent again.
                for (int read = 0; read < 3; read++)
                {
                    var ans = await ReadAns(ReadTimeout, ct);
                    if (ans is CynotoAnswerNOK nok)
                    {
                        // A NOK is never retried: error code -1 becomes a plain CynotoException,
                        // and any other code becomes a CynotoNOKException that carries the
                        // request.
                        if (nok.Data.error_code == -1)
                        {
                            _logger.LogError("Device replied bad extended data checksum.");
                            throw new CynotoException("Device replied bad extended data checksum.");
                        } 
                        else
                        {
                            throw new CynotoNOKException(req, nok);
                        }
                    }

                    if (ans is TAns tAns) return tAns;
                }
            }
            catch (TimeoutException)
            {
                // Once the retries are used up, the original TimeoutException is rethrown
                // unchanged.
                if (retries <= 0) throw;
                _logger.LogDebug("TMO");
            }

            retries--;
            // The driver stack is reset before every resend, so the next attempt starts from a
            // fresh link state.
            await Driver.ResetCynotoStack(ct);
        }
    }

    /// <summary>
    /// Send request, wait for reply. Throws CynotoNOKException if device replied NOK.
    /// Throws TimeoutException if socket read times out before request is fulfilled.
    /// </summary>
    /// <param name="retries">Number of retries</param>
    public async Task<CynotoPktBase> CmdAsync(CynotoPktBase req, int retries = 3, CancellationToken ct = default) => await CmdAsync<CynotoPktBase>(req, retries, ct);

    public async Task SendPkt(CynotoPktBase req, CancellationToken ct = default)
    {
        // The two extra bytes hold the 0xFF 0xFF preamble. The rented array may be longer, so only
        // totalLength bytes are packed and sent.
        int totalLength = req.TotalLength + 2;
        byte[] tx = ArrayPool<byte>.Shared.Rent(totalLength);

        try
        {
            tx[0] = tx[1] = 0xFF;

            req.Pack(tx.AsSpan(2, totalLength - 2));

            ReadOnlyMemory<byte> txMemory = tx.AsMemory(0, totalLength);
            await Driver.Tx(txMemory, ct);
            // The byte count includes the two preamble bytes.
            TxRawBytes += txMemory.Length;

            _logger.LogTrace("TX {cmd} to CPU {dstCpu}:\n{data}", req.Name, req.DstCpu, req.DataFromDerived.ToString());
        }
        catch (Exception ex) when (ex is InvalidOperationException or IOException)
        {
            _logger.LogWarning(ex, "Error during serial port write.");
        }
        finally
        {
            ArrayPool<byte>.Shared.Return(tx);
        }
    }

    public Task<CynotoPktBase> ReadAns(CancellationToken ct = default) => ReadAns(ReadTimeout, ct);
    public async Task<CynotoPktBase> ReadAns(TimeSpan timeout, CancellationToken ct = default)
    {
        var rxMem = _rxFifo.AsMemory();
        TimerStopwatch sw = TimerStopwatch.StartNew(timeout);
        int bufPtr = 0, handled = 0;

        do
        {
            int read = await Driver.Rx(rxMem[bufPtr..], ct);
            RxRawBytes += read;

            if (read != 0)
            {
                // The deadline restarts on every non-empty read, so the timeout measures silence
                // rather than total time. With the 500 ms default, a slow trickle of bytes whose
                // gaps stay under 500 ms keeps the read going.
                sw.Restart();
                bufPtr += read;
                var data = new ReadOnlySequence<byte>(rxMem[handled..bufPtr]);

                // Parsing always covers the range from handled to bufPtr. A false result means the
                // data holds no complete answer yet, so the outer loop waits for more bytes.
                while (AnsFactory.TryReadAnswer(data, out var ans, out var position))
                {
                    // The position returned by the factory marks the end of the parsed answer. Its
                    // offset from the start of data is the number of bytes that answer used.
                    int o = (int)data.GetOffset(position);

                    if (ans is not CynotoAnswerNOK { IsWaitinfo: true })
                    {
                        _logger.LogTrace("RX {cmd} from CPU {cpu}:\n{data}", ans.Name, DstCpu, ans.DataFromDerived.ToString());
                        return ans;
                    }

                    _logger.LogDebug("Got waitinfo {waitinfoMs}: \n{data}", ((CynotoAnswerNOK)ans).WaitInfoMs, ans.DataFromDerived.ToString());

                    // A waitinfo reply is consumed by moving the handled pointer past it; any bytes
                    // already received after the waitinfo are parsed before the next Rx.
                    handled += o;
                    data = new ReadOnlySequence<byte>(rxMem[handled..bufPtr]);
                    // The waitinfo's own duration replaces the current deadline, so the device
                    // gets exactly the time it asked for.
                    sw = TimerStopwatch.StartNewFromMilliseconds(((CynotoAnswerNOK)ans).WaitInfoMs);
                }
            }
        } while (sw.Running);

        // The message includes a hex dump of every byte received during this call, which helps
        // diagnose partial or garbled frames.
        throw new TimeoutException($"Read ans timed out. Got {bufPtr} bytes: {rxMem[..bufPtr].Hexlify()}");
    }

    public async Task<ProbeWrapper> Probe(CancellationToken ct = default)
    {
        var probe = await CmdAsync<CynotoAnswerProbe>(new CynotoRequestProbe(), ct: ct);
        // 100 is the default placeholder, so only the first probe after construction, or after
        // DstCpu is set back to 100, adopts the device's main CPU number.
        if (DstCpu == 100) DstCpu = probe.Data.main_cpu_nr;

        return new ProbeWrapper(probe);
    }

    public async Task Reset(CynotoResetType resetType, CancellationToken ct = default)
    {
        var type = resetType switch
        {
            CynotoResetType.Booty         => RESET_MAGIC_TYPE.BOOTY_INTO_SMALLBOOT,
            CynotoResetType.BigBootloader => RESET_MAGIC_TYPE.BOOTY_INTO_BIGBOOT,
            CynotoResetType.NormalMode    => RESET_MAGIC_TYPE.BOOTY_INTO_FW,
            CynotoResetType.NoReset       => RESET_MAGIC_TYPE.NO_RESET,
            CynotoResetType.NormalModeNoAnswer => RESET_MAGIC_TYPE.BOOTY_NO_ANS_RESET,
            _ => throw new ArgumentOutOfRangeException(nameof(resetType), resetType, null)
        };

        // Whether a reply is expected must be decided before the XOR below, because the
        // comparisons use the plain reset type.
        bool expectReply = type != RESET_MAGIC_TYPE.BOOTY_NO_ANS_RESET;
        // Special case: CPU1 is true-quiet on ==INTO_SMALLBOOT
        if (DstCpu == 1) expectReply = expectReply && (type != RESET_MAGIC_TYPE.BOOTY_INTO_SMALLBOOT);

        // The reset type goes out XORed with BOOTY_XOR_MAGIC, together with the fixed magic word
        // in the request.
        type ^= RESET_MAGIC_TYPE.BOOTY_XOR_MAGIC;

        var req = new CynotoRequestReset
        {
            Data = { magic = 0x55AA5AA5u, reset_magic = type },
            DstCpu = DstCpu
        };

        _logger.LogInformation("CPU {cpu} reset: {resetType}", DstCpu, resetType);
        await SendPkt(req, ct);

        // For CPU 1, the driver's post-reset hook runs after the send and before any reply is
        // awaited.
        if (DstCpu == 1) await Driver.HandleAfterReset(ct);

        if (!expectReply)
        {
            _logger.LogDebug("No reply expected, just returning.");
            return;
        }

        _logger.LogDebug("Waiting for reset reply from CPU {cpu}...", DstCpu);

        // A reset can take much longer than a normal command, so the reply gets five seconds
        // rather than ReadTimeout.
        var ans = await ReadAns(TimeSpan.FromSeconds(5), ct);

        if (ans is CynotoAnswerNOK { IsWaitinfo: true } nok)
            ans = await ReadAns(TimeSpan.FromMilliseconds(nok.WaitInfoMs), ct);

        // ReSharper disable once UseNegatedPatternMatching
        if (ans is not CynotoAnswerReset and not CynotoAnswerProbe)
            throw new CynotoException("Got bad reply after reset: " + ans.Name);

        _logger.LogDebug("Got CPU {cpu} reset reply: {replyID}", DstCpu, ans.Name);
    }
}

public class CynotoException : Exception
{
    public CynotoException(string s) : base(s) { }
}

public class CynotoNOKException : CynotoException
{
    public CynotoPktBase Req { get; }
    public CynotoAnswerNOK NOK { get; }
    /// <summary>
    /// The message shows the rejected command as four hex digits and casts error_code to
    /// CynotoNOKCommonCodes, so a known code prints as its name.
    /// </summary>
    public CynotoNOKException(CynotoPktBase req, CynotoAnswerNOK nok) :
        base($"CPU{req.DstCpu} replied NOK to cmd {req.Name} (0x{nok.Data.the_bad_cmd:x4}), error_code: {(CynotoNOKCommonCodes)nok.Data.error_code}, info: {nok.Data.info}")
    {
        Req = req; NOK = nok;
    }
}
