/*
 * Drives one radio session with a field device. Each request is a misc packet built here and
 * handed, together with this node, to the shared RadioConfigProtocol. The same object is the byte
 * transport for the CynotoSimplifier it creates, so Tx and Rx tunnel the Cynoto stream through
 * FILL_BUFFER and CYNOTO_IN packets. Connected becomes true when Enumerate gets a valid answer. It
 * becomes false when a ping gets no reply or reconnecting after a reset fails. Most commands that
 * parse a structure throw CynotoException on a wrong answer length, while Enumerate returns null
 * both when nothing answers and when the length is wrong.
 */
#nullable enable

using ELROLIA.Common.Util;
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using ELROLIA.Common.Dsg;
using ELROLIA.Common.Dsg.Generated;
using ELROLIA.Common.Dsg.Generated._main;
using ELROLIA.Common.IO.Drivers;
using ELROLIA.Common.IO.Online;
using RadioChannel = Util.RadioChannel;
using static Util.CRC;

namespace ELROLIA.Common.IO.Flashing {
    /// <summary>
    /// One radio session with a field device. Also serves as the Cynoto transport, tunnelling the
    /// byte stream through misc packets on the dongle.
    /// </summary>
    public sealed class RadioConfigNode : FlasherNodeBase, ICynotoDriver {
        /// <summary>
        /// Five seconds; this is the answer timeout used by Enumerate(ct), the variant that
        /// EnsureInBigBootloader calls in its loop.
        /// </summary>
        public TimeSpan DriverTimeout { get; } = TimeSpan.FromSeconds(5);

        private readonly RadioConfigProtocol _protocol;
        /// <summary>
        /// Always assigned in the constructor; Jab throws InvalidOperationException if it is null.
        /// </summary>
        private readonly CynotoSimplifier? _jab;

        private readonly ILogger<RadioConfigNode> _logger = Framework.Logging.GetLogger<RadioConfigNode>();

        public byte SessionID { get; }

        /// <summary>
        /// Identifies the driver in text, e.g. "SessionID=7" for session 7.
        /// </summary>
        public string? DriverSpecificName => $"{nameof(SessionID)}={SessionID}";

        public bool Connected { get; private set; }

        /// <summary>
        /// Starts at SessionID and is pre-incremented for each request this class stamps itself
        /// (normal-mode reset and radio diagnostic); being a byte, it wraps from 255 to 0.
        /// </summary>
        public byte SequenceCounter { get; set; }
        public override CynotoSimplifier Jab => _jab ?? throw new InvalidOperationException("Jab not set.");

        public int ErrorCounter { get; set; }
        public bool WantResetCPU2AfterComplete { get; set; }
        public SimplifierFlashHashes? FlashHashes { get; set; }
        public NodeDiagnostics? Diagnostics { get; set; }

        /// <summary>
        /// sessionID must be 1 to 255; 0 and anything outside the byte range throw
        /// ArgumentOutOfRangeException before any state is set.
        /// </summary>
        public RadioConfigNode(int sessionID, RadioConfigProtocol protocol, FlasherNodeOptions options) : base(options) {
            if (sessionID is < 1 or > 255) {
                throw new ArgumentOutOfRangeException(nameof(sessionID));
            }

            // The simplifier gets this node as its driver, so its traffic comes back through Tx,
            // Rx and ResetCynotoStack.
            _jab = new CynotoSimplifier(this);
            SessionID = (byte)sessionID;
            SequenceCounter = SessionID;
            _protocol = protocol;
        }

        /// <summary>
        /// Implements <see cref="ICynotoDriver"/> to send a raw tansport byte stream.
        /// </summary>
        public async Task Tx(ReadOnlyMemory<byte> toTx, CancellationToken ct = default) {
            // Sends the stream in slices of at most 64 bytes, one awaited FILL_BUFFER command
            // each, so the next slice goes out only after the previous command completes. For 150
            // bytes the slices are 0..64, 64..128 and 128..150.
            int currentByte = 0;
            while (currentByte < toTx.Length) {
                int toSend = Math.Min(currentByte + 64, toTx.Length);
                var chunk = toTx[currentByte..toSend];
                currentByte += chunk.Length;
                await _protocol.MiscCmdWithTimeout(this, new RadioConfigPkt(RADIO_PKT_SUB_TYPE.FILL_BUFFER, chunk.ToArray()), ct);
            }
        }

