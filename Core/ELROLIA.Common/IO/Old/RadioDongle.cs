using System.Diagnostics;
using Microsoft.Extensions.Logging;
using ELROLIA.Common.Framework;
using ELROLIA.Common.Dsg.Generated.V06;
using ELROLIA.Common.Firmware;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;
using CRC = Util.CRC;
using RadioChannel = Util.RadioChannel;
using static Util.ByteConversions;
using static Util.CRC;
using RadioPacket = Serial.Data.RadioPacket;
using SerialPacket = Serial.V06.SerialPacket;

namespace ELROLIA.Common.IO.Old;

/// <summary>
/// Simple interface for interacting with a dongle. The dongle must already be open.
/// </summary>
public sealed class RadioDongle : BasicReactiveObject, IDisposable
{
    private static class Cmd
    {
        public const ushort Restart = 0x0102;
        public const ushort EnterPrgMode = 0x0104;
        public const ushort TxRxPkt = 0x1001;
        public const ushort FifoReset = 0x1003;
        public const ushort SetRadioParams = 0x1000;
        public const ushort FillBuffer = 0x8004;
        public const ushort FillCca = 0x8104;
        public const ushort GetTimestamp = 0x20;
    }

    #region Properties

    /// <summary>
    /// Connection to the serial port.
    /// </summary>
    public JTSerialPort SerialPort { get; private set; }

    private static readonly string LatestFirmwareSRCID = "SRC003-001v05pre2";


    /// <summary>
    /// Per-instance maximum length.
    /// </summary>
    public int MaxLen => _settings.max_len;

    /// <summary>
    /// Per-instance wireless filter preset.
    /// </summary>
    public byte Filter => _settings.filter;

    /// <summary>
    /// Per-instance TX/RX wait time.
    /// </summary>
    public int RxWaitTime => _settings.rx_wait_time;


    /// <summary>
    /// Per-instance setting.
    /// If <c>true</c>, the dongle will automatically reject any TX'ed packets that don't have valid CRC
    /// and will also strip the CRC before sending upstream and will automatically append a CRC when TX'ing.
    /// <para/>
    /// NOTE: This 2-byte CRC addition/stripping precludes its use for non-FDL packet exchange applications, so for
    /// normal FDL applications, this property should always be <c>true</c>.
    /// </summary>
    public bool AutoCRC { get; set; }

    /// <summary>
    /// Per-instance radio power setting.
    /// Range: [0, 10].
    /// </summary>
    public int Power
    {
        get => _settings.power;
        set
        {
            if (value < 0 || value > 10) throw new ArgumentOutOfRangeException(nameof(value));
            _settings.power = (byte)value;
        }
    }

    /// <summary>
    /// Per-instance radio channel setting.
    /// Range: [0, 11].
    /// </summary>
    public RadioChannel Channel
    {
        get;
        private set => RaiseAndSetIfChanged(ref field, value);
    }

    /// <summary>
    /// <c>true</c> if the serial port is open.
    /// </summary>
    public bool IsOpen => SerialPort.IsOpen;

    private static DongleSettings DefaultSettings => new()
    {
        channel = 11, // don't use this to set the dongle's channel; radio SerialPort.
        max_len = 127, // maximum length
        filter = 0, // effectively no preset or pattern filter
        power = 10, // max power
        rx_wait_time = 0, // minimum timeout, to match radio expectations
        scan_min_time = 300,
        scan_max_time = 700,
        flags = DONGLE_SETTINGS_FLAGS.KEEP_BAD_CRC,
    };

    /// <summary>
    /// The per-instance ID used for pairing radios with dongles
    /// </summary>
    public int ID { get; set; }
    #endregion

    #region Private members
    private readonly ILogger<RadioDongle> _logger = Logging.GetLogger<RadioDongle>();
    private readonly ILogger _packetLogger = Logging.GetRadioPacketLogger();

    // Per-instance settings
    private readonly DongleSettings _settings;
    private bool _hasSentSettings = false;

    /// <summary>
    /// Dongle sync info.
    /// </summary>
    public DongleSyncInfo Sync { get; } = new(1000);
    private readonly TimeAnchor _timeAnchor = new();

