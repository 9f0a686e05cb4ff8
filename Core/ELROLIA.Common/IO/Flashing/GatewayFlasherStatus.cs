/*
 * Holds the observable status of one gateway while flashing. CAN interface, display name, status
 * text, firmware and progress each raise change notifications through RaiseAndSetIfChanged. The
 * constructor seeds the first three from fixed text and the config's id_number.
 */
using ReactiveUI;
using ELROLIA.Common.Dsg.Generated._main;
using ELROLIA.Common.Framework;

namespace ELROLIA.Common.IO.Flashing;

public class GatewayFlasherStatus : BasicReactiveObject
{
    public GatewayConfig Config { get; }

    private string _canInterfaceID;
    public string CANInterfaceID
    {
        get => _canInterfaceID;
        set => this.RaiseAndSetIfChanged(ref _canInterfaceID, value);
    }
    
    private string _displayName;
    public string DisplayName
    {
        get => _displayName;
        set => this.RaiseAndSetIfChanged(ref _displayName, value);
    }
    
    private string _status;
    public string Status
    {
        get => _status;
        set => this.RaiseAndSetIfChanged(ref _status, value);
    }
    
    private string _firmware;
    public string Firmware
    {
        get => _firmware;
        set => this.RaiseAndSetIfChanged(ref _firmware, value);
    }
    
    private double _progress;
    public double Progress
    {
        get => _progress;
        set => this.RaiseAndSetIfChanged(ref _progress, value);
    }
    
    /// <summary>
    /// Unlike the properties above, setting this raises no change notification.
    /// </summary>
    public bool? Success { get; set; }
    
    public GatewayFlasherStatus(GatewayConfig config)
    {
        Config = config;
        DisplayName = "Gateway";
        // The interface label is built from the config's id_number.
        CANInterfaceID = $"SIMPLE CAN {config.id_number }";
        Status = "Waiting.";
    }
}
