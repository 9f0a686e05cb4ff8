using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Serial;
using Serial.Data;
using Serial.Data.Dsg;
using Serial.Data.Old;
using Util;
using Util.Logging;
using Util.Shared;

namespace Serial.V06
{
    /// <summary>
    /// Implements a dongle client for sending and receiving radio packets.
    /// </summary>
    public class Dongle2 : PortSalut
    {
        /// <summary>
        /// The 134,217,728 µs interval that dongle timestamps wrap at.
        /// </summary>
        public const long DongleWrapAt = 0x0800_0000;

        public Util.RadioChannel Channel { get => Util.RadioChannel.From11Based(this._settings.channel); set => this._settings.channel = value.Channel11Based; }

        /// <summary>
        /// Values above 255 are truncated by the byte cast.
        /// </summary>
        public int MaxLen { get => this._settings.max_len; set => this._settings.max_len = (byte)value; }

        public byte Filter { get => this._settings.filter; set => this._settings.filter = value; }
        public int RxWaitTime { get => this._settings.rx_wait_time; set => this._settings.rx_wait_time = (ushort)value; }

        /// <summary>
        /// Verbosely print out dongle transactions about receiving and sending to stdout.
        /// </summary>
        public bool PrintRxTx { get; set; }

        private readonly DongleSettings _settings;

        private static readonly ILogger Log = Logging.GetLogger(MethodInfo.GetCurrentMethod()!.DeclaringType!);

        private TimeSpan _dongleDiffConstOffset;
        private uint _timeStampPrev;
        private bool _gotFirstPkt = false;
        private DateTime _startTimeUtc;
        private long _startTimeDongle;


        /// <summary>
        /// In 0.1 of an %, 0 to 10.
        /// </summary>
        public int Power
        {
            get => _settings.power;
            // Values outside 0 to 10 throw, rather than being truncated like the other byte
            // settings.
            set => _settings.power = value is >= 0 and <= 10 ? (byte)value : throw new ArgumentOutOfRangeException(nameof(value));
        }

        public Dongle2(string portName) : base(portName)
        {
            _settings = new DongleSettings
            {
                channel = 11,  // current recommended
                max_len = 127,
                filter = 0,
                power = 10,  // 1% = 20dBm, 10% = 25dBm
                rx_wait_time = 0,
                scan_min_time = 300,
                scan_max_time = 700,
                flags = DONGLE_SETTINGS_FLAGS.debug | DONGLE_SETTINGS_FLAGS.flush_printf_buf
            };
        }

        public Task Initialize() => UpdateDongleParamsAsync();

        public async Task UpdateDongleParamsAsync()
        {
            var reply = await CmdAsync(new SerialPacket(Cmd.SetRadioParams, _settings.ToArray()));

            // The dongle answers a settings write with 2 bytes, and the first must echo the
            // channel just set.
            if (reply.Data.Length != 2)
            {
                throw new SerialException($"Wrong dongle write settings reply length {reply.Data.Length}");
            }

            // Channel.Channel11Based is the value from the setter, so this checks that the dongle
            // took the new channel.
            if (reply.Data[0] != Channel.Channel11Based)
            {
                throw new SerialException("result.Data[0] should be new channel, but wasn't.");
            }
        }

        public Task SetChannel(RadioChannel channel)
        {
            Channel = channel;
            return UpdateDongleParamsAsync();
        }

        /// <summary>
        /// Listen for radio packets until cancelled by the cancellation token.
        /// </summary>
        /// <remarks>
        /// A poll that received nothing yields <see langword="null"/>.
        /// </remarks>
        /// <param name="channel"></param>
        /// <param name="ct"></param>
        /// <returns></returns>
        public async IAsyncEnumerable<Serial.Data.RadioPacket> Listen(Util.RadioChannel channel, [EnumeratorCancellation] CancellationToken ct)
        {
            // The channel is written to the dongle before polling starts.
            await SetChannel(channel);

            while (!ct.IsCancellationRequested)
            {
                // Each 10 ms poll may yield null, so consumers must allow null items.
                var pkt = await RadioRx(10, ct);
                yield return pkt;
            }
        }

        public Task<RadioPacket> RadioRx(int timeoutMillis, CancellationToken ct = default) =>
            RadioRx(TimeSpan.FromMilliseconds(timeoutMillis), ct);

