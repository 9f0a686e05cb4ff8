/*
 * Holds the observable state of one monitored radio node, identified by serial number. It derives
 * values from the latest radio info record and from transmit and receive counters. The
 * PropertyChanged weaver raises change notifications for the settable properties, and by its
 * convention calls OnInfoChanged whenever Info is replaced.
 */
using System;
using System.Linq;
using System.ComponentModel;
using PropertyChanged;
using Util;
using Util.Versioning;
using Serial.Simplifier;
using Serial.Data.Dsg;

namespace Serial.V06;

[AddINotifyPropertyChangedInterface]
public class MonitorNodeState : INotifyPropertyChanged
{
    public event PropertyChangedEventHandler? PropertyChanged;

    public SerialNumber Id
    {
        get;
    }

    public RadioChannel Channel { get; set; }

    public bool Connected { get; set; }

    public SimplifierSettings? Settings { get; set; }

    public RadioGetInfoData? Info { get; set; }

    public double SimulatedPacketLoss { get; set; }

    public int NodeNumber => Info?.node_number ?? 0;

    public JTSoftwareVersion Cpu1Version => Info == null ? default : Info.fw_cpu1.AsVersion();

    public JTSoftwareVersion Cpu2Version => Info == null ? default : Info.fw_cpu2.AsVersion();

    public Sha1? SettingsSha1 => Info == null ? null : new(Info.settings_sha1.ToArray());

    public Sha1? ConfigSha1 => Info == null ? null : new(Info.cfg_sha1.ToArray());

    public Serial.Data.Old.SettingsDefinition? SettingsDefinition { get; set; }

    public ushort FatalErrorBefore { get; set; }

    public int NumTx { get; set; }

    public int NumRx { get; set; }

    public double PktLoss => 1.0 - ConnectionQuality;

    /// <summary>
    /// Received over sent: 8 replies to 10 sends gives 0.8, so PktLoss is 0.2. With no sends it is
    /// 0, so PktLoss reads as 1.
    /// </summary>
    public double ConnectionQuality => NumTx > 0 ? (double)NumRx / NumTx : 0.0;

    /// <summary>
    /// Keeps the first nonzero fatal error, so later Info records cannot overwrite it. A null Info
    /// leaves 0.
    /// </summary>
    private void OnInfoChanged()
    {
        FatalErrorBefore = FatalErrorBefore == 0
            ? Info?.fatal_error ?? 0
            : FatalErrorBefore;
    }

    public DateTime LastTx { get; set; }

    public DateTime LastRx { get; set; }

    /// <summary>
    /// Subtracts from local time, so LastTx must also be stored as local time.
    /// </summary>
    public TimeSpan TimeSinceLastCmd => DateTime.Now - LastTx;

    public int LastRssi { get; set; }

    public double AvgRssi { get; set; }

    public MonitorNodeState(SerialNumber id)
    {
        Id = id;
    }
}