    /// <summary>
    /// Turns the dongle's 27-bit microsecond counter into a monotonic 64-bit count; readings must
    /// be fed in time order and no more than half the wrap period (about 33.5 s) apart, or a wrap
    /// is missed or miscounted.
    /// </summary>
    public class RawTimestampUnwrapInfo(RadioDongle dongle)
    {
        public const uint DongleWrapAt = 0x0800_0000; // microseconds
        public int WrapCounter = 0;
        /// <summary>
        /// uint.MaxValue cannot occur after the 27-bit mask, so it marks "no reading yet".
        /// </summary>
        public uint PrevRawTimestamp = uint.MaxValue;
        private readonly ILogger<RawTimestampUnwrapInfo> _logger = Logging.GetLogger<RawTimestampUnwrapInfo>();


        public long Unwrap(uint dongleMicros)
        {
            dongleMicros &= 0x07FF_FFFFu; // just in case. this should not be necessary.

            // The first reading seeds the previous value so it produces a zero step and no
            // spurious wrap.
            if (PrevRawTimestamp == uint.MaxValue) PrevRawTimestamp = dongleMicros;
            // Unsigned subtraction then cast to int gives the signed step since the last reading;
            // values are masked to 27 bits, so any step of half the range (0x0400_0000) or more is
            // taken as a wrap rather than real elapsed time.
            int diff = (int)(dongleMicros - PrevRawTimestamp);
            PrevRawTimestamp = dongleMicros;

            // A large positive step means the new reading is behind the previous one across a
            // wrap, so the counter is undone rather than advanced.
            if (diff >= 0x0400_0000)
            {
                // Dongle clock has wrapped "backwards."
                WrapCounter--;
                _logger.LogInformation("[{did}] wrap--: {wrap}", dongle, WrapCounter);
                // A negative counter would yield a negative unwrapped time, so the unwrapper
                // refuses to continue.
                if (WrapCounter < 0) throw new Exception("NEGATIVE WRAP");
            }
            else if (diff <= -0x0400_0000)
            {
                // Dongle clock has wrapped "forwards," i.e. from 0x0800_0000 -> 0.
                WrapCounter++;
                _logger.LogInformation("[{did}] wrap++: {wrap}", dongle, WrapCounter);
            }

            // Each wrap adds 0x0800_0000 microseconds; for example raw 0x10 with WrapCounter 2
            // gives 0x1000_0010.
            return dongleMicros + DongleWrapAt * WrapCounter;
        }
    }

    private readonly RawTimestampUnwrapInfo _wrapInfo;
    private long _nextPeriodicSyncUpdate = 0;


    private double _readRawTimestampsAvgMilliseconds = TimeSpan.FromMilliseconds(0).TotalMilliseconds;
    #endregion

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="serialPort">The serial port to which the dongle is connected. MUST BE OPEN BEFORE CONSTRUCTING.</param>
    public RadioDongle(JTSerialPort serialPort)
    {
        if (!Stopwatch.IsHighResolution)
            throw new NotSupportedException("The current platform does not have a high resolution system timer.");

        this.SerialPort = serialPort;
        this._wrapInfo = new RawTimestampUnwrapInfo(this);
        this._settings = DefaultSettings;
    }

    public void Dispose() => SerialPort.Dispose();

    /// <summary>
    /// Commands the dongle to update parameters such as the current tx/rx channel.
    /// </summary>
    public async Task UpdateDongleParamsAsync()
    {
        SerialPacket result = await SerialPort.CmdAsync(new(Cmd.SetRadioParams, _settings.ToArray()));
        if (result.Data.Length != 0x02)
            throw new IOException($"Wrong dongle write settings reply length {result.Data.Length}");
        // The reply echoes the channel the dongle now uses; anything else means the settings did
        // not take effect.
        if (result.Data[0] != _settings.channel)
            throw new IOException($"result.Data[0] should be new channel, but wasn't.");
    }

