/*
 * Runs several radio dongles in parallel and merges what they receive into one stream. MultiDongle
 * creates a DongleThread per dongle; each runs its loop on the thread pool and writes RadioPackets
 * into one shared unbounded channel, read through Packets. Threads coordinate through
 * RequestTakeRadioChannel, which keeps at most one running thread per radio channel. Each thread
 * either scans channels for traffic or listens on the channel set in RadioChannel. Dispose cancels
 * the shared token, which ends the loops, and each loop disposes its own dongle on exit.
 */
using Microsoft.Extensions.Logging;
using ELROLIA.Common.Framework;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Channels;
using ELROLIA.Common.Util;
using RadioChannel = Util.RadioChannel;
using RadioPacket = Serial.Data.RadioPacket;

namespace ELROLIA.Common.IO.Old;

public sealed class MultiDongle : IDisposable
{
    private readonly ILogger<MultiDongle> _logger = Logging.GetLogger<MultiDongle>();
    public ChannelReader<RadioPacket> Packets => _packetsChannel.Reader;
    private int _dongleIDCounter = 1;
    /// <summary>
    /// Channels threads may take and scan; RequestTakeRadioChannel refuses any channel outside this
    /// list.
    /// </summary>
    public RadioChannel[] RadioChannels { get; set; } = RadioChannel.All;

    public List<DongleThread> DongleThreads { get; } = [];
    public TimeSpan FastChangingPropertiesUpdateInterval { get; set; } = TimeSpan.FromMilliseconds(100);
    private readonly CancellationTokenSource _cts = new();
    /// <summary>
    /// One slot per channel from 11 to 26, each holding the thread that owns that channel.
    /// </summary>
    private readonly DongleThread?[] _allocatedChannels = new DongleThread[16];

    /// <summary>
    /// Grants a channel to a thread. Re-requesting a channel already held succeeds at once. A
    /// channel held by a still-running thread is refused, while one held by a stopped thread is
    /// taken over. On success the thread's previous slot is cleared, so each thread holds at most
    /// one channel.
    /// </summary>
    public bool RequestTakeRadioChannel(RadioChannel channel, DongleThread thread)
    {
        if (_cts.IsCancellationRequested)
        {
            return false;
        }
        if (!RadioChannels.Contains(channel))
        {
            return false;
        }
        // Channel 11 maps to slot 0 and channel 26 to slot 15.
        var index = channel.Channel11Based - 11;
        // The lock makes the check and the assignment atomic between dongle loops running on
        // different pool threads.
        lock (_allocatedChannels)
        {
            if (_allocatedChannels[index] == thread)
            {
                return true;
            }

            if (_allocatedChannels[index] is { IsRunning: true })
            {
                return false;
            }
            // De-allocate previously assigned channel.
            for (var i = 0; i < _allocatedChannels.Length; i++)
            {
                if (_allocatedChannels[i] == thread)
                {
                    _allocatedChannels[i] = null;
                }
            }

            _allocatedChannels[index] = thread;
            return true;
        }
    }

    /// <summary>
    /// SingleReader promises one consumer of Packets, while every DongleThread writes to the
    /// channel.
    /// </summary>
    private readonly Channel<RadioPacket> _packetsChannel = Channel.CreateUnbounded<RadioPacket>(
        new UnboundedChannelOptions()
        {
            SingleReader = true,
            SingleWriter = false
        });

    /// <summary>
    /// IDs start at 1 and grow with each added dongle; the thread starts immediately on the shared
    /// token.
    /// </summary>
    public void AddAsThread(RadioDongle dongle)
    {
        var thread = new DongleThread(this, _dongleIDCounter, _packetsChannel, dongle);
        _dongleIDCounter++;
        DongleThreads.Add(thread);
        thread.Start(_cts.Token);
    }

    public void Dispose()
    {
        // Only cancels: loops see the token, exit and dispose their own dongles, and
        // RequestTakeRadioChannel refuses every request from now on.
        _cts.Cancel();
    }

    public void RemoveNotRunningDongles()
    {
        // Iterates a copy, because removing from the list being enumerated would throw.
        foreach(var d in DongleThreads.ToList())
        {
            if(!d.IsRunning)
            {
                DongleThreads.Remove(d);
            }
        }
    }

