/*
 * Drives an emulated input switch that attaches to the left of whatever its single output feeds.
 * On each connection change it subscribes to the first target's position, so moving that target
 * moves this block too. During online emulation a click toggles IsChecked. Stopping online mode
 * clears the checked state and disables the button.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;

using Caliburn.Micro;

using GarviZa.Data.Logic.Blocks;
using GarviZa.Modules.LogicEditor.ViewModels;
using GarviZa.Modules.OnlineMode;

using elrolia.Util.Annotations;

namespace GarviZa.Modules.LogicEditor.Views.Blocks;

public class EmulInputViewModel : LogicBlockViewModel<EmulInput> {

    private bool _isChecked;
    /// <summary>
    /// Raises a change notification only when the value actually changes.
    /// </summary>
    public bool IsChecked {
        get => _isChecked;
        set {
            if (_isChecked == value) return;

            _isChecked = value;
            NotifyOfPropertyChange();
        }
    }

    private bool _isButtonEnabled;
    public bool IsButtonEnabled {
        get => _isButtonEnabled;
        set {
            if (_isButtonEnabled == value) return;

            _isButtonEnabled = value;
            NotifyOfPropertyChange();
        }
    }

    private OutputConnectorViewModel Output => OutputConnectors.Single();

    public EmulInputViewModel(EmulInput block) : base(block) {
        Output.ConnectionsChanged += OutputOnConnectionsChanged;
    }

    /// <summary>
    /// Only the first connection is followed. With no connections nothing is subscribed.
    /// </summary>
    private void OutputOnConnectionsChanged(object sender, EventArgs e) {
        if (!Output.Connections.Any()) return;
        var connectionViewModel = Output.Connections.First();
        connectionViewModel.To.PositionChanged += (o, args) => { UpdatePosition(); };
    }

    /// <summary>
    /// The block sits 132 left of and 16 above the target connector. For example, a target at (400,
    /// 200) puts it at (268, 184), which the graph then clamps and aligns.
    /// </summary>
    private void UpdatePosition() {
        if (!Output.Connections.Any()) return;
        var p = Output.Connections.First().To.Position;
        X = p.X - 132;
        Y = p.Y - 16;
        Graph?.SetInsideAndAlign(this, Position);
    }

    protected override void OnViewLoaded(object view) {
        UpdatePosition();
    }

    protected override void OnOnlineStart(OnlineNode node) {
        // The button is usable only when the online session is an emulation.
        IsButtonEnabled = IsOnlineEmul;
    }

    [UsedImplicitly]
    public void OnClicked(MouseEventArgs e) {
        // Outside emulation the event is left unhandled, so normal editor mouse handling still
        // applies.
        if (!IsOnlineEmul) return;

        e.Handled = true;
        // Flips the checked state: true gives 0 and so false, and false gives 1 and so true.
        var value = IsChecked ? (uint) 0 : 1;
        
        IsChecked = value == 1;
    }

    protected override void OnStopOnline() {
        IsChecked = false;
        IsButtonEnabled = false;
    }
}