        /// <summary>
        /// Implements <see cref="ICynotoDriver"/> to get the currently buffered data.
        /// </summary>
        public async Task<int> Rx(Memory<byte> rxBuffer, CancellationToken ct = default) {
            // Asks for up to 64 buffered bytes in one CYNOTO_IN command and returns however many
            // the answer carries, which may be fewer. rxBuffer must hold the whole answer, or the
            // copy throws ArgumentException.
            int requestedBytes = 64;
            var pkt = new RadioConfigPkt(RADIO_PKT_SUB_TYPE.CYNOTO_IN, new RadioMisc_Req_CynotoIn() {
                requested_bytes = (byte)requestedBytes
            });
            var ans = await _protocol.MiscCmdWithTimeout(this, pkt, ct);
            ans.Data.CopyTo(rxBuffer);
            return ans.Data.Length;
        }

        /// <summary>
        /// Uses MiscCmdOnce, unlike the other commands here, which go through MiscCmdWithTimeout.
        /// </summary>
        public Task<RadioConfigPkt> PingOnce(CancellationToken ct = default) {
            var pkt = new RadioConfigPkt(RADIO_PKT_SUB_TYPE.PING, new RadioMisc_Ping());
            return _protocol.MiscCmdOnce(this, pkt, ct);
        }

        /* This function is called by the host to reset the stack on the device*/
        /// <summary>
        /// Implements <see cref="ICynotoDriver"/> to reset the Cynoto stack.
        /// </summary>
        public Task ResetCynotoStack(CancellationToken ct = default) {
            _logger.LogDebug("dst {sessionID} resetting Cynoto stack.", SessionID);
            return _protocol.MiscCmdWithTimeout(this, new RadioConfigPkt(RADIO_PKT_SUB_TYPE.CYNOTO_RESET_STATE), ct);
        }

        public void Dispose() {
            //Node doesn't need to be disposed.
        }

        /// <summary>
        /// Only a real change updates Connected and logs; repeated calls with the same value do
        /// nothing. The log reads ID, so ID must be set before the first change.
        /// </summary>
        public void SetConnected(bool connected) {
            if (connected == Connected) return;
            Connected = connected;
            if (connected)
                _logger.LogInformation("Connected to {serialNumber} with session id {sessionID}", ID!.Value, SessionID);
            else if(!connected)
                _logger.LogInformation("Lost connection to {serialNumber} with session id {sessionID}", ID!.Value, SessionID);
        }

        /// <summary>
        /// The ENUMERATE carries the target ID, this session ID and the new 11-based channel, and
        /// is sent times times through SendMiscPktManyTimes; no answer is read here.
        /// </summary>
        public async Task RequestChangeChannel(RadioChannel newChannel, int times, CancellationToken ct = default) {
            var pkt = new RadioMisc_Req_Enumerate() {
                id = ID!.Actual,
                new_session_id = SessionID,
                new_channel = newChannel.Channel11Based
            };
            var miscPkt = new RadioConfigPkt(RADIO_PKT_SUB_TYPE.ENUMERATE, pkt);
            await _protocol.SendMiscPktManyTimes(miscPkt, times, ct);
        }