    /// <summary>
    /// Change the dongle's tx/rx channel.
    /// </summary>
    public async Task SetChannel(RadioChannel channel)
    {
        // Skipped only when the channel is unchanged and settings have been sent at least once, so
        // the first call always configures the dongle.
        if(this.Channel == channel && _hasSentSettings) return;
        _settings.channel = channel.Channel11Based;
        // Channel is rebuilt from the stored 11-based value so the property and the sent settings
        // agree.
        this.Channel = RadioChannel.From11Based(_settings.channel);
        await UpdateDongleParamsAsync();
        // The FIFO is cleared after switching so packets from the old channel are not read as new
        // ones.
        await ClearFifo();
        _hasSentSettings = true;
    }


    /// <summary>
    /// Connect the first sync object to the dongle.
    /// </summary>
    public async Task InitializeSync(CancellationToken ct = default)
    {
        // The first ten samples only warm up the round-trip average used for outlier rejection and
        // are not fed into the sync.
        for (int i = 0; i < 10; i++)
            await SampleRawTimestamps(ct);

        // Fills the sync window completely before packets are timestamped.
        for (int i = 0; i < Sync.NumSamplesMax; i++)
            await SingleClockSyncUpdate(ct);
    }

    private Task PollUpdateSyncPeriodically(CancellationToken ct)
    {
        var now = Stopwatch.GetTimestamp();
        // Returns at once until the scheduled time, so calling this on every receive poll is
        // cheap.
        if (now < _nextPeriodicSyncUpdate) return Task.CompletedTask;
        // Keep the timing infra up-to-date so gap reduction happens as inertially as possible.
        // The sync rate should keep the receive rate up at least 10 times more than necessary.
        _nextPeriodicSyncUpdate = now + Stopwatch.Frequency / (Sync.NumSamplesMax / 10);
        return SingleClockSyncUpdate(ct);
    }

    private async Task<bool> SingleClockSyncUpdate(CancellationToken ct = default)
    {
        try
        {
            // take the sample very close to when we know we asked the dongle for it
            var sample = await SampleRawTimestamps(ct);
            // Works like TCP -- automatically resets the sync window when overflow condition is detected.
            if (sample.PerformanceCounterMicros - Sync.OldestPCMicros > 2.1E7)
            {
                Sync.Reset();
                _logger.LogWarning("Dongle sync window reached maximum, resetting sync to avoid overflow.");
            }
            return Sync.Update(sample);
        }
        catch (JTNOKException ok)
        {
            _logger.LogError(ok, "Failed to get timestamp, dongle firmware too old?");
            throw new NotSupportedException("Failed to get timestamp, dongle firmware too old?");
        }
    }

    public async Task<SyncInfoSample> SampleRawTimestamps(CancellationToken ct = default)
    {
        while (true)
        {
            long ts = Stopwatch.GetTimestamp();
            var result = await SerialPort.CmdAsync(new SerialPacket(Cmd.GetTimestamp), 0, ct);

            var diff = Stopwatch.GetElapsedTime(ts).TotalMilliseconds;
            // Exponential moving average of the round-trip time with weight 0.05, so one slow
            // reply moves the average by only 5% of its excess.
            _readRawTimestampsAvgMilliseconds += (diff - _readRawTimestampsAvgMilliseconds) * 0.05;
            // Samples whose round trip is more than 25% above or below the running average are
            // thrown away and retried, because a skewed round trip misplaces the dongle reading
            // against the host time.
            if (diff > _readRawTimestampsAvgMilliseconds * 1.25 || diff < _readRawTimestampsAvgMilliseconds / 1.25) continue; // outlier

            var dongleMicros = result.Data.GetUInt32();
            var dmicros = _wrapInfo.Unwrap(dongleMicros);

            // wrap is accurate at this timepoint, so grab it here
            var pcmicros = (long)(ts / (Stopwatch.Frequency / 1000000.0));

            return new SyncInfoSample(dmicros, pcmicros);
        }
    }

    /// <summary>
    /// Polling read for a packet (non-blocking). There must be a packet already waiting in the dongle, otherwise this call will return null.
    /// </summary>
    /// <returns>A <see cref="RadioPacket"/> representing the read data.</returns>
    public Task<RadioPacket?> RadioRx(int timeoutMilliseconds, CancellationToken ct = default)
        => RadioRx(TimeSpan.FromMilliseconds(timeoutMilliseconds), ct);