    /// <summary>
    /// A negative max means no limit, since decrementing it never reaches 0; max 2 adds at most two
    /// new dongles. Ports already held by a thread are skipped and do not count.
    /// </summary>
    public async Task CollectAllDongles(IDeviceFactory deviceFactory, int max = -1)
    {
        var dongles = await deviceFactory.ScanDevices();
        foreach (var dongle in dongles.Dongles)
        {
            if (max == 0)
            {
                break;
            }
            if (DongleThreads.Any(d => d.PortName == dongle.OptimalDeviceName))
            {
                continue;
            }
            AddAsThread(deviceFactory.RadioDongle(dongle.OptimalDeviceName));
            max -= 1;
        }
    }
}

/// <summary>
/// Owns one dongle and its receive loop, and publishes status, counters and clock estimates as
/// change-notifying properties.
/// </summary>
public sealed class DongleThread : BasicReactiveObject
{
    private readonly MultiDongle _multiDongle;
    private readonly ChannelWriter<RadioPacket> _channelWriter;

    public int ID { get; }
    public RadioDongle Dongle { get; }

    private string? _status;
    public string? Status
    {
        get => _status;
        private set => RaiseAndSetIfChanged(ref _status, value);
    }

    private bool _scan = true;
    public bool Scan
    {
        get => _scan;
        set => RaiseAndSetIfChanged(ref _scan, value);
    }
    
    private RadioChannel _radioChannel;
    public RadioChannel RadioChannel
    {
        get => _radioChannel;
        set => RaiseAndSetIfChanged(ref _radioChannel, value);
    }
    
    private int _rxPackets;
    public int RxPackets
    {
        get => _rxPackets;
        private set => RaiseAndSetIfChanged(ref _rxPackets, value);
    }

    /// <summary>
    /// Counted per packet in the loop and copied into RxPackets only at the fast-property interval.
    /// </summary>
    private int _rxTotalPackets;

    private double _clockIntercept;
    public double ClockIntercept
    {
        get => _clockIntercept;
        private set => RaiseAndSetIfChanged(ref _clockIntercept, value);
    }
    private double _clockSlope;
    public double ClockSlope
    {
        get => _clockSlope;
        private set => RaiseAndSetIfChanged(ref _clockSlope, value);
    }
    private double _clockPPM;

    public double ClockPPM
    {
        get => _clockPPM;
        private set => RaiseAndSetIfChanged(ref _clockPPM, value);
    }

    private DateTime _lastRxTimestampUTC = DateTime.MinValue;
    public DateTime LastRxTimestampUTC
    {
        get => _lastRxTimestampUTC;
        private set => RaiseAndSetIfChanged(ref _lastRxTimestampUTC, value);
    }

    private uint _lastDongleRawTimestamp;
    public uint LastDongleRawTimestamp
    {
        get => _lastDongleRawTimestamp;
        private set => RaiseAndSetIfChanged(ref _lastDongleRawTimestamp, value);
    }

    /// <summary>
    /// Updated per packet; the Value field behind LastDongleTimestampUnwrapped receives it only at
    /// the interval.
    /// </summary>
    private long _lastDongleTimestampUnwrapped;
    private long _lastDongleTimestampUnwrappedValue;
    public long LastDongleTimestampUnwrapped
    {
        get => _lastDongleTimestampUnwrappedValue;
        private set => RaiseAndSetIfChanged(ref _lastDongleTimestampUnwrappedValue, value);
    }

    private readonly ILogger<DongleThread> _logger = Logging.GetLogger<DongleThread>();

    public string PortName => Dongle.SerialPort.PortName;
    public bool IsRunning { get; private set; }
    public Exception? Exception { get; private set; }

    public DongleThread(MultiDongle multiDongle, int id, ChannelWriter<RadioPacket> channelWriter, RadioDongle dongle)
    {
        ID = id;
        dongle.ID = id;
        _multiDongle = multiDongle;
        _channelWriter = channelWriter;
        Dongle = dongle;
    }

    public void Start(CancellationToken ct)
    {
        // Set before the task starts, so the thread counts as running, and keeps its channel,
        // right away.
        IsRunning = true;
        Task.Run(async () =>
        {
            await Task.Delay(0, ct);
            // Disposes the dongle when the loop ends, whether by cancellation, crash or normal
            // exit.
            using var _ = Dongle;
            try
            {
                await DongleLoop(ct);
            }
            catch (OperationCanceledException)
            {
                // ignore
            }
            catch(Exception ex)
            {
                _logger.LogError(ex, "DongleLoop crashed.");
                // A crash is kept in Exception; IsRunning then drops in finally, which lets other
                // threads take over this thread's channel.
                this.Exception = ex;
            }
            finally
            {
                _logger.LogDebug("[{did}] DongleThread completed, exiting.", ID);
                IsRunning = false;
            }
        }, ct).ConfigureAwait(false);
    }