        public Task<RadioMisc_Ans_Enumerate?> EnumerateQuick(CancellationToken ct = default) => Enumerate(TimeSpan.FromMilliseconds(20), ct);
        public Task<RadioMisc_Ans_Enumerate?> Enumerate(CancellationToken ct = default) => Enumerate(DriverTimeout, ct);
        /// <summary>
        /// Without new_channel, the ENUMERATE only asks the device identified by ID to answer under
        /// this session ID. A missing answer, or one that is not exactly 4 bytes, gives null and
        /// leaves Connected unchanged; only a parsed answer sets it true. EnumerateQuick waits 20
        /// ms and the plain overload waits DriverTimeout.
        /// </summary>
        public async Task<RadioMisc_Ans_Enumerate?> Enumerate(TimeSpan timeout, CancellationToken ct = default) {
            var pkt = new RadioMisc_Req_Enumerate() {
                id = ID!.Actual,
                new_session_id = SessionID,
            };
            var miscPkt = new RadioConfigPkt(RADIO_PKT_SUB_TYPE.ENUMERATE, pkt);
            var ans = await _protocol.MiscCmdWithTimeout(this, miscPkt, timeout, false, ct);
            if (ans == null) return null;
            if (4 != ans.Data.Length) return null;
            var result = new RadioMisc_Ans_Enumerate();
            result.Unpack(ans.Data);
            SetConnected(true);
            return result;
        }

        /// <summary>
        /// BigBootloader sends the reset with CLEAR_SESSION_ID set, addressed by ID. NormalMode
        /// stamps RESTART_NORMAL with this session and the next sequence number and repeats it
        /// count times. NoReset returns a completed task. Only the BigBootloader case uses
        /// newChannel.
        /// </summary>
        public Task SendReset(CynotoResetType mode, int count, RadioChannel newChannel = default, CancellationToken ct = default) {
            switch (mode) {
                case CynotoResetType.BigBootloader:
                    var pkt = new RADIO_ENTER_CFG_FLAGS();
                    pkt |= RADIO_ENTER_CFG_FLAGS.CLEAR_SESSION_ID;
                    return _protocol.SendResetInBigBootloader(ID!, pkt, newChannel, count, ct: ct);
                case CynotoResetType.NormalMode:
                    var msg = new RadioConfigPkt(RADIO_PKT_SUB_TYPE.RESTART_NORMAL) {
                        Header = {
                            session_id = SessionID,
                            sequence_number = ++SequenceCounter
                        },
                    };
                    return _protocol.SendMiscPktManyTimes(msg, count, ct);
                case CynotoResetType.NoReset:
                    return Task.CompletedTask;
                default:
                    throw new ArgumentOutOfRangeException(nameof(mode), mode, null);
            }
        }

        /// <summary>
        /// Each round sends three reset packets and one enumerate, and rounds repeat until the
        /// answer carries IN_BIG_BOOTLOADER. There is no retry limit, so for a device that never
        /// gets there, only cancellation or an exception ends the loop.
        /// </summary>
        public async Task EnsureInBigBootloader(CancellationToken ct = default) {
            RadioMisc_Ans_Enumerate? enu;
            do {
                ct.ThrowIfCancellationRequested();
                await SendReset(CynotoResetType.BigBootloader, 3, ct: ct);
                enu = await Enumerate(ct);
            } while (enu == null || !enu.op_flags.HasFlag(RADIO_MISC_ENUMERATE_FLAGS.IN_BIG_BOOTLOADER));
            // The Cynoto stack is reset only after the device is confirmed in the big bootloader.
            await ResetCynotoStack(ct);
        }

        public async Task<RadioMisc_Ans_EnterFillBufferMode> EnterDownloadMode(CancellationToken ct = default) {
            var pkt = new RadioConfigPkt(RADIO_PKT_SUB_TYPE.ENTER_FILL_BUFFER_MODE);
            var ans = await _protocol.MiscCmdWithTimeout(this, pkt, ct);
            if (ans.Data.Length != 4)
                throw new CynotoException("Got bad reply to enter fill buffer mode.");
            return new RadioMisc_Ans_EnterFillBufferMode(ans.Data);
        }