    /// <inheritdoc cref="RadioRx(int, CancellationToken)"/>
    /// <param name="timeout">Period to wait for packet.</param> 
    /// <param name="ct">A cancellation token for breaking early on cancel.</param>
    public async Task<RadioPacket?> RadioRx(TimeSpan timeout = default, CancellationToken ct = default)
    {
        if (Channel.IsZero) throw new InvalidOperationException("Channel is zero.");

        Stopwatch sw = Stopwatch.StartNew();
        // A do-while, so the default zero timeout still polls the dongle exactly once.
        do
        {
            var reply = await SerialPort.CmdAsync(new SerialPacket(Cmd.TxRxPkt), 0, ct);
            await PollUpdateSyncPeriodically(ct);
            // Replies shorter than the header plus one length byte mean no packet is waiting, so
            // polling continues until the timeout.
            if (reply.Data.AsSpan().Length < DongleRadioPktHeader.SizeBytes + 1) continue;

            var header = new DongleRadioPktHeader(reply.Data[..6]);
            var payload = reply.Data[DongleRadioPktHeader.SizeBytes..];

            // drop invalid payload
            if (payload[0] != payload.Length - 1) return null;

            // since dongle dev intentionally added 2 MSBs as version in the dongle, we need to remove them
            var dmicros = header.time_stamp & 0x07FF_FFFFu;
            var unwrapped = _wrapInfo.Unwrap(dmicros);
            // Maps dongle time through the sync fit to host microseconds, then scales back to
            // Stopwatch ticks.
            var pcmicros = (long)(Sync.GetPCMicrosFromDongleMicros(unwrapped) * (Stopwatch.Frequency / 1000000.0));

            var pkthdr = new RadioPacketHeader(
                pcmicros, unwrapped, header.rssi, _settings.channel, (byte)ID, (byte)payload.Length);

            return new RadioPacket(_timeAnchor, pkthdr, payload);
        } while (sw.Elapsed < timeout);

        return null;
    }

    /// <summary>
    /// Transmit a packet to the radio dongle and await acknowledgment.
    /// </summary>
    /// <remarks>
    /// Works on a byte stream directly to allow for simple data exchange operations that sometimes come up
    /// and in some firmware update operations.
    /// </remarks>
    /// <param name="data">The data to transmit. Includes length byte.</param>
    /// <returns>The radio packet that encapsulates whatever is returned from this operation.</returns>
    /// <exception cref="ArgumentException"><paramref name="data"/> is of incorrect length (should be between 3 and 128).</exception>
    /// <exception cref="InvalidOperationException">Operation is being tried on Channel 0.</exception>
    public async Task<RadioPacket?> RadioTx(byte[] data)
    {
        if (data.Length == 0) throw new ArgumentException("Bad radio packet length!");
        if (Channel.IsZero) throw new InvalidOperationException("Cannot TX on channel=0.");

        if (AutoCRC)
        {
            // len to CRC bytes
            if (data[0] != data.Length - 1 + 2)
                throw new ArgumentException($"Bad radio packet length: {data[0]} != {data.Length}");

            // The CRC covers everything after the length byte.
            var crc = data.AsSpan()[1..].CRC16CCITT();
            data = [.. data.Concat(crc.GetBytes())];
        }
        else
        {
            if (data[0] != data.Length - 1)
                throw new ArgumentException("Bad radio packet length!");
        }

        // Up to three attempts; after each I/O error the settings are resent, since the dongle is
        // reset and loses them.
        for (int i = 0; i < 3; i++)
        {
            try
            {
                await SerialPort.CmdAsync(new SerialPacket(Cmd.TxRxPkt, data));
                return null;
            }
            catch (IOException)
            {
                _logger.LogError("Dongle ERROR to CmdTxRx");
                // after a dongle error to CmdTxRx, the radio SerialPort automatically resets the dongle. we have to reconnect.
                await Task.Delay(100);
                await UpdateDongleParamsAsync();
            }
        }

        throw new IOException("Got ERROR to CmdTxRx");
    }

