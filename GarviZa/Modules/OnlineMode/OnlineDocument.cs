/*
 * Presents the online overview as a shell document bound to one online mode runner. The
 * constructor subscribes to the runner's Tick and Stopped events: each tick re-raises node status
 * notifications, and a stop closes the document. Closing in turn asks the runner to stop and is
 * allowed only once it no longer runs.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;
using Gemini.Framework;
using Gemini.Framework.Async;
using Gemini.Framework.Documents;
using JetBrains.Annotations;
using ReactiveUI;
using GarviZa.Properties;
using ELROLIA.Common.IO.Online;
using Util;

namespace GarviZa.Modules.OnlineMode;

public class OnlineDocument: Document
{
    private readonly OnlineModeRunner _online;
    private RadioNetwork? _network;
    private Views.RadioDiagnosticGridViewModel? _radioDiagnosticGridViewModel;

    public RadioNetwork? Network { 
        get => _network;
        set {
            if (Equals(_network, value))return;
            _network = value;
            NotifyOfPropertyChange(() => Network);
            // The grid view model is created once, from the first non-null network; later Network
            // changes keep that same grid.
            if (_network != null && RadioDiagnosticGridViewModel == null)
                RadioDiagnosticGridViewModel = new Views.RadioDiagnosticGridViewModel(_network);
        }
    }

    public Views.RadioDiagnosticGridViewModel? RadioDiagnosticGridViewModel {
        get => _radioDiagnosticGridViewModel;
        set {
            if (Equals(_radioDiagnosticGridViewModel, value))return;
            _radioDiagnosticGridViewModel = value;
            NotifyOfPropertyChange(() => RadioDiagnosticGridViewModel);
        }
    }
    
    public OnlineDocument([NotNull] OnlineModeRunner online)
    {
        if (online == null) throw new ArgumentNullException(nameof(online));
        DisplayName = Resources.OnlineOverview;
        _online = online;
        _online.Tick += RefreshIsConnectedState;
        _online.Stopped += OnOnlineStopped;
    }

    private void RefreshIsConnectedState(object? sender, IOnlineData e)
    {
        // Raises IsTimedOut and IsOffline on every node without setting anything, so bindings
        // re-read those values on each tick.
        if (Network == null) return;
        //all nodes
        foreach (var n in Network.Nodes.Values)
        {
            n.RaisePropertyChanged(nameof(ELROLIA.Common.IO.Online.OnlineNode.IsTimedOut));
            n.RaisePropertyChanged(nameof(ELROLIA.Common.IO.Online.OnlineNode.IsOffline));
        }
    }

    private void OnOnlineStopped(object? sender, EventArgs e)
    {
        // The event handler is synchronous, so the close runs fire-and-forget; TryCloseAsync goes
        // through CanCloseAsync below.
        this.TryCloseAsync().FireAndForgetSafeAsync();
    }

    public override async Task<bool> CanCloseAsync(CancellationToken cancellationToken = default)
    {
        await _online.AskToStop();
        return !_online.IsRunning;
    }
}
