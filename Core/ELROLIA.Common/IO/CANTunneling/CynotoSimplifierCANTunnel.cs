/*
 * Sends and receives CAN frames through a CynotoSimplifier's SSP CAN commands: probing for the CAN
 * card, setting the baud rate, sending batches, polling for received frames, and a request/reply
 * helper tied to a node's session ID. Calls that need a different wait swap the simplifier's
 * ReadTimeout and put it back in a finally block, so the shared simplifier keeps its own timeout
 * even after a failure. Replies are sorted by CAN ID: 0x200 | SessionID is an acknowledgement,
 * 0x700 | SessionID a negative one.
 */
using Microsoft.Extensions.Logging;
using ELROLIA.Common.Dsg;
using ELROLIA.Common.Dsg.Generated._main;
using ELROLIA.Common.Framework;
using ELROLIA.Common.Util;

namespace ELROLIA.Common.IO.CANTunneling;

public class CynotoSimplifierCANTunnel(CynotoSimplifier jab)
{
    public CynotoSimplifier Simplifier { get; } = jab;
    /// <summary>
    /// Set by ConfigureCAN before the command is sent, so it holds the requested rate even if
    /// configuration fails; here it is used only in log messages.
    /// </summary>
    public int CurrentBaudRateKBits { get; private set; }

    public static bool IsValidBaudRate(int baudRateKBits)
    {
        return
            baudRateKBits is 0 or 125 or 250 or 500 or 1000;
    }

    private readonly ILogger<CynotoSimplifierCANTunnel> _logger = Logging.GetLogger<CynotoSimplifierCANTunnel>();

    /// <summary>
    /// Uses a 1 s read timeout. Returns true if the probe is sent with no error. The NOK with
    /// error_code -100 and info 0x7B returns true without logging. Any other Cynoto error is logged
    /// and also returns false; other exceptions propagate.
    /// </summary>
    public async Task<bool> DetectCANCard()
    {
        var oldTmo = Simplifier.ReadTimeout;
        try
        {
            // The probe is one zero-length frame, and its timeout_ms uses the same count * 2 + 100
            // formula as CANTx, giving 102 ms for one frame.
            Simplifier.ReadTimeout = TimeSpan.FromSeconds(1);
            // Get time request always gives a NOK, but for us that lets us know the card is there.
            var probe = new CynotoRequestSSP_CANTx
            {
                Data =
                {
                    flags = SSP_CAN_TXRX_FLAGS.CLEAR_BUFFER_BEFORE,
                    num_tx_pkts = 1,
                    timeout_ms = 1 * 2 + 100
                },
                ExtData = new CAN_Message
                {
                    can_id = 0xAA, // See docs for prodID.
                    flags = CAN_MESSAGE_FLAGS.None,
                    length = 0,
                }.ToArray()
            };
            probe.Header.ext_address = 0;
            await Simplifier.CmdAsync<CynotoAnswerSSP_CANTx>(probe);
            return true;
        }
        catch (CynotoException e)
        {
            if (e is CynotoNOKException { NOK: { Data.error_code: -100, Data.info: 0x7B } }) return true;

            _logger.LogError(e, "Failed to detect CAN card. Expected a NOK response but got {type}.", e.GetType());
        }
        finally
        {
            Simplifier.ReadTimeout = oldTmo;
        }
        return false;
    }

    public Task ConfigureCAN(int baudRateKBits,
        CAN_CONFIG_OPTIONS canOptions = CAN_CONFIG_OPTIONS.TX_MAILBOX_FIFO | CAN_CONFIG_OPTIONS.DISABLE_ERROR_IRQS,
        CancellationToken ct = default)
    {
        // The rate is checked before cancellation, so a bad rate throws ArgumentException even
        // when the token is already cancelled.
        if (!IsValidBaudRate(baudRateKBits))
        {
            throw new ArgumentException("Invalid baud rate: " + baudRateKBits);
        }

        ct.ThrowIfCancellationRequested();

        CurrentBaudRateKBits = baudRateKBits;
        _logger.LogDebug("Configuring CAN with baud {baud} kBit/s, options: {options}", baudRateKBits, canOptions);
        // Only interface 0 is configured; each accepted rate fits the ushort baud field.
        return Simplifier.CmdAsync<CynotoAnswerSSP_ConfigureCAN>(new CynotoRequestSSP_ConfigureCAN
        {
            Data =
            {
                baud_kbits = (ushort)baudRateKBits,
                can_interface_id = 0,
                flags = canOptions
            }
        }, ct: ct);
    }