        /// <summary>
        /// The index is cast to byte, so only 0 to 255 reach the device (256 is sent as 0). The
        /// answer payload is returned as is, with no length check.
        /// </summary>
        public async Task<byte[]> ReadSettingsBlock(int settingsBlockIndex, CancellationToken ct = default) {
            var pkt = new RadioConfigPkt(RADIO_PKT_SUB_TYPE.READ_SETTINGS_BLOCK, [(byte)settingsBlockIndex]);
            var ans = await _protocol.MiscCmdWithTimeout(this, pkt, ct);
            if (ans == null)
                throw new CynotoException("Got bad reply to read settings block.");
            return ans.Data;
        }

        public Task WriteSettingsBlock(DsgSettingsBlock settingsBlock, CancellationToken ct = default) {
            settingsBlock.UpdateCRC32();
            // A block over 117 bytes does not fit in one radio packet with its index byte, so it
            // goes through Cynoto instead. The CRC32 is updated before either path, so both send
            // the same bytes.
            if (settingsBlock.Size > 117) {
                return Jab!.WriteSettingsBlock(settingsBlock.Index, settingsBlock.ToByteArray(), ct);
            }
            // The index byte comes first, then the block bytes. A 100-byte block gives 101 data
            // bytes and a header length of 8 - 1 + 101 + 4 = 112.
            byte[] data = [(byte)settingsBlock.Index, .. settingsBlock.ToByteArray()];
            var pkt = new RadioConfigPkt(RADIO_PKT_SUB_TYPE.WRITE_SETTINGS_BLOCK, data);
            return _protocol.MiscCmdWithTimeout(this, pkt, ct);
        }

        /// <summary>
        /// Ends download mode with a ping; a missing reply marks the node disconnected instead of
        /// throwing.
        /// </summary>
        public Task LeaveDownloadMode(CancellationToken ct = default) {
            return PingWithTimeout(ct);
        }

        public Task MemSetBuffer(byte value, CancellationToken ct = default) {
            var pkt = new RadioConfigPkt(RADIO_PKT_SUB_TYPE.MEMSET_BUFFER, [value]);
            return _protocol.MiscCmdWithTimeout(this, pkt, ct);
        }

        /// <summary>
        /// BitConverter reads the 4 answer bytes in the machine's byte order.
        /// </summary>
        public async Task<uint> GetBufferCRC32(CancellationToken ct = default) {
            var pkt = new RadioConfigPkt(RADIO_PKT_SUB_TYPE.GET_BUFFER_CRC);
            var ans = await _protocol.MiscCmdWithTimeout(this, pkt, ct);
            if (ans.Data.Length != 4)
                throw new CynotoException("Got bad reply to get buffer CRC.");
            return BitConverter.ToUInt32(ans.Data);
        }

        /// <summary>
        /// The lower half is requested first and comes first in the result; the two answers are
        /// joined without length checks.
        /// </summary>
        public async Task<byte[]> GetBufferBitfield(CancellationToken ct = default) {
            var pkt = new RadioConfigPkt(RADIO_PKT_SUB_TYPE.GET_BUFFER_STATUS_LOWER);
            var pkt2 = new RadioConfigPkt(RADIO_PKT_SUB_TYPE.GET_BUFFER_STATUS_UPPER);
            var ans1 = await _protocol.MiscCmdWithTimeout(this, pkt, ct);
            var ans2 = await _protocol.MiscCmdWithTimeout(this, pkt2, ct);
            return [.. ans1.Data, .. ans2.Data];
        }

