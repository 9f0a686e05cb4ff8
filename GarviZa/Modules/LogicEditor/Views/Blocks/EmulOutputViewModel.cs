/*
 * Shows an emulated output indicator placed to the right of the block that feeds its single input.
 * When the input's connection changes, it follows the source connector's position so it moves
 * along with it. While online, IsChecked mirrors whether the input signal is logic One, and it is
 * cleared when online mode stops.
 */
using System;
using System.Linq;

using Caliburn.Micro;

using GarviZa.Data.Logic.Blocks;
using GarviZa.Modules.LogicEditor.ViewModels;
using GarviZa.Modules.OnlineMode;

using elrolia.Util.Annotations;

namespace GarviZa.Modules.LogicEditor.Views.Blocks;

public class EmulOutputViewModel : LogicBlockViewModel<EmulOutput> {

    private bool _isChecked;
    public bool IsChecked {
        get => _isChecked;
        set {
            if (_isChecked == value) return;

            _isChecked = value;
            NotifyOfPropertyChange();
        }
    }

    /// <summary>
    /// Single throws unless the block has exactly one input connector.
    /// </summary>
    public InputConnectorViewModel Input => InputConnectors.Single()!;


    public EmulOutputViewModel(EmulOutput block) : base(block) {
        Input.ConnectionsChanged += InputOnConnectionsChanged;
    }

    private void InputOnConnectionsChanged(object sender, EventArgs e) {
        // A disconnected input has no source to follow, so nothing is subscribed.
        if (Input.Connection is null) {
            return;
        }

        Input.Connection.From.PositionChanged += (o, eventArgs) => { UpdatePosition(); };
    }

    private void UpdatePosition() {
        if (Input.Connection is null) return;

        // The block sits 64 right of and 16 above the source connector. For example, a source at
        // (100, 50) gives (164, 34) before the graph aligns it.
        var p = Input.Connection.From.Position;
        X = p.X + 64;
        Y = p.Y - 16;
        Graph?.SetInsideAndAlign(this, Position);
    }

    protected override void OnViewReady(object view) {
        UpdatePosition();
    }

    public override void OnOnlineUpdate(OnlineNode node) {
        // Any state other than One, including an unknown one, shows as unchecked.
        IsChecked = Input.LogicState == LogicSignalState.One;
    }

    protected override void OnOnlineStart(OnlineNode node) {
        IsChecked = Input.LogicState == LogicSignalState.One;
    }

    protected override void OnStopOnline() {
        IsChecked = false;
    }
}