        /// <summary>
        /// Poll the dongle for a received packet until one arrives or the timeout elapses.
        /// </summary>
        /// <remarks>
        /// The dongle is polled at least once, even with a zero timeout.
        /// </remarks>
        /// <param name="timeout"></param>
        /// <param name="ct"></param>
        /// <returns></returns>
        public async Task<RadioPacket> RadioRx(TimeSpan timeout = default, CancellationToken ct = default)
        {
            var sw = Stopwatch.StartNew();

            // do/while makes sure a zero or default timeout still polls once.
            do
            {
                ct.ThrowIfCancellationRequested();

                try
                {
                    DateTime before = DateTime.UtcNow;
                    var reply = await CmdAsync(new SerialPacket(Cmd.TxRxPkt), 0, ct);
                    DateTime after = DateTime.UtcNow;

                    // Average the difference, IDK why
                    DateTime now = before + (after - before) / 2;
                    if (HandleSerialPacket(reply, now, out DonglePacket? pkt))
                    {
                        // A header-only reply skips the delay and polls again at once, while the
                        // timeout allows.
                        if (pkt.Packet is not null)
                        {
                            return pkt.Packet;
                        }
                        continue;
                    }

                    // Short timeouts poll back to back. Longer ones give up 1 ms between polls.
                    if (timeout.TotalMilliseconds > 10)
                    {
                        // Yield
                        await Task.Delay(1, ct);
                    }
                }
                catch (SerialGotERRORException)
                {
                    // ignored
                }
            } while (sw.Elapsed < timeout);

            return null;
        }

        /// <summary>
        /// Sends a radio packet.
        /// </summary>
        /// <remarks>
        /// On a dongle error the radio parameters are written again and the send is retried, up to three times.
        /// </remarks>
        /// <exception cref="SerialGotERRORException"></exception>
        /// <param name="data"></param>
        /// <returns>The response packet received if there was one, otherwise <see langword="null"/>.</returns>
        public async Task<RadioPacket> RadioTx(byte[] data)
        {
            SerialPacket? reply = null;

            const int retryLimit = 3;
            // After an error, the radio parameters are rewritten before the next try. If
            // UpdateDongleParamsAsync throws, the retry loop ends with that exception.
            for (int i = 0; i < retryLimit; i++)
            {
                try
                {
                    reply = await CmdAsync(new SerialPacket(Cmd.TxRxPkt, data));
                    break;
                }
                catch (SerialGotERRORException)
                {
                    Log.Error("Dongle ERROR to CmdTxRx", nameof(RadioTx));

                    // Wait, then re-request params
                    await Task.Delay(100);
                    await UpdateDongleParamsAsync();
                }
            }

            // reply is only null when all three tries raised a dongle error.
            if (reply is null)
            {
                throw new SerialGotERRORException(Cmd.TxRxPkt);
            }

            DateTime now = DateTime.UtcNow;

            if (HandleSerialPacket(reply, now, out DonglePacket? recPkt))
            {
                return recPkt.Packet;
            }

            return null;
        }

        /// <inheritdoc cref="RadioTxRx(byte[], TimeSpan?)"/>
        public Task<RadioPacket> RadioTxRx(byte[] data, int timeoutMillis = 10) => RadioTxRx(data, TimeSpan.FromMilliseconds(timeoutMillis));

        /// <summary>
        /// Sends with <see cref="RadioTx"/> and returns its response if there was one, otherwise polls with <see cref="RadioRx(TimeSpan, CancellationToken)"/> until the timeout.
        /// </summary>
        /// <param name="data"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        public async Task<RadioPacket> RadioTxRx(byte[] data, TimeSpan? timeout = default)
        {
            // A null timeout means 10 ms, the same as the int overload's default.
            timeout ??= TimeSpan.FromMilliseconds(10);

            RadioPacket? sent = await RadioTx(data);
            if (sent is not null)
            {
                return sent;
            }

            var sw = Stopwatch.StartNew();
            // RadioRx() with no timeout polls exactly once, so this loop keeps re-polling until
            // the timeout.
            while (sw.ElapsedMilliseconds < timeout.Value.TotalMilliseconds)
            {
                RadioPacket? received = await RadioRx();
                if (received is not null)
                {
                    return received;
                }
            }

            return null;
        }

        public TimeSpan DongleDateTimeDiff { get; private set; }

        public int DongleTimestampWraps { get; private set; }

        public long LastDongleTimestampUnwrapped { get; private set; }