        /// <summary>
        /// Offset and length locate the image within the device buffer. The answer must be 8 bytes
        /// or CynotoException is thrown; any status other than READY is logged with its code and
        /// gives false.
        /// </summary>
        public async Task<bool> PrepareFlash(int cpu, BBLBP_MODE mode, int dataOffset, int dataLen, CancellationToken ct = default) {
            var pkt = new RadioConfigPkt(RADIO_PKT_SUB_TYPE.BBL_PREPARE_FLASH,
                new RadioMisc_Req_BBL_BootyPrg_Prepare() {
                    bblbp_mode = mode,
                    cpu = (byte)cpu,
                    src_data_length = (uint)dataLen,
                    src_data_offset_in_buffer = (uint)dataOffset,
                    fw_hash = { [0] = 0xAAAAAAAA, [1] = 0xAAAAAAAA },
                    bl_hash = { [0] = 0x55555555, [1] = 0x55555555 },
                }
            );
            var ans = await _protocol.MiscCmdWithTimeout(this, pkt, ct);
            if (ans.Data.Length != 8)
                throw new CynotoException("Invalid length.");
            var val = new RadioMisc_FlasherStatus(ans.Data);
            if (val.status != MISC_FLASHER_STATUS.READY) {
                _logger.LogError("Expected flasher status READY but got {status}. code: {statusCode}", val.status, val.status_code);
            }
            return val.status == MISC_FLASHER_STATUS.READY;
        }

        /// <summary>
        /// Polls once with a 100 ms wait: no answer gives null, a wrong length throws, and a valid
        /// status is logged at debug level.
        /// </summary>
        public async Task<RadioMisc_FlasherStatus?> TryGetFlasherStatusQuick(CancellationToken ct = default) {
            var pkt = new RadioConfigPkt(RADIO_PKT_SUB_TYPE.BBL_GET_FLASH_STATUS);
            var ans = await _protocol.MiscCmdWithTimeout(this, pkt, TimeSpan.FromMilliseconds(100), false, ct);
            if (ans == null) return null;
            if (ans.Data.Length != 8)
                throw new CynotoException("Invalid length.");
            var val = new RadioMisc_FlasherStatus(ans.Data);
            _logger.LogDebug("SessionID={sessionID} FlasherStatus:\n{status}", SessionID, val);
            return val;
        }

        /// <summary>
        /// Asks the device to send txCount diagnostic packets (cast to byte) and counts the replies
        /// that IsAnswerTo matches to this request. The request goes out twice with one freshly
        /// stamped sequence number.
        /// </summary>
        public async Task<int> DoRadioDiagnosticOnce(int txCount, CancellationToken ct = default) {
            var req = new RadioConfigPkt(RADIO_PKT_SUB_TYPE.RADIO_DIAGNOSTIC, [(byte)txCount]);
            req.Header.sequence_number = ++SequenceCounter;
            req.Header.session_id = SessionID;
            _logger.LogDebug("Requesting {txCount} radio diag packets from {sessionID}", txCount, SessionID);
            await _protocol.SendMiscPktManyTimes(req, 2, ct);
            int replyCounter = 0;
            int fticksPerPacket = 17; //256+~39 channel dwell time. ~16.6 tick per packet (15.873-17.857)
            // The deadline assumes 62.5 µs per tick and 17 ticks per packet, plus 10 ms slack:
            // txCount 10 gives 10 × 62.5 × 17 + 10000 = 20625 µs.
            var timeout = TimeSpan.FromMicroseconds(txCount * 62.5 * fticksPerPacket + 10000);
            var sw = Stopwatch.StartNew();
            while (sw.Elapsed < timeout) {
                // A null read just loops again until the deadline.
                var ans = await _protocol.ReadAns(ct);
                if (ans != null) {
                    if (ans.IsAnswerTo(req)) {
                        replyCounter++;
                    }
                    if (replyCounter == txCount) {
                        break;
                    }
                    // The first payload byte is how many packets the device still has to send. 0
                    // ends the wait; any other value resets the deadline from now, so txLeft 4
                    // allows 4 × 1062.5 + 10000 = 14250 µs more.
                    int txLeft = ans.Data[0];
                    if (txLeft == 0x00) {
                        break;
                    }
                    else {
                        timeout = sw.Elapsed + TimeSpan.FromMicroseconds((txLeft * 62.5 * fticksPerPacket) + 10000);
                    }
                }
            }
            sw.Stop();
            _logger.LogDebug("SessionID={sessionID} ReplyCounter={replyCounter}, time={elapsed:f0} ms", SessionID, replyCounter, sw.Elapsed.TotalMilliseconds);
            // Lost replies leave the count below txCount; callers get the number actually
            // received.
            return replyCounter;
        }