    /// <summary>
    /// Quick-start TX/RX operation. Use instead of <see cref="RadioTx(byte[])"/>
    /// and <see cref="RadioRx(int, CancellationToken)"/>.
    /// </summary>
    /// <param name="data">Bytes to transmit. Should include length byte. See <see cref="AutoCRC"/>.</param>
    /// <param name="timeoutMillis">Milliseconds (very approximate) to wait for packet.</param>
    /// <returns>An answer packet, if one was given.</returns>
    public Task<RadioPacket?> RadioTxRx(byte[] data, int timeoutMillis = 10)
        => RadioTxRx(data, TimeSpan.FromMilliseconds(timeoutMillis));

    /// <inheritdoc cref="RadioTxRx(byte[], int)"/>
    /// <param name="timeout">Period to wait for packet.</param>  
    public async Task<RadioPacket?> RadioTxRx(byte[] data, TimeSpan? timeout = null)
    {
        TimeSpan to = timeout ?? TimeSpan.FromMilliseconds(10);
        var pkt = await RadioTx(data);
        // With AutoCRC a returned packet is only passed on if its length byte and trailing CRC
        // check out.
        if (pkt != null) return AutoCRC ? Check(pkt) ? pkt : null : pkt;

        Stopwatch sw = Stopwatch.StartNew();
        // The loop only starts a new receive while time remains, so the total wait can exceed the
        // timeout by one receive call.
        while (sw.ElapsedMilliseconds < to.TotalMilliseconds)
        {
            var rxpkt = await RadioRx();
            if (rxpkt != null) return rxpkt;
        }

        return null;
    }

    private static bool Check(RadioPacket pkt)
    {
        byte[] b = pkt.Data;
        // A valid packet needs at least the length byte and two CRC bytes.
        if (b.Length < 3) return false;
        if (b[0] != b.Length - 1) return false;
        // The CRC is read from the last two bytes and compared with one computed over the bytes
        // between the length byte and the CRC.
        ushort xcrc = b.GetUInt16(b.Length - 2);
        ushort computedCRC = CRC.CRC16CCITT(b.AsSpan()[1..^2], 0);
        return xcrc == computedCRC;
    }

    /// <summary>
    /// Clear the dongle's FIFO.
    /// </summary>
    public async Task ClearFifo() => await SerialPort.CmdAsync(new SerialPacket(Cmd.FifoReset));

    /// <summary>
    /// Perform a reset of the dongle.
    /// </summary>
    public async Task ResetAsync()
    {
        await SerialPort.SendPacketAsync(new SerialPacket(Cmd.Restart));
        // The restart command gets no reply; the wait gives the dongle time to come back before
        // the port is reopened.
        await Task.Delay(TimeSpan.FromSeconds(2));
        await SerialPort.Reopen();
    }

    /// <summary>
    /// Request firmware and check to see if our version matches that firmware version.
    /// </summary>
    /// <returns>True if latest version doesn't equal presented firmware.</returns>
    public async Task<bool> NeedsUpdate()
    {
        ProdInfo prodInfo = await SerialPort.GetProdInfo();
        string src_id = LatestFirmwareSRCID;
        JTSoftwareVersion swver = new JTSoftwareVersion(src_id);
        return !swver.Equals(prodInfo.SoftwareVersion);
    }

    /// <summary>
    /// Flash the dongle with the firmware image stored in the embedded resources. Slow; ~8 seconds.
    /// </summary>
    /// <param name="progress">Progress reporter.</param>
    public async Task EnsureLatestFirmware(IProgress<double> progress)
    {
        if (!await NeedsUpdate())
        {
            progress?.Report(1);
            return;
        }

        var assembly = typeof(RadioDongle).Assembly;
        var resourceName = "ELROLIA.Common.Resources." + LatestFirmwareSRCID + ".mot";
        // A missing resource throws, so the stream is never null past this point.
        var stream = assembly.GetManifestResourceStream(resourceName) ?? throw new InvalidOperationException("Resource " + resourceName + " not found.");
        try
        {
            var firmware = new DongleFirmware(new FirmwareFile(LatestFirmwareSRCID, stream));
            await FlashFirmware(firmware, progress);
        }
        finally
        {
            if (stream is not null)
                await stream.DisposeAsync();
        }
    }