        bool HandleSerialPacket(SerialPacket reply, DateTime recUtc, [NotNullWhen(true)] out DonglePacket? donglePkt)
        {
            donglePkt = null;

            var data = reply.Data;
            // Replies shorter than the 6 byte header carry nothing and report false.
            if (data.Length < 6)
            {
                return false;
            }

            DongleHeader header = StructLayoutHelper.FromBytes<DongleHeader>(data[..6]);

            // A reply of exactly the header means the dongle has nothing received. It still
            // returns true with a null Packet, and the timestamps are not updated.
            if (data.Length < 7)
            {
                donglePkt = new DonglePacket(header, null);
                return true;
            }

            // Timestamps are only updated from real packets, so wrap counting depends on packets
            // arriving often enough.
            UpdateTimestamps(recUtc, header.TimeStamp);

            byte[] radioPacketData = data[6..];
            var pkt = new RadioPacket(header.RSSI, Channel, LastDongleTimestampUnwrapped, recUtc, radioPacketData)
            {
                DongleDrift = DongleDateTimeDiff,
            };

            donglePkt = new(header, pkt);

            return true;
        }

        void UpdateTimestamps(DateTime recUtc, uint dongleTimestamp)
        {
            if (!_gotFirstPkt)
            {
                _gotFirstPkt = true;
                _startTimeDongle = dongleTimestamp;
                _startTimeUtc = recUtc;
            }

            // The first packet stores itself as _timeStampPrev, so it never counts as a wrap.
            if (dongleTimestamp < _timeStampPrev)
            {
                DongleTimestampWraps++;
            }

            _timeStampPrev = dongleTimestamp;

            // Any timestamp smaller than the previous one counts as one wrap, so this assumes
            // fewer than 134,217,728 µs pass between packets. Values are made relative to the
            // first packet. For example, with a start of 1000, one wrap and a timestamp of 500:
            // 500 + 134,217,728 - 1000 = 134,217,228 µs.
            LastDongleTimestampUnwrapped = dongleTimestamp + DongleWrapAt * DongleTimestampWraps - _startTimeDongle;

            TimeSpan sysTimeOffsetNow = recUtc - _startTimeUtc;
            // Drift is left unchanged for the first 3 seconds after the first packet, so the
            // baseline offset comes from a later sample.
            if (sysTimeOffsetNow.TotalSeconds < 3)
                return;
            // Dongle microseconds times 10 give ticks (100 ns each). The result is how far dongle
            // time has run ahead of system time since the first packet.
            TimeSpan dongleTimeOffsetNow = TimeSpan.FromTicks(unchecked(LastDongleTimestampUnwrapped * 10 - sysTimeOffsetNow.Ticks));
            // The first offset after 3 seconds becomes the constant baseline, so
            // DongleDateTimeDiff reports only drift after that. An offset of exactly zero leaves
            // the baseline unset, and the next sample is tried instead.
            if (_dongleDiffConstOffset == TimeSpan.Zero)
                _dongleDiffConstOffset = dongleTimeOffsetNow;
            DongleDateTimeDiff = dongleTimeOffsetNow - _dongleDiffConstOffset;
        }

        /// <summary>
        /// Clears the dongle's receive FIFO.
        /// </summary>
        /// <returns></returns>
        public async Task ClearFifo()
        {
            await CmdAsync(new SerialPacket(Cmd.FifoReset));
        }

        public override async Task ResetAsync()
        {
            // Only a send is done, with no reply read, since the dongle reboots.
            await SendPacketAsync(
                new SerialPacket(Cmd.Restart)
            );

            // The device needs time for the reboot
            await Task.Delay(2000);
            await Reopen();
        }

        static class Cmd
        {
            /// <summary>
            /// Restarts the dongle.
            /// </summary>
            public const ushort Restart = 258;

            /// <summary>
            /// Sends a radio packet, or polls for a received one when sent without data.
            /// </summary>
            public const ushort TxRxPkt = 4097;

            /// <summary>
            /// Clears the receive FIFO.
            /// </summary>
            public const ushort FifoReset = 4099;

            /// <summary>
            /// Writes the radio parameters.
            /// </summary>
            public const ushort SetRadioParams = 4096;

            /// <summary>
            /// Writes a 64 byte section of the dongle firmware, prefixed with its offset.
            /// </summary>
            public const ushort FillBuffer = 0x8004;

            /// <summary>
            /// Writes the 32 byte CCA section of the dongle firmware.
            /// </summary>
            public const ushort FillCca = 0x8104;
        }

