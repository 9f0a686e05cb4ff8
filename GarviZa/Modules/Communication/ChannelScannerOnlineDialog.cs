/*
 * Dialog model that lists 16 radio channels and lets the user pick one. It also has a sweep
 * routine that listens 50 ms on each channel through the RadioDongle and marks a channel free when
 * two sweeps in a row heard nothing stronger than -90. The dialog owns a CancellationTokenSource,
 * which is cancelled when the window attempts to close. Clicking a channel stores it in
 * SelectedChannel and then closes the dialog.
 */
using System.ComponentModel;
using Caliburn.Micro;
using Gemini.Framework.Dialogs;
using JetBrains.Annotations;
using GarviZa.Data;
using Util;
using ELROLIA.Common.IO.Old;
using ELROLIA.Common.Util;

// ReSharper disable InconsistentNaming

namespace GarviZa.Modules.Communication;

public class ChannelScannerDialog : DialogBase
{
    private readonly RadioDongle _dongle;
    
    public ChannelScannerChannel SelectedChannel
    {
        get => _selectedChannel;
        set
        {
            if (Equals(_selectedChannel, value)) return;
            _selectedChannel = value;
            NotifyOfPropertyChange(nameof(SelectedChannel));
        }
    }

    private ChannelScannerChannel _selectedChannel;

    public IObservableCollection<ChannelScannerChannel> Channels => _channels;

    public ChannelScannerDialog([NotNull] RadioDongle? dongle)
    {
        if (dongle == null) throw new ArgumentNullException(nameof(dongle));
        _cts = new CancellationTokenSource();
        _channels = new BindableCollection<ChannelScannerChannel>();
        DisplayName = Properties.Resources.SelectNewChannel;
        _dongle = dongle;
        // Channels are numbered 1 to 16, and ChannelScannerChannel.Channel turns that number into
        // a RadioChannel with RadioChannel.From1Based.
        for (var n = 1; n <= 16; n++)
            Channels.Add(new ChannelScannerChannel() { Number = n });
    }

    protected override void OnWindowAttemptClosing(object sender, CancelEventArgs e)
    {
        base.OnWindowAttemptClosing(sender, e);
        // Signals cancellation to any work holding this source's token once closing is attempted.
        _cts.Cancel();
    }

    protected override void OnOpened()
    {
    }

    private readonly IObservableCollection<ChannelScannerChannel> _channels;
    private readonly CancellationTokenSource _cts;

    private async Task OnOpenedAsync(CancellationToken ct)
    {
        try
        {
            while (!ct.IsCancellationRequested)
            {
                foreach (var channel in Channels)
                {
                    await _dongle.SetChannel(channel.Channel);
                    await _dongle.ClearFifo();
                    var result = await _dongle.RadioRx(50, ct);
                    // A sample counts as a packet only when RadioRx returned one with RSSI above
                    // -90. Since LastScanGotPkt starts true, a quiet channel is reported not free
                    // after its first sweep and free after its second, and one heard packet resets
                    // it to not free for the next two sweeps.
                    var gotPkt = result is not null && result.RSSI > -90;
                    channel.Free = !gotPkt && !channel.LastScanGotPkt;
                    channel.LastScanGotPkt = gotPkt;
                }
            }
        }
        catch (Exception)
        {
        }
    }

    public Task OnButtonClicked(ChannelScannerChannel channel)
    {
        SelectedChannel = channel;
        // A null result from TryCloseAsync is turned into an exception instead of being returned
        // as a null Task.
        return TryCloseAsync() ?? throw new InvalidOperationException();
    }
}

// ReSharper disable once InconsistentNaming
public class ChannelScannerChannel : PropertyChangedBase
{
    private bool _isNotifying = false;
    private int _number;
    private bool _free;
    /// <summary>
    /// Starts true so that a channel must be quiet for two full sweeps before Free can become true.
    /// </summary>
    private bool _lastScanGotPkt = true;

    [Browsable(false)]
    public override bool IsNotifying
    {
        // Kept in its own field that starts false, and setting it raises a change event for
        // IsNotifying itself.
        get => _isNotifying;
        set
        {
            if (_isNotifying == value) return;
            _isNotifying = value;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(IsNotifying)));
        }
    }

    public RadioChannel Channel => RadioChannel.From1Based(Number);

    public int Number
    {
        get => _number;
        set
        {
            if (_number == value) return;
            _number = value;
            // Channel is computed from Number, so changing Number also reports Channel as changed.
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(Channel)));
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(Number)));
        }
    }

    public bool Free
    {
        get => _free;
        set
        {
            if (_free == value) return;
            _free = value;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(Free)));
        }
    }

    public bool LastScanGotPkt
    {
        get => _lastScanGotPkt;
        set
        {
            if (_lastScanGotPkt == value) return;
            _lastScanGotPkt = value;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(LastScanGotPkt)));
        }
    }
}