    /// <summary>
    /// Flash the dongle with the given Motorola S record (SREC) firmware.
    /// </summary>
    /// <param name="firmware">The firmware image.</param>
    /// <param name="progress">Progress reporter.</param>
    /// <param name="alreadyInConfigMode">Flag to indicate the device is currently in configuration mode.</param>
    public async Task FlashFirmware(DongleFirmware firmware, IProgress<double>? progress = null, bool alreadyInConfigMode = false)
    {
        SerialPort.ReadTimeout = TimeSpan.FromSeconds(10);

        if (!alreadyInConfigMode)
        {
            _logger.LogInformation($"Flashing dongle firmware: {firmware.FirmwareVersion}");
            // get the dongle into programming mode and wait
            await EnterDongleProgrammingMode();

            // Entering programming mode can drop the serial interface; the pause lets it go away
            // before the port state is checked.
            await Task.Delay(1000);
            if (!SerialPort.IsOpen)
            {
                _logger.LogInformation("Port was closed, reopening...");
                await SerialPort.Reopen();
                _logger.LogDebug("Reopened.");
            }
            progress?.Report(0.1);
        }

        // write the data
        var subProgress = new Progress<double>(p => progress?.Report(0.10 + p * 0.60));
        await WriteFirmwareData(firmware.Data, subProgress);

        _logger.LogDebug("Filled buffer, restarting");
        progress?.Report(0.75);

        await Task.Delay(2000);
        progress?.Report(0.80);

        // reset should reboot into new firmware
        await ResetAsync();
        progress?.Report(0.85);

        // check the version
        var prodInfo = await SerialPort.GetProdInfo();
        if (!prodInfo.SoftwareVersion.Equals(firmware.FirmwareVersion))
        {
            _logger.LogError(
                $"We should get {{expectedVersion}} but got {{gotVersion}}.",
                firmware.FirmwareVersion,
                prodInfo.SoftwareVersion
            );
        }

        // Port name and receive mode are saved because the port object is disposed and rebuilt
        // after flashing.
        bool busyRx = SerialPort.BusyWaitRx;
        string portName = SerialPort.PortName;

        SerialPort.Dispose();
        progress?.Report(0.95);

        // Up to three reconnects; settings go back to defaults but keep the current channel, since
        // the new firmware starts unconfigured.
        for (int i = 1; i <= 3; i++)
        {
            try
            {
                await Task.Delay(100);
                var chan = Channel;
                SerialPort = new(portName, busyRx);
                DefaultSettings.Underlying.CopyTo(_settings.Underlying);
                _settings.channel = chan.Channel11Based;
                await UpdateDongleParamsAsync();
                await Task.Delay(100);
            }
            catch (Exception e)
            {
                _logger.LogError(e, $"Reconnect attempt {{i}} after flash failed", i);
                SerialPort.Dispose();
                if (i == 3) throw new IOException("Could not reconnect to the dongle after flashing.", e);
                continue;
            }
            break;
        }

        progress?.Report(1);
    }

    private async Task WriteFirmwareData(byte[] data, IProgress<double> progress = null)
    {
        // Data is sent in 0x40-byte chunks, each prefixed with its address truncated to 16 bits.
        for (int addr = 0, chunkNum = 1; addr < data.Length; addr += 0x40)
        {
            // reset the chunk number at every 0x800 boundary
            if (addr % 0x800 == 0)
            {
                if (addr < 0xF000) // i don't actually know why this has to happen
                {
                    _logger.LogDebug($"Erase and write at page {chunkNum}");
                    // Page progress is reported against 32 pages; the caller's sub-range maps this
                    // into overall progress.
                    progress?.Report(chunkNum / 32.0); // 32 is the number of erases we know about
                }

                chunkNum++;
            }

            var chunk = data.Skip(addr).Take(0x40).ToArray();
            byte[] buf = [.. ((ushort)addr).GetBytes(), .. chunk];

            // Everything below 0xF000 goes through the normal buffer fill command.
            if (addr < 0xF000)
            {
                await SerialPort.CmdAsync(new SerialPacket(Cmd.FillBuffer, buf));
                continue;
            }

            // Chunks from 0xF000 up to 0x1FFC0 are never sent.
            if (addr < 0x1FFC0)
            {
                continue;
            }

            // if we get here, we need to write one of the "CCA" records
            // NOTE: apparently, at this point, the chunk has to be exactly 32 bytes long
            _logger.LogDebug("Writing CCA section");

            // A chunk that is not exactly 32 bytes aborts the whole flash.
            if (chunk.Length != 32)
            {
                _logger.LogError($"CCA section was invalid length: {chunk.Length}");
                throw new Exception($"CCA section was invalid length: {chunk.Length}.");
            }

            await SerialPort.CmdAsync(new SerialPacket(Cmd.FillCca, chunk));
        }
        progress?.Report(1);
    }