    public async Task<CAN_Message?> CANCmd(CAN_Message cmd, CANTunnelNode node)
    {
        // Sends the frame with the receive buffer cleared first, then waits up to node.Timeout for
        // a reply addressed to this node's session.
        await CANTx(cmd);
        var txed = await RxOne(node.Timeout, node);
        switch (GetAckType(txed, node))
        {
            case CanAck.Ack:
                return txed;
            case CanAck.NoAns:
                return null;
            case CanAck.Nak:
                var errorType = cmd.payload.u8[2];
                throw new CANTunnelNACKException(cmd.can_id, errorType);
            default:
                return null;
        }
    }

    public CanAck GetAckType(CAN_Message? msg, CANTunnelNode node)
    {
        // Example with SessionID 0x05: ID 0x705 is Nak, 0x205 is Ack, any other ID is WrongId, and
        // a null message is NoAns.
        if (msg == null) return CanAck.NoAns;
        if (msg.can_id == (0x700 | node.SessionID)) return CanAck.Nak;
        if (msg.can_id == (0x200 | node.SessionID)) return CanAck.Ack;
        return CanAck.WrongId;
    }

    public Task CANTx(uint id, byte[]? data = null, bool extendedID = false)
    {
        // Standard frames take 11-bit IDs up to 0x7FF and extended frames 29-bit IDs up to
        // 0x1FFFFFFF; cases are tried in order, so 0x800 without extendedID throws at the first
        // case.
        switch (id)
        {
            case > 0x7FF when !extendedID:
                throw new ArgumentOutOfRangeException(nameof(id),
                    "ID must be between 0 and 7FF for non-extended frames. To send higher, set extendedID:true");
            case > 0x1FFFFFFF:
                throw new ArgumentOutOfRangeException(nameof(id), $"ID {id} too large to fit in extended ID frame.");
            default:
            {
                var txMsg = new CAN_Message
                {
                    can_id = id,
                    flags = extendedID ? CAN_MESSAGE_FLAGS.EXTENDED : CAN_MESSAGE_FLAGS.None,
                    length = (byte?)data?.Length ?? 0,
                };

                // With null data nothing is copied and the frame goes out with length zero.
                data?.CopyTo(txMsg.payload.Segment);
                return CANTx(txMsg);
            }
        }
    }

    public Task CANTx(CAN_Message txMsg, bool clearRxBuffer = true)
    {
        return CANTx([txMsg], clearRxBuffer);
    }

    public async Task<CANTxResult> CANTx(IEnumerable<CAN_Message> txMessages, bool clearRxBuffer = true)
    {
        // A List is used as it is; any other sequence is enumerated once, so the count and the
        // serialized payload agree.
        var msgs = txMessages as List<CAN_Message> ?? txMessages.ToList();
        var flags = clearRxBuffer
            ? SSP_CAN_TXRX_FLAGS.CLEAR_BUFFER_BEFORE
            : SSP_CAN_TXRX_FLAGS.None;

        // Each frame is serialized with ToArray and the results are joined in order into ExtData,
        // with the frame count in num_tx_pkts.
        var cmd = new CynotoRequestSSP_CANTx
        {
            Data =
            {
                flags = flags,
                num_tx_pkts = (ushort)msgs.Count,
                timeout_ms = (ushort)(msgs.Count * 2 + 100)
            },
            ExtData = msgs.SelectMany(msg => msg.ToArray()).ToArray()
        };
        cmd.Header.ext_address = 0;
        // The device gets 2 ms per frame plus 100 ms, and the host waits 100 ms more for its
        // reply; for 10 frames that is 120 ms on the device and 220 ms on the host.
        var tmo = TimeSpan.FromMilliseconds(cmd.Data.timeout_ms + 100);
        var prevTmo = Simplifier.ReadTimeout;
        Simplifier.ReadTimeout = tmo;

        try
        {
            var txResult = await Simplifier.CmdAsync<CynotoAnswerSSP_CANTx>(cmd);
            return new CANTxResult(txResult.Data.tx_err_cnt);
        }
        catch (CynotoNOKException e)
        {
            _logger.LogError(e, "Failed to TX on CAN on baud {baud} kbit/s", CurrentBaudRateKBits);
            throw new CANTxFailedException();
        }
        finally
        {
            Simplifier.ReadTimeout = prevTmo;
        }
    }