        /// <summary>
        /// Flash the firmware onto the dongle.
        /// </summary>
        public async Task FlashFirmware(DongleFirmware firmware,
                                        IProgress<ProgressMessage>? progress = null, bool alreadyInConfigMode = false)
        {
            // Flash writes and the post-restart reads get a 10 second read timeout.
            ReadTimeout = TimeSpan.FromSeconds(10);
            progress?.Report(new ProgressMessage(0));

            // Callers that are already in programming mode skip the switch and the port reopen.
            if (!alreadyInConfigMode)
            {
                Log.Debug($"Flashing firmware: {firmware.FirmwareVersion}");
                await EnterDongleProgrammingMode();

                // Give the dongle time to restart.
                await Task.Delay(1000);

                // Because we told the dongle to restart, the serial port may have closed.
                if (!Port.IsOpen)
                {
                    Log.Info($"Port was closed, reopening...");
                    await Reopen();
                    Log.Debug($"Reopened.");
                }

                progress?.Report(new ProgressMessage(0.1));
            }

            // Firmware writing is mapped into the 0.1 to 0.7 range of the overall progress.
            var writeFirmwareProg = new SubProgress(progress, 0.1, 0.7);
            await WriteFirmwareData(firmware.Data, writeFirmwareProg);

            Log.Debug("Filled buffer, restarting");

            progress?.Report(new ProgressMessage(0.75));

            // If you don't wait, it sets an error LED on the front and requires hard reboot
            await Task.Delay(2000);

            // Soft-restarts the dongle, works for bootloaded firmware.
            progress?.Report(new ProgressMessage(0.8d));
            // ResetAsync waits 2 s and reopens the port before the version is read.
            await ResetAsync();

            progress?.Report(new ProgressMessage(0.9));

            var dongleFwVersion = await GetProdInfo();
            // A version mismatch is only logged, and flashing still reports completion.
            if (!dongleFwVersion.SoftwareVersion.Equals(firmware.FirmwareVersion))
            {
                Log.Error($"Something weird happened here because we should get version={firmware.FirmwareVersion} but got {dongleFwVersion.SoftwareVersion}.");
            }

            progress?.Report(new ProgressMessage(1));
        }

        async Task WriteFirmwareData(byte[] data, IProgress<ProgressMessage>? progress = null)
        {
            var offset = 0;

            var page_counter = 1;
            while ((offset) < data.Length)
            {
                // page_counter rises once for each 2048 byte page, including skipped pages.
                // Progress is reported only for pages written, so it peaks at 30/32.
                if ((offset) % 2048 == 0)
                {
                    if (offset < 61440)
                    {
                        Log.Debug($"Erase and write at page {page_counter}", nameof(WriteFirmwareData));
                        progress?.Report(new ProgressMessage(page_counter / 32d));
                    }

                    page_counter++;
                }
                var bytes = data.Skip(offset).Take(64).ToArray();

                var offset_bytes = ByteConversions.GetBytes((ushort)(offset));
                var pkt_bytes = offset_bytes.Concat(bytes).ToArray();

                // 131008 is the last 64 byte block below 131072. That final block must hold
                // exactly 32 bytes, so the image must be 131040 bytes long. The CCA write sends no
                // offset prefix.
                if ((offset) >= 131008)
                {
                    Log.Debug($"Writing CCA section", nameof(WriteFirmwareData));
                    if (bytes.Length != 32)
                    {
                        Log.Fatal($"CCA section was invalid length: {bytes.Length}", nameof(WriteFirmwareData));
                        throw new Exception($"CCA section was invalid length: {bytes.Length}.");
                    }

                    await CmdAsync(new SerialPacket(Cmd.FillCca, bytes));
                }
                else if ((offset) < 61440)
                {
                    await CmdAsync(new SerialPacket(Cmd.FillBuffer, pkt_bytes));
                }

                offset += 64;
            }

            progress?.Report(new ProgressMessage(1));
        }

        /// <summary>
        /// Puts the dongle into programming mode so normal dongle operations will fail.
        /// </summary>
        /// <returns></returns>
        public async Task EnterDongleProgrammingMode()
        {
            var resetBootloader = new SerialPacket(CmdEnterPrgMode, new byte[] { 0x01 });

            // The send may fail because the dongle drops the port as it switches modes. That
            // failure is logged, and the method does not throw.
            try
            {
                await SendPacketAsync(resetBootloader);
            }
            catch (SerialException e)
            {
                // ignore, probably results in dongle port closed
                Log.Error(e, nameof(EnterDongleProgrammingMode));
            }

            // A missing reply is expected and is not an error.
            try
            {
                var reply = await ReadAnswerAsync(CmdEnterPrgMode);
                Log.Debug($"Got enter programming mode reply", nameof(EnterDongleProgrammingMode));
            }
            catch (Exception e)
            {
                Log.Debug($"No enter programming mode reply!", e, nameof(EnterDongleProgrammingMode));

                // No reply is required, the dongle should just stop responding.
            }
        }
    }
}