    /// <summary>
    /// Used to put the dongle in programming mode. The device won't let you do much until you call this.
    /// <para/>
    /// The dongle's CDC serial interface will be destroyed after this command is sent.
    /// </summary>
    public async Task EnterDongleProgrammingMode()
    {
        try
        {
            // A send failure is only logged, since the serial interface is expected to go away
            // once the command takes effect.
            await SerialPort.SendPacketAsync(new SerialPacket(Cmd.EnterPrgMode, [0x01]));
        }
        catch (IOException ioe)
        {
            _logger.LogError(ioe, "EnterDongleProgrammingMode failed.");
        }

        try
        {
            // A missing reply is expected and tolerated for the same reason.
            await SerialPort.ReadAnswerAsync(Cmd.EnterPrgMode);
            _logger.LogDebug("Got enter programming mode reply");
        }
        catch (Exception e)
        {
            // this is okay
            _logger.LogDebug(e, "No enter programming mode reply!");
        }
    }


    /// <summary>
    /// Finds a silent channel that seems free of traffic.
    /// </summary>
    /// <param name="ct">Cancellation token.</param>
    /// <returns>The free channel.</returns>
    public async Task<RadioChannel> FindFreeChannel(CancellationToken ct = default)
    {
        // Falls back to 11-based channel 11 if every channel is busy and none beats the starting
        // minimum.
        RadioChannel free = RadioChannel.From11Based(11);
        int min = 10000;

        foreach (RadioChannel channel in RadioChannel.All)
        {
            ct.ThrowIfCancellationRequested();
            await SetChannel(channel);

            int rxes = await CountPackets(channel, TimeSpan.FromMilliseconds(100), ct);
            // The first completely silent channel is taken at once and left set, so later channels
            // are not scanned.
            if (rxes == 0) return channel;
            if (rxes < min)
            {
                free = channel;
                min = rxes;
            }
        }

        // If no free channel is found, use the least noisy one.
        await SetChannel(free);
        return free;
    }

    /// <summary>
    /// Count the number of packets seen on a particular channel over a period of time.
    /// </summary>
    /// <param name="channel">Channel to test.</param>
    /// <param name="timeout">Period of time to count packets for.</param>
    /// <param name="ct">Cancellation token.</param>
    /// <returns>Total number of packets seen in the timespan.</returns>
    public async Task<int> CountPackets(RadioChannel channel, TimeSpan timeout, CancellationToken ct = default)
    {
        await SetChannel(channel);
        // Clearing after the switch means only packets received during the count are counted.
        await ClearFifo();
        var result = 0;
        await foreach (var x in Listen(timeout, ct)) result++;
        return result;
    }

    /// <summary>
    /// Listens the radio dongle for a specific period of time, returning all packets seen in that timeframe.
    /// </summary>
    /// <param name="timeout">Period to listen.</param>
    /// <param name="ct">Cancellation token</param>
    /// <returns>An async enumerator</returns>
    public async IAsyncEnumerable<RadioPacket> Listen(
        TimeSpan timeout,
        [System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken ct = default
    )
    {
        TimerStopwatch stopwatch = TimerStopwatch.StartNew(timeout);
        while (!ct.IsCancellationRequested && stopwatch.Running)
        {
            RadioPacket? pkt;
            try
            {
                // Each receive waits up to 0.1 s, so the listen period can run over by about that
                // much.
                pkt = await RadioRx(TimeSpan.FromSeconds(0.1), ct);
            }
            catch (OperationCanceledException)
            {
                yield break;
            }

            // Cancellation can also surface here without an exception, and stops the stream.
            if (ct.IsCancellationRequested) yield break;
            if (pkt == null) continue;

            yield return pkt;
        }
    }


}
