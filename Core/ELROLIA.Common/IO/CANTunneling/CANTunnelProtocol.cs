/*
 * Drives a CAN configuration and transfer protocol over a tunnel object. It forces the bus into
 * configuration mode, enumerates devices by their low IDs and assigns each one a session ID. It
 * then runs chunked outbound and inbound data transfers, each with an optional CRC trailer.
 * Commands are built by PackMsg and go out through Tunnel's CANTx, CANCmd, CANRx and RxOne calls.
 * Replies are recognised by fixed ID prefixes: 0x10 and 0x11 top bytes during enumeration, and
 * 0x300 plus the session ID for inbound data. EnumerateBus needs a configured baud rate, and the
 * transfer methods need a node that already holds its assigned session ID.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using Microsoft.Extensions.Logging;
using ELROLIA.Common.Framework;
using static ELROLIA.Common.Framework.Guard;
using ELROLIA.Common.Dsg.Generated._main;
using ELROLIA.Common.Util;
using ByteArrayExtensions = Util.ByteArrayExtensions;
using System.Linq;
using System.Numerics;
using System;
using System.Threading;
using System.Threading.Tasks;
using CRC = Util.CRC;
using ByteConversions = Util.ByteConversions;

namespace ELROLIA.Common.IO.CANTunneling;

/// <summary>
/// Represents CAN tx/rx for the simplified interface.
/// </summary>
public class CANTunnelProtocol
{
    /// <summary>
    /// Transport for all traffic; its CurrentBaudRateKBits is reused every time the bus is
    /// reconfigured.
    /// </summary>
    public CynotoSimplifierCANTunnel Tunnel { get; }
    public ILogger<CANTunnelProtocol> _logger = Logging.GetLogger<CANTunnelProtocol>();
    /// <summary>
    /// Upper bound on bytes per acknowledged chunk in SendRaw, which the node's reported free space
    /// can lower further. A full 1024-byte chunk becomes 128 eight-byte frames, one empty
    /// terminator frame and, with CRC, one trailer frame.
    /// </summary>
    public int XferChunkDefaultMaxSize { get; set; } = 1024;

    public CANTunnelProtocol(CynotoSimplifierCANTunnel tunnel)
    {
        Tunnel = tunnel;
    }

    /// <summary>
    /// Returns true once the transmit error counter has held steady for more than five consecutive
    /// rounds after at least one second, and false when the 3 s window has run out. The window is
    /// only checked between outer passes, so one pass of up to 200 inner rounds can run past it.
    /// </summary>
    private async Task<bool> SetBusInCfgMode(CancellationToken ct = default)
    {
        _logger.LogDebug("SetBusInCfgMode on {baud} kbit/s...", Tunnel.CurrentBaudRateKBits);
        var sw = TimerStopwatch.StartNew(TimeSpan.FromSeconds(3));
        while (sw.Running)
        {
            // the gateway behaves oddly if it gets a config mode request while in active mode.
            await Tunnel.ConfigureCAN(
                Tunnel.CurrentBaudRateKBits, 
                CAN_CONFIG_OPTIONS.TX_MAILBOX_FIFO | CAN_CONFIG_OPTIONS.LOOPBACK_MODE, 
                ct);

            try
            {
                // Loopback pass of 50 copies. A CANTxFailedException is swallowed so the sequence
                // still reaches the normal-mode reconfigure below.
                await CmdEnterConfigMode(Tunnel.CurrentBaudRateKBits, times: 50, ct);
            }
            catch (CANTxFailedException)
            {
                // The gateway will refuse the command but this is expected behaviour.
                _logger.LogWarning("SetBusInCfgMode failed to CmdEnterConfigMode");
            }

            // Go back to normal mode so that we can check for the tx failures clearing after the bus has been configured once.
            await Tunnel.ConfigureCAN(
                Tunnel.CurrentBaudRateKBits, 
                CAN_CONFIG_OPTIONS.TX_MAILBOX_FIFO | CAN_CONFIG_OPTIONS.DISABLE_ERROR_IRQS, 
                ct);

            // Starts at zero, so the first round only counts if the counter already reads zero.
            int prevTxErrorCounter = 0;
            int okTxes = 0;
            for (int i = 0; i < 200; i++)
            {
                //pulse it a couple times just in case
                await Tunnel.ConfigureCAN(
                    Tunnel.CurrentBaudRateKBits, 
                    CAN_CONFIG_OPTIONS.TX_MAILBOX_FIFO | CAN_CONFIG_OPTIONS.DISABLE_ERROR_IRQS, 
                    ct);

                var cmdResult = await CmdEnterConfigMode(Tunnel.CurrentBaudRateKBits, times: 5, ct);

                //not overflow and not changing.
                if (cmdResult.TransmitErrorCounter < int.MaxValue 
                    && cmdResult.TransmitErrorCounter == prevTxErrorCounter)
                {
                    // The counter matched the previous reading and isn't int.MaxValue. For
                    // example, readings 0,0,0,0,0,0 give okTxes 6, which passes once a second has
                    // elapsed.
                    okTxes += 1;
                    if (okTxes > 5 && sw.Elapsed > TimeSpan.FromSeconds(1))
                    {
                        _logger.LogInformation("SetBusInCfgMode OK after {elapsed}.", sw.Elapsed);
                        return true;
                    }
                }
                else
                {
                    // Any change restarts the streak, so six more stable readings are needed.
                    okTxes = 0;
                }

                // Each round is compared with the reading just before it, not with the first one.
                prevTxErrorCounter = cmdResult.TransmitErrorCounter;
                await Task.Delay(10, ct);
            }
        }

        return false;
    }

    /// <summary>
    /// Up to five rounds broadcast the low-ID query, collect the replies and select each responder.
    /// Each selection reply becomes a gateway or simplifier node, with session IDs numbered from 1
    /// in discovery order.
    /// </summary>
    public async Task<CANBusEnumerationResult> EnumerateBus(CancellationToken ct = default)
    {
        var res = new CANBusEnumerationResult();
        if (Tunnel.CurrentBaudRateKBits == 0)
            throw new InvalidOperationException("CAN not configured.");

        // Avoids issues where sw starts in non-cfg mode and the
        // CAN module goes into error passive. We loop resetting it to cfg mode.
        // Bit odd, but does work.
        await SetBusInCfgMode(ct);

        await Tunnel.ConfigureCAN(
            Tunnel.CurrentBaudRateKBits,
            CAN_CONFIG_OPTIONS.TX_MAILBOX_FIFO | CAN_CONFIG_OPTIONS.DISABLE_ERROR_IRQS,
            ct);

        // Fixed 1.5 s settle time. The next loop then discards buffered frames until a
        // zero-timeout receive returns none.
        await Task.Delay(1500, ct);

        while ((await Tunnel.CANRx(10, TimeSpan.Zero)).Any());

        //bring all unassigned devices in line
        byte newSessionID = 1;
        // newSessionID lives outside this loop, so IDs keep counting up across rounds.
        for (int i = 0; i < 5; i++)
        {
            await Task.Delay(200, ct);
            await TxGetLowID(ct);

            var rxTimer = TimerStopwatch.StartNew(TimeSpan.FromMilliseconds(100));
            var lowIdReplies = new List<CAN_Message>();
            List<CAN_Message> gatewayIDs;
            // Keeps reading 20 ms slices while nothing has arrived yet or the last slice still
            // held low-ID replies, and stops after 100 ms. Frames without the 0x10 top byte are
            // dropped.
            do
            {
                var replies = await Tunnel.CANRx(20, TimeSpan.FromMilliseconds(20));
                gatewayIDs = replies.Where(m => 
                    (m.can_id & 0xff000000) == 0x10000000u).ToList();
                lowIdReplies.AddRange(gatewayIDs);
            } while ((!lowIdReplies.Any() || gatewayIDs.Any()) && rxTimer.Running);

            foreach (var lowIdReply in lowIdReplies)
            {
                _logger.LogInformation($"Found low id: 0x{lowIdReply.can_id:x8}, assigning session ID {newSessionID}");
                // Keeps the low 24 bits; for example, reply 0x10ABCDEF gives 0xABCDEF and a select
                // message with ID 0x11ABCDEF.
                var myLow24 = lowIdReply.can_id & 0xffffff;
                await Tunnel.CANTx(PackMsg(
                    0x11000000u | myLow24,
                    extended: true), clearRxBuffer: true);
                // A single 20 ms read; selection replies that arrive later are not seen here.
                var selectAssignReplies = await Tunnel.CANRx(20, TimeSpan.FromMilliseconds(20));
                foreach (var reply in selectAssignReplies)
                {
                    if ((reply.can_id & 0xFF000000) != 0x11000000u)
                        continue;

                    // The real ID puts the reply's lowest byte on top of the selected low 24 bits,
                    // and the device type comes from bits 8–15. For example, reply 0x1100027F with
                    // low 0xABCDEF gives id 0x7FABCDEF and device type 0x02.
                    uint id = ((reply.can_id & 0xFF) << 24) | myLow24;
                    CAN_CFG_DEVICE_TYPE deviceType = (CAN_CFG_DEVICE_TYPE)((reply.can_id >> 8) & 0xFF);
                    // Invalid values are only logged, and processing still continues into the
                    // switch.
                    if (id == 0 || deviceType == default)
                    {
                        _logger.LogInformation("Got invalid ID/device: {id} device type {deviceType}", id, deviceType);
                        _logger.LogInformation("id = ((reply.can_id & 0xFF) << 24) | low24Bits");
                        _logger.LogInformation("deviceType = (CAN_CFG_DEVICE_TYPE)((reply.can_id >> 8) & 0xFF)");
                    }
                    CANTunnelNode item;

                    // Unrecognised device types skip the reply without consuming a session ID.
                    switch (deviceType)
                    {
                        case CAN_CFG_DEVICE_TYPE.GATEWAY:
                            var gateway = new CANTunnelGateway(this, newSessionID, id);
                            res.Gateways.Add(gateway);
                            item = gateway;
                            break;
                        case CAN_CFG_DEVICE_TYPE.SIMPLIFIER:
                            var simplifier = new CANTunnelSimplifier(this, newSessionID, id);
                            res.Simplifiers.Add(simplifier);
                            item = simplifier;
                            break;
                        default:
                            continue;
                    }

                    // The assignment result isn't checked, and the session ID advances regardless.
                    // Because it is a byte, it wraps to 0 after 255.
                    await CmdAssignSessionID(item);
                    newSessionID++;
                }
            }
        }

        return res;
    }

    /// <summary>
    /// Broadcast query with no data; EnumerateBus then keeps replies whose top byte is 0x10.
    /// </summary>
    public async Task TxGetLowID(CancellationToken ct = default)
    {
        await Tunnel.CANTx(PackMsg(0x10000000u, extended: true), clearRxBuffer: true);
    }

    /// <summary>
    /// Sends the node's device type, new session ID and real ID under ID 0x12, and returns true
    /// when CANCmd gives a reply for that node.
    /// </summary>
    public async Task<bool> CmdAssignSessionID(CANTunnelNode node)
    {
        var _req = new CAN_Cfg_AssignAddressReq()
        {
            dst_device_type = node.DeviceType,
            new_session_id = node.SessionID,
            node_real_id = node.ID,
        };
        var reply = await Tunnel.CANCmd(
            PackMsg(0x12u, _req.ToArray()), node);
        return reply != null;
    }

    /// <summary>
    /// Throws on an invalid baud rate. Otherwise it sends `times` identical 0x11 frames (mode 0,
    /// timeout field 60 000 ms) in one CANTx call. SetBusInCfgMode watches the returned transmit
    /// error counter.
    /// </summary>
    public async Task<CANTxResult> CmdEnterConfigMode(int baudRate, int times, CancellationToken ct = default)
    {
        _logger.LogDebug("TXing CmdEnterConfigMode x {times} ...", times);
        if (!CynotoSimplifierCANTunnel.IsValidBaudRate(baudRate))
        {
            throw new ArgumentException($"Invalid baud-rate specified: {baudRate}");
        }
        var req = new CAN_Cfg_EnterCfgModeReq()
        {
            baud_kbits = (ushort)baudRate,
            mode = 0,
            timeout_ms = 60_000,
        };
        var msgFull = PackMsg(0x11u, req.ToArray());
        var multi = Enumerable.Repeat(msgFull, times)
            .ToList();

        var cmdResult = await Tunnel.CANTx(multi, clearRxBuffer: true);
        _logger.LogDebug("CmdEnterConfigMode tx current errors: {errors}", cmdResult.TransmitErrorCounter);
        return cmdResult;
    }

    /// <summary>
    /// Returns true when the node answers a 0x13 ping carrying its session ID.
    /// </summary>
    public async Task<bool> Ping(CANTunnelNode canNode)
    {
        var req = new CAN_Cfg_PingReq()
        {
            cmd_id = CAN_CFG_CMD_ID.PING,
            dst_node_session_id = canNode.SessionID,
        };
        var reply = await Tunnel.CANCmd(PackMsg(0x13u, req.ToArray()), canNode);
        return reply != null;
    }

    /// <summary>
    /// Each pass starts an out transfer to learn the free space, then sends one chunk as 0x14
    /// frames plus an optional CRC frame. sent only advances on an ack. The transfer arg is the
    /// byte offset (or 0) OR'd with orThisIntoArgs; for example, offset 1024 with 0x80000000 gives
    /// 0x80000400.
    /// </summary>
    public async Task SendRaw(
        CANTunnelNode node,
        ReadOnlyMemory<byte> raw,
        CAN_XFER_TYPE xferType,
        CAN_XFER_FLAGS flags = CAN_XFER_FLAGS.CRC,
        uint orThisIntoArgs = 0,
        bool argIsOffset = true,
        CancellationToken ct = default)
    {
        int sent = 0;
        var retryTimer = TimerStopwatch.StartNew(TimeSpan.FromMilliseconds(50));
        // The 50 ms timer restarts after an ack. If no ack arrives for 50 ms, the loop stops
        // and the length check below throws. The wait for free space also restarts the timer,
        // so the loop retries after a 100 ms wait.
        while (retryTimer.Running && sent < raw.Length)
        {
            int freeSpace = await StartOutXfer(node,
                type: xferType,
                flags: flags,
                arg: (uint)(argIsOffset ? sent : 0) | orThisIntoArgs);
            if (freeSpace == 0)
            {
                _logger.LogInformation("No space free in dst buffer, waiting...");
                await Task.Delay(100, ct);
                retryTimer.Restart();
                continue;
            }

            // Example: free space 3000, limit 1024, raw 1500 and sent 1024 give min 1024, and
            // since 2048 >= 1500 the chunk shrinks to 476.
            int chunkSize = Math.Min(freeSpace, XferChunkDefaultMaxSize);
            if (chunkSize + sent >= raw.Length)
            {
                chunkSize = raw.Length - sent;
            }
            // The slice length reduces to chunkSize.
            var slice = raw.Slice(sent, sent + chunkSize - sent);
            List<CAN_Message> msgs = QuantiseSimple(slice.Span).ToList();
            // The CRC is always computed but only appended when the CRC flag is set. The trailer
            // is the 4 CRC bytes followed by the 2-byte chunk length, 6 bytes in all, which
            // matches the trailer length ReadRaw checks.
            uint crc32 = CRC.CRC32SimpleCAN(slice.Span, 0xffffffff);
            if (flags.HasFlag(CAN_XFER_FLAGS.CRC))
            {
                msgs.Add(this.PackMsg(
                    0x14u,
                    ByteConversions.GetBytes(crc32)
                        .Concat(ByteConversions.GetBytes((ushort)slice.Length))
                        .ToArray()));
            }
            await Tunnel.CANTx(msgs, clearRxBuffer: true);
            // Without an ack, sent stays where it is, so any further pass resends the same chunk
            // at the same offset.
            var ack = await Tunnel.RxOne(TimeSpan.FromMilliseconds(100), node);
            if (ack != null)
            {
                sent += slice.Length;
                retryTimer.Restart();
                continue;
            }
        }

        if (sent != raw.Length)
            throw new CynotoException($"OutXfer transferred {sent} of {raw.Length}.");
    }

    /// <summary>
    /// Sends a two-byte 0x13 command of session ID and 0x80, and asserts that a reply came back.
    /// </summary>
    public async Task ResetCynotoStack(CANTunnelNode node, CancellationToken ct = default)
    {
        var ack = await Tunnel.CANCmd(
            this.PackMsg(
                0x13u,
                data: [
                    node.SessionID,
                    0x80
                ]),
            node);
        Assert.IsNotNull(ack, "ack");
    }

    /// <summary>
    /// Starts an output stream of data to a [CynoTo] device. 
    /// </summary>
    /// <param name="node">The node to send the request to.</param>
    /// <param name="type">The type of data.</param>
    /// <returns>The free space in the buffer (or zero to prompt user to try again later.)
    /// throws CynotoException if the node reported an error.</returns>
    public async Task<int> StartOutXfer(
        CANTunnelNode node,
        CAN_XFER_TYPE type,
        CAN_XFER_FLAGS flags,
        uint? arg = null)
    {
        // The arg defaults to 0 when none is given.
        var req = new CAN_Cfg_OutXferReq()
        {
            cmd_id = CAN_CFG_CMD_ID.START_OUT_XFER,
            dst_node_session_id = node.SessionID,
            xfer_type = type,
            flags = flags,
            arg = arg ?? 0,
        };
        var _reply = await Tunnel.CANCmd(
            this.PackMsg(
                0x13u,
                data: req.ToArray()),
            node);
        if (_reply == null)
        {
            throw new CynotoException("Failed to start OUT xfer, no reply.");
        }
        // A reply shorter than 4 bytes can't hold the second 16-bit word read below.
        if (_reply!.length < 4)
        {
            throw new CynotoException("Failed to start OUT xfer, ACK length < 4.");
        }
        // The free space is the second 16-bit word of the reply payload.
        return _reply!.payload.u16[1];
    }

    /// <summary>
    /// Requires an exactly 8-byte reply. Payload byte 2 is read as transfer flags that decide
    /// whether a CRC trailer follows the data, and byte 3 is returned as the file-type attribute.
    /// </summary>
    public async Task<StartInXferResult> StartInXfer(CANTunnelNode node, 
        CAN_XFER_TYPE type, uint maxLen)
    {
        var req = new CAN_Cfg_PollInXferReq()
        {
            cmd_id = CAN_CFG_CMD_ID.START_IN_XFER,
            dst_node_session_id = node.SessionID,
            xfer_type = type,
            max_length = maxLen,
        };
        StartInXferResult result = new();
        var xferStartReply = await Tunnel.CANCmd(
            this.PackMsg(
                0x13u,
                data: req.ToArray()),
            node);
        if (xferStartReply == null)
        {
            throw new CynotoException("Failed to start IN xfer: no ack.");
        }
        if (xferStartReply.length != 8)
        {
            throw new CynotoException($"Failed to start IN xfer: bad len " +
                $"({xferStartReply.length} != 8).");
        }

        if (((CAN_XFER_FLAGS)(xferStartReply.payload.u8[2])).HasFlag(CAN_XFER_FLAGS.CRC))
        {
            result.CrcInEnd = true;
        }

        result.FileTypeSpecificAttribute = xferStartReply.payload.u8[3];
        return result;
    }

    /// <summary>
    /// Collects frames with ID 0x300 plus the session ID; the first frame shorter than 8 bytes ends
    /// the data. For example, 20 bytes arrive as 8, 8 and 4, and 16 bytes as 8, 8 and an empty
    /// frame. With CRC enabled, the next matching frame must be a 6-byte trailer.
    /// </summary>
    public async Task<InXferResult> ReadRaw(
        CANTunnelNode node, 
        CAN_XFER_TYPE xferType, 
        uint maxLen = 0, 
        CancellationToken ct = default)
    {
        if (node == null)
            throw new ArgumentNullException(nameof(node));
        List<byte> buf = new();

        var startResult = await StartInXfer(node, xferType, maxLen);
        bool checkCrc = startResult.CrcInEnd;

        // The 100 ms window restarts whenever a frame is consumed, so long streams continue as
        // long as frames keep arriving.
        var sw = TimerStopwatch.StartNew(TimeSpan.FromMilliseconds(100));
        bool done = false;

        List<CAN_Message> allPkts = new();
        List<CAN_Message> pkts = new();
        while (sw.Running)
        {
            var g = await Tunnel.CANRx(count: 64, 
                timeoutArg: TimeSpan.FromMilliseconds(0));
            pkts.AddRange(g.Where(p => p.can_id == 0x300u + node.SessionID));
            // Iterates over a copy so frames can be removed. Once done is set, the remaining
            // frames stay in pkts, which is where the CRC trailer is looked for.
            foreach (var pkt in pkts.ToList())
            {
                if (done)
                    break;

                sw.Restart();
                buf.AddRange(pkt.payload.Segment.Slice(0, pkt.length).ToArray());
                sw.Restart();
                pkts.Remove(pkt);
                allPkts.Add(pkt);
                if (pkt.length != 8)
                {
                    done = true;
                }
            }

            // When a CRC is expected but no trailer has arrived yet, polling continues until it
            // comes or the window expires.
            if (done)
            {
                if (!checkCrc)
                {
                    return new InXferResult()
                    {
                        Data = buf.ToArray(),
                        StartResult = startResult,
                    };
                }
                else if (pkts.Any())
                {
                    // Both the simple CAN CRC seeded with all ones and the standard CRC32 are
                    // accepted as matches.
                    uint simpleCrc = CRC.CRC32SimpleCAN(buf.ToArray(), uint.MaxValue);
                    uint stCrc = CRC.CRC32(buf.ToArray());
                    var lastPkt = pkts.First();
                    if (lastPkt.length != 6)
                        throw new CynotoException($"Last packet in inXfer had invalid length " +
                            $"(expected 6 got {lastPkt.length}).");
                    uint gotCrc = lastPkt.payload.u32[0];
                    // The trailer carries the CRC in the first 32-bit word and the byte count in
                    // the third 16-bit word, which must equal the bytes collected.
                    uint gotLen = lastPkt.payload.u16[2];
                    if (gotLen != buf.Count)
                        throw new CynotoException($"Length mismatch in inXfer (expected {gotLen} got {buf.Count}).");
                    if (gotCrc != simpleCrc && gotCrc != stCrc)
                        throw new CynotoException($"CRC32 mismatch in inXfer (got 0x{gotCrc:X8}, " +
                            $"expected 0x{simpleCrc:X8} or 0x{stCrc:X8}).");
                    return new InXferResult()
                    {
                        Data = buf.ToArray(),
                        StartResult = startResult,
                    };
                }
            }
        }

        throw new CynotoException($"IN xfer timed out (got no end to stream).");
    }

    /// <summary>
    /// Constructs a CAN message, extended by 8 bits for busses configured with 29b IDs.
    /// </summary>
    /// <param name="id">The transmitted 32 bit ID, uses 24 bits if not extended.</param>
    /// <param name="data">The data.</param>
    /// <param name="extended">If extended, additional 8 bits is set, making the ID 29 bits.</param>
    /// <returns>The composed message.</returns>
    /// <exception cref="ArgumentException"></exception>
    public CAN_Message PackMsg(uint id, ReadOnlySpan<byte> data = default, bool extended = false)
    {
        // CAN frames carry at most 8 data bytes.
        if (data.Length > 8)
            throw new ArgumentException("Max 8 bytes.");
        var msg = new CAN_Message()
        {
            can_id = id,
            flags = extended ? CAN_MESSAGE_FLAGS.EXTENDED : CAN_MESSAGE_FLAGS.None,
            length = (byte)data.Length,
            is_valid = 1,
        };
        // Copies the data into the payload; the length field was already set to the data length.
        data.CopyTo(msg.payload.Segment.Span);

        return msg;
    }

    public async Task ResetBusNormalMode()
    {
        // Only mode is set, to 0xff; the other fields stay at their defaults.
        var req = new CAN_Cfg_EnterCfgModeReq()
        {
            mode = 0xff,
        }.ToArray();

        await Tunnel.CANTx(PackMsg(0x11u, req), clearRxBuffer: true);
    }

    /// <summary>
    /// Splits the message into chunks of <=8 bytes.
    /// </summary>
    /// <param name="src"></param>
    /// <returns></returns>
    private IEnumerable<CAN_Message> QuantiseSimple(ReadOnlySpan<byte> src)
    {
        // Cuts the input into frames of up to 8 bytes under ID 0x14; for example, 20 bytes become
        // frames of 8, 8 and 4, and empty input gives no frames.
        var ret = new List<CAN_Message>();
        int lastOffset = 0, readAccum = 0;
        while (readAccum < src.Length)
        {
            int end = Math.Min(readAccum + 8, src.Length);
            var slice = src.Slice(readAccum, length: end - readAccum);
            readAccum += slice.Length;
            lastOffset = slice.Length;
            ret.Add(PackMsg(0x14u, slice));
        }
        // An input whose length is a multiple of 8 gets an extra empty frame, so the receiver
        // always sees a frame shorter than 8 at the end, as ReadRaw requires.
        if (lastOffset == 8)
            ret.Add(PackMsg(0x14u, default));

        return ret;
    }
}