    public async Task<CAN_Message?> RxOne(TimeSpan timeout, CANTunnelNode? node = null)
    {
        // Frames are polled one at a time. Each poll can itself wait the full timeout, so a call
        // can last longer than timeout when a poll starts near the end.
        var sw = TimerStopwatch.StartNew(timeout);
        while (sw.Running)
        {
            var received = (await CANRx(1, timeout)).FirstOrDefault();
            if (received == null) continue;
            if (node != null)
            {
                switch (GetAckType(received, node))
                {
                    case CanAck.Ack:
                        return received;
                    case CanAck.Nak:
                        _logger.LogError("Got NAK");
                        return null;
                    case CanAck.NoAns:
                        _logger.LogError("Got no ans.");
                        break;
                    case CanAck.WrongId:
                        _logger.LogError("Got ans from wrong id");
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
            else
            {
                return received;
            }
        }

        return null;
    }

    public async Task<List<CAN_Message>> CANRx(int count, TimeSpan? timeoutArg = null)
    {
        if (count == 0) throw new InvalidOperationException("What are you even trying to do here.");
        var timeout = timeoutArg ?? TimeSpan.Zero;
        var prev = Simplifier.ReadTimeout;
        // The host timeout is the current one plus the device-side wait, so a 500 ms wait on a 1 s
        // base allows 1.5 s for the reply; a null timeout asks the device for a zero wait.
        Simplifier.ReadTimeout = timeout + Simplifier.ReadTimeout;
        var cmd = new CynotoRequestSSP_CANRx
        {
            Data =
            {
                can_interface_id = 0, // Currently only has one mode. See doc comments in pp_common/protocol/pgCANTXRX.proto
                num_rx_pkts = (ushort)count,
                timeout_ms = (ushort)timeout.TotalMilliseconds,
                flags = SSP_CAN_TXRX_FLAGS.None
            }
        };
        CynotoAnswerSSP_CANRx txResult;
        try
        {
            txResult = await Simplifier.CmdAsync<CynotoAnswerSSP_CANRx>(cmd);
        }
        finally
        {
            Simplifier.ReadTimeout = prev;
        }

        var result = new List<CAN_Message>();
        if (txResult.ExtData == null)
        {
            // No data? Whatever.
            return result;
        }

        // Each frame takes 16 bytes of ExtData. If the total differs from num_rx_pkts * 16 (three
        // frames need 48 bytes), the whole batch is logged and dropped instead of being partly
        // parsed.
        if (txResult.ExtData.Length != txResult.Data.num_rx_pkts * 16)
        {
            _logger.LogError("Bad RX extended data length: {ExtDataLength} != {DataNumRxPkts}", txResult.ExtData.Length,
                txResult.Data.num_rx_pkts * 16);
            return result;
        }

        for (var i = 0; i < txResult.Data.num_rx_pkts; i++)
        {
            // Frame i covers bytes i*16 up to but not including (i+1)*16, so frame 2 is bytes 32
            // to 47.
            var canMessage = new CAN_Message(txResult.ExtData[(i * 16)..((i + 1) * 16)]);
            result.Add(canMessage);
        }

        return result;
    }
}

/// <param name="TransmitErrorCounter">Number of failed attempts to transmit.</param>
public record CANTxResult(int TransmitErrorCounter);
