/*
 * Debug dialog that sweeps 16 radio channels on a Dongle2 until a strong packet is heard or the
 * dialog closes, showing the channel being listened to as SelectedChannel. Opening starts the
 * sweep and keeps its task. Closing cancels the token source and awaits that task, whose finally
 * block disposes the dongle, or disposes the dongle directly when the sweep never started. The
 * close check therefore does not finish until the dongle has been released.
 */
using Caliburn.Micro;
using Gemini.Framework.Async;
using Gemini.Framework.Dialogs;
using JetBrains.Annotations;
using GarviZa.Data;
using Serial.V06;
using Util;

// ReSharper disable InconsistentNaming

namespace GarviZa.Modules.Debugging.ChannelScannerOnline;

public class ChannelScannerOnlineDialog : DialogBase
{
    private readonly Dongle2 _dongle;
    private readonly CancellationTokenSource _cts;
    public List<ChannelViewModel> Channels { get; }
    private ChannelViewModel _selectedChannel = null!;
    private Task _runTask;
    public ChannelViewModel SelectedChannel
    {
        get => _selectedChannel;
        set
        {
            if (Equals(_selectedChannel, value)) return;
            _selectedChannel = value;
            NotifyOfPropertyChange(nameof(SelectedChannel));
        }
    }

    public ChannelScannerOnlineDialog([NotNull] Dongle2? dongle)
    {
        if (dongle == null) throw new ArgumentNullException(nameof(dongle));
        _cts = new CancellationTokenSource();
        Channels = new List<ChannelViewModel>();
        _dongle = dongle;
        BottomButtons.Add(new CloseButton());
        for (var c = 0; c < 16; c++)
            Channels.Add(new ChannelViewModel(c+1));
        // The first channel is selected before any sweep begins.
        SelectedChannel = Channels.First();
    }

    protected override void OnOpened()
    {
        // The task is kept so that CanCloseAsync can wait for it.
        _runTask = Run();
        _runTask.FireAndForgetSafeAsync();
    }

    public override async Task<bool> CanCloseAsync(CancellationToken ct = default)
    {
        // The token is cancelled before awaiting, because the sweep loop otherwise only ends when
        // a strong packet happens to be heard.
        await _cts.CancelAsync();
        if (_runTask is not null)
            await _runTask;
        else
            _dongle.Dispose();
        return await base.CanCloseAsync(ct);
    }

    /// <summary>
    /// Sweeps the channels as the channel scanner does, 50 ms on each, selecting the channel it
    /// listens on, and stops on the first channel where a packet stronger than -90 dBm is heard,
    /// leaving it selected. The dongle is released however the scan ends.
    /// </summary>
    private async Task Run()
    {
        var ct = _cts.Token;
        try
        {
            while (!ct.IsCancellationRequested)
            {
                foreach (var channel in Channels)
                {
                    SelectedChannel = channel;
                    await _dongle.SetChannel(RadioChannel.From1Based(channel.Channel));
                    await _dongle.ClearFifo();
                    var pkt = await _dongle.RadioRx(50, ct);
                    if (pkt is not null && pkt.RSSI > -90)
                        return;
                }
            }
        }
        catch (OperationCanceledException)
        {
        }
        catch (Exception e)
        {
            // Failures other than cancellation are shown to the user before the finally block
            // disposes the dongle.
            await IoC.Get<IDialogManager>().ShowErrorMessage(e.Message);
        }
        finally
        {
            _dongle.Dispose();
        }
    }
}

public class ChannelViewModel : PropertyChangedBase
{
    /// <summary>
    /// 1-based channel number, converted with RadioChannel.From1Based when tuning.
    /// </summary>
    public int Channel { get; }

    public ChannelViewModel(int channel)
    {
        Channel = channel;
    }
}
