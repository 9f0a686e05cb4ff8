/*
 * Holds the display state of one directed link between two nodes, given by source and destination
 * index, for binding in the online view. Setters store radio, CAN, loss, signal strength and
 * timeout values. They raise change notifications for themselves and for the computed properties
 * that depend on them, such as ToolTip, ConnectionColor and SignalBars, so bound views refresh.
 * The computed properties are recalculated on every read and never cached.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Media;
using Caliburn.Micro;
using JetBrains.Annotations;
using GarviZa.Properties;

namespace GarviZa.Modules.OnlineMode;

public class NodeToNodeLinkViewModel : PropertyChangedBase {

    private DateTime _longestTimeoutDateTime;
    /// <summary>
    /// All three start true, so until LostConnection is set to false the tooltip shows the
    /// Resources.PcTooFar text rather than link details.
    /// </summary>
    private bool _isConnectedRadio = true;
    private bool _isConnectedCAN = true;
    private bool _lostConnection = true;
    /// <summary>
    /// Checked in nested order. A self-link gives an empty string, and a lost connection gives the
    /// PcTooFar message with the one-based destination number. Otherwise the text is a header with
    /// one-based two-digit indices (0 and 4 give N01 -&gt; N05), then a transport line where CAN
    /// wins over radio and RSSI below -85 adds a weak-signal note. Next comes the longest-timeout
    /// text, only while either transport is connected, then a percentage line: LongestTimeout 50
    /// and UsedTimeout 200 give 25% of 200 ms.
    /// </summary>
    public string ToolTip => !ToItself
        ? !LostConnection
            ? $"N{SrcIdx + 1:d2} -> N{DstIdx+1:d2}\n"
              + (IsConnectedCAN 
                  ? "CAN\n" 
                  : IsConnectedRadio 
                      ? $"RSSI: {RssiDbm}dBm{(RssiDbm < -85 ? " (weak signal)" : "")}\n" 
                      : Resources.NoSignal + "\n")
              + (IsConnectedRadioOrCAN 
                  ? string.Format(Resources.MaxTimeoutToolTipText, LongestTimeout, LongestTimeoutDateTime.ToLocalTime().ToString(CultureInfo.CurrentCulture)) 
                  : "")
              + $"\nLongest timeout at {100 * LongestTimeout / UsedTimeout:f0}% of {UsedTimeout:f0} ms"
            : string.Format(Resources.PcTooFar, DstIdx + 1)
        : "";

    /// <summary>
    /// The tooltip converts this with ToLocalTime, so a value whose Kind is Unspecified is treated
    /// as UTC there.
    /// </summary>
    public DateTime LongestTimeoutDateTime
    {
        get => _longestTimeoutDateTime;
        set
        {
            if (DateTime.Equals(_longestTimeoutDateTime, value)) return;
            _longestTimeoutDateTime = value;
            OnPropertyChanged(nameof(ToolTip));
            OnPropertyChanged(nameof(LongestTimeoutDateTime));
        }
    }

    public int SrcIdx { get; }
    public int DstIdx { get; }

    public bool ToItself { get; }
    public double RadioFrameTime
    {
        get;
        init
        {
            if (field == value) return;
            field = value;
            OnPropertyChanged(nameof(RadioFrameTime));
        }
    }

    public double RadioTimeout
    {
        get;
        // Init-only, so these notifications can fire only during object initialization;
        // UsedTimeout, ToolTip and ConnectionColor all derive from this value.
        init
        {
            if (field == value) return;
            field = value;
            OnPropertyChanged(nameof(UsedTimeout));
            OnPropertyChanged(nameof(ToolTip));
            OnPropertyChanged(nameof(ConnectionColor));
            OnPropertyChanged(nameof(RadioTimeout));
        }
    }

    /// <summary>
    /// Reference value for both the colour bands and the tooltip percentage.
    /// </summary>
    public double UsedTimeout => RadioTimeout;

    /// <summary>
    /// Bands are fractions of UsedTimeout checked from the top. With UsedTimeout 200, a
    /// LongestTimeout of 160 is below 200 but at least 150, so it gives OrangeRed; 40 falls under
    /// 50 and gives ForestGreen.
    /// </summary>
    public SolidColorBrush ConnectionColor =>
        LongestTimeout >= UsedTimeout ? Brushes.Red
        : LongestTimeout >= UsedTimeout * 0.75 ? Brushes.OrangeRed
        : LongestTimeout >= UsedTimeout * 0.5 ? Brushes.Orange
        : LongestTimeout >= UsedTimeout * 0.25 ? Brushes.YellowGreen
        : Brushes.ForestGreen;
    public bool IsConnectedRadio
    {
        get => _isConnectedRadio;
        set
        {
            if (_isConnectedRadio == value) return;
            _isConnectedRadio = value;
            OnPropertyChanged(nameof(ToolTip));
            OnPropertyChanged(nameof(IsConnectedRadioOrCAN));
            OnPropertyChanged(nameof(IsConnectedRadio));
        }
    }
    public bool IsConnectedCAN
    {
        get => _isConnectedCAN;
        set
        {
            if (_isConnectedCAN == value) return;
            _isConnectedCAN = value;
            OnPropertyChanged(nameof(ToolTip));
            OnPropertyChanged(nameof(IsConnectedRadioOrCAN));
            OnPropertyChanged(nameof(IsConnectedCAN));
        }
    }
    public bool IsConnectedRadioOrCAN => IsConnectedRadio || IsConnectedCAN;

    public bool LostConnection
    {
        get => _lostConnection;
        set
        {
            if (_lostConnection == value) return;
            _lostConnection = value;
            OnPropertyChanged(nameof(ToolTip));
            OnPropertyChanged(nameof(LostConnection));
        }
    }

    public int RssiDbm
    {
        get => _rssiDbm;
        set
        {
            if (_rssiDbm == value) return;
            _rssiDbm = value;
            OnPropertyChanged(nameof(ToolTip));
            OnPropertyChanged(nameof(SignalBars));
            OnPropertyChanged(nameof(RssiDbm));
        }
    }

    /// <summary>
    /// Only raises its own change, because no computed property here reads it.
    /// </summary>
    public double CurrentTimeout
    {
        get => _currentTimeout;
        set
        {
            if (_currentTimeout == value) return;
            _currentTimeout = value;
            OnPropertyChanged(nameof(CurrentTimeout));
        }
    }

    public double LongestTimeout
    {
        get => _longestTimeout;
        set
        {
            if (_longestTimeout == value) return;
            _longestTimeout = value;
            OnPropertyChanged(nameof(ToolTip));
            OnPropertyChanged(nameof(ConnectionColor));
            OnPropertyChanged(nameof(LongestTimeout));
        }
    }


    /// <summary>
    /// This and PktsLostRepeated only notify their own bindings.
    /// </summary>
    public int PktsLostDirect
    {
        get => _pktsLostDirect;
        set
        {
            if (_pktsLostDirect == value) return;
            _pktsLostDirect = value;
            OnPropertyChanged(nameof(PktsLostDirect));
        }
    }

    public int PktsLostRepeated
    {
        get => _pktsLostRepeated;
        set
        {
            if (_pktsLostRepeated == value) return;
            _pktsLostRepeated = value;
            OnPropertyChanged(nameof(PktsLostRepeated));
        }
    }

    /// <summary>
    /// Checked top down and the first match wins: -70 fails -63 and -69 but meets -75, giving
    /// SignalBars3; anything below -90 gives SignalBars0.
    /// </summary>
    public string SignalBars =>
        RssiDbm switch
        {
            >= -63 => ELROLIA.Common.Framework.Icons.SignalBars5,
            >= -69 => ELROLIA.Common.Framework.Icons.SignalBars4,
            >= -75 => ELROLIA.Common.Framework.Icons.SignalBars3,
            >= -81 => ELROLIA.Common.Framework.Icons.SignalBars2,
            >= -90 => ELROLIA.Common.Framework.Icons.SignalBars1,
            _ => ELROLIA.Common.Framework.Icons.SignalBars0
        };

    /// <summary>
    /// Maps a 4-bit reading linearly to dBm in 3 dB steps: nibble 0 gives -93, 5 gives -78 and 15
    /// gives -48.
    /// </summary>
    public int RssiNibbleToInt(int nibble) => -93 + 3 * nibble;

    /// <summary>
    /// ToItself is fixed here, and a link from a node to itself shows an empty tooltip.
    /// </summary>
    public NodeToNodeLinkViewModel(int srcIdx, int dstIdx)
    {
        SrcIdx = srcIdx;
        DstIdx = dstIdx;
        ToItself = srcIdx == dstIdx;
    }

    /// <summary>
    /// Wraps the name in PropertyChangedEventArgs for the base class's event-raising overload.
    /// </summary>
    private void OnPropertyChanged(string propertyName) => OnPropertyChanged(new PropertyChangedEventArgs(propertyName));

    private double _currentTimeout;
    private double _longestTimeout;
    private int _pktsLostDirect;
    private int _pktsLostRepeated;
    private int _rssiDbm;
}