    async Task DongleLoop(CancellationToken ct)
    {
        _logger.LogInformation("[{did}] Dongle loop started on port {port}", ID, Dongle.SerialPort.PortName);
        Status = "Synchronizing clocks";
        // Clock sync runs once, before any receiving.
        await Dongle.InitializeSync(ct);
        _logger.LogInformation("[{did}] Clocks synchronized.", ID);
        var frameTimer = Stopwatch.StartNew();
        var nextUpdateFastChangingProperties = frameTimer.Elapsed + _multiDongle.FastChangingPropertiesUpdateInterval;
        while (!ct.IsCancellationRequested)
        {
            // Throttles change notifications: counters and clock values are published once per
            // interval (100 ms by default) instead of per packet.
            if (frameTimer.Elapsed > nextUpdateFastChangingProperties)
            {
                nextUpdateFastChangingProperties =
                    frameTimer.Elapsed + _multiDongle.FastChangingPropertiesUpdateInterval;
                RxPackets = _rxTotalPackets;
                ClockIntercept = Dongle.Sync.Intercept;
                ClockSlope = Dongle.Sync.Slope;
                // Converts the slope to parts per million with a sign flip: slope 1.00002 gives
                // -20 ppm.
                ClockPPM = -(ClockSlope - 1) * 1E6;
                LastDongleTimestampUnwrapped = _lastDongleTimestampUnwrapped;
            }
            // A channel set from outside is applied only if MultiDongle grants it; otherwise
            // RadioChannel reverts to the dongle's current channel.
            if (!RadioChannel.IsZero && Dongle.Channel != RadioChannel)
            {
                if (_multiDongle.RequestTakeRadioChannel(RadioChannel, this))
                {
                    await Dongle.SetChannel(RadioChannel);
                    _logger.LogInformation("[{did}] listening to channel {channel}", ID, RadioChannel.Channel11Based);
                }
                else
                {
                    _logger.LogInformation("[{did}] Failed to change to channel {channel}", ID, RadioChannel
                        .Channel11Based);
                    RadioChannel = Dongle.Channel;
                }
            }
            if (Scan)
            {
                Status = "Scanning channel";
                RadioChannel bestChannel = default;
                // A channel needs more than 5 packets in its 100 ms listen to be chosen, and the
                // busiest one wins: counts 3, 8 and 6 select the channel with 8.
                var numBestChannel = 5;
                // use random order
                foreach (var chan in _multiDongle.RadioChannels.OrderBy(c => Random.Shared.Next()))
                {
                    ct.ThrowIfCancellationRequested();
                    // Channels owned by another running thread are skipped; each grant moves this
                    // thread's single allocation to the probed channel.
                    if (_multiDongle.RequestTakeRadioChannel(chan, this))
                    {
                        await Dongle.SetChannel(chan);
                        RadioChannel = chan;
                        var pktsOnChannel = 0;
                        await foreach (var pkt in Dongle.Listen(TimeSpan.FromSeconds(0.1), ct))
                        {
                            _ = pkt;
                            pktsOnChannel += 1;
                        }

                        if (pktsOnChannel > numBestChannel)
                        {
                            numBestChannel = pktsOnChannel;
                            bestChannel = chan;
                        }
                    }
                }

                // If no channel beat the threshold, Scan stays true and the next pass scans again.
                if (bestChannel.IsZero)
                {
                    continue;
                }
                // Requested again because the thread now holds the last probed channel, and
                // another thread may have taken the best one in the meantime.
                if (!_multiDongle.RequestTakeRadioChannel(bestChannel, this))
                {
                    continue;
                }

                RadioChannel = bestChannel;
                await Dongle.SetChannel(RadioChannel);
                Scan = false;
            }
            else
            {
                Status = "RX";
            }

            // With no channel, the loop idles 10 ms instead of spinning.
            if (RadioChannel.IsZero)
            {
                await Task.Delay(10, ct);
            }
            else
            {
                // The short 10 ms receive timeout brings the loop back quickly to check channel
                // changes, Scan and cancellation.
                var packet = await Dongle.RadioRx(TimeSpan.FromMilliseconds(10), ct);
                if (packet != null)
                {
                    await _channelWriter.WriteAsync(packet, ct);
                    _rxTotalPackets++;
                    _lastDongleTimestampUnwrapped = packet.DongleTimestampMicrosUnwrapped;
                }
            }
        }
    }
}