        public async Task<RadioMisc_RadioDiagnostic> GetRadioDiagnostic(CancellationToken ct = default) {
            var pkt = new RadioConfigPkt(RADIO_PKT_SUB_TYPE.GET_RADIO_DIAGNOSTIC);
            var ans = await _protocol.MiscCmdWithTimeout(this, pkt, ct);
            if (ans.Data.Length != 4)
                throw new CynotoException("Invalid length.");
            return new RadioMisc_RadioDiagnostic(ans.Data);
        }

        /// <summary>
        /// Progress&lt;T&gt; raises ProgressChanged on the synchronization context that is current
        /// when it is created, so Status and Progress update there. A report with a null Progress
        /// keeps the previous value.
        /// </summary>
        public IProgress<ProgressMessage> GetProgress() {
            var progress = new Progress<ProgressMessage>();
            progress.ProgressChanged += (s, e) => {
                Status = e.Message;
                Progress = e.Progress ?? Progress;
            };
            return progress;
        }
        /// <summary>
        /// With specialBlink, the device shows the PC indication pattern for forTimeMs, cast to
        /// ushort so values above 65535 wrap; without it, the ping carries no blink.
        /// </summary>
        public async Task PingWithBlink(bool specialBlink, int forTimeMs = 10000, CancellationToken ct = default) {
            var pkt = new RadioConfigPkt(RADIO_PKT_SUB_TYPE.PING, new RadioMisc_Ping() {
                led_blink_pattern = specialBlink ? LED_BLINK_PATTERN.INDICATE_FROM_PC : LED_BLINK_PATTERN.NONE,
                led_blink_timeout_ms = specialBlink ? (ushort)forTimeMs : (ushort)0,
            });
            await _protocol.MiscCmdWithTimeout(this, pkt, ct);
        }
        /// <summary>
        /// Only RadioNoReplyException is caught, and it turns into Connected = false; other
        /// failures propagate. An answer of any length other than 4 is ignored.
        /// </summary>
        public async Task PingWithTimeout(CancellationToken ct = default) {
            var pkt = new RadioConfigPkt(RADIO_PKT_SUB_TYPE.PING, new RadioMisc_Ping() {
                led_blink_pattern = LED_BLINK_PATTERN.NONE,
                led_blink_timeout_ms = 0,
            });
            try {
                var ans = await _protocol.MiscCmdWithTimeout(this, pkt, ct);
                var ping = new RadioMisc_Ping();
                if (ans.Data.Length != 4) return;
                ping.Unpack(ans.Data);
            } catch (RadioNoReplyException) {
                SetConnected(false);
            }
        }
        /// <summary>
        /// Waits one second before the first enumerate. If nothing answers before the loop ends,
        /// the node is marked disconnected and CynotoException is thrown.
        /// </summary>
        public async Task HandleAfterReset(CancellationToken ct = default) {
            await Task.Delay(1000, ct);
            var sw = TimerStopwatch.StartNewFromMilliseconds(10e3);
            // This is the channel in use before any sweep; each sweep asks devices to move to it
            // and ends by restoring it.
            var workingChannel = _protocol.Dongle.Channel;
            while (sw.Running) {
                // The enumerate goes out on the working channel, which the dongle is returned to
                // after the sweep below.
                if (await Enumerate(TimeSpan.FromSeconds(0.5), ct) != null) {
                    return;
                }
                // If there is no answer, the dongle steps through every channel and asks a device
                // on each to move to the working channel. The dongle then returns to the working
                // channel for the next enumerate. This repeats for up to 10 seconds.
                foreach (var channel in RadioChannel.All) {
                    await _protocol.Dongle.SetChannel(channel);
                    await _protocol.SendRequestChangeChannel(workingChannel, 3, ct);
                }
                await _protocol.Dongle.SetChannel(workingChannel);
            }
            SetConnected(false);
            throw new CynotoException($"SessionID {SessionID} failed to connect after reset.");
        }
    }
}
