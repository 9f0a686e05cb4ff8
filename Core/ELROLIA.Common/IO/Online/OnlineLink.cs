/*
 * Holds the radio statistics of one link into a node, from the source index From, and derives
 * display values from them. Raw values such as per-antenna RSSI, current maximum age, lost-in-row
 * count and packet error rate are set from outside. The constructor wires ReactiveUI pipelines so
 * that RSSI, quality, the age percentages and HasTxMemories recompute when their inputs or the
 * network's RadioTimeout change. Some setters push warning or information events into the node's
 * event subject. The largest age seen is kept apart and only grows until ResetCalculatedMaxAge
 * lowers it.
 */
using System;
using System.Linq;
using System.Reactive.Linq;
using Microsoft.Extensions.Logging;
using ReactiveUI;
using ELROLIA.Common.Util;

namespace ELROLIA.Common.IO.Online;

public class OnlineLink : ReactiveObject
{
    public OnlineNode Node { get; }
    
    public int To => Node.NodeIndex;
    public int From { get; }

    public bool ToItself => From == To;
    public bool NotToItself => !ToItself;

    public int ToNumber => To + 1; // make this 1-based
    public int FromNumber => From + 1; // make this 1-based

    public OnlineLink(OnlineNode node, int from)
    {
        Node = node;
        From       = from;
        
        // The stronger antenna reading wins. Both readings start at -128, so RSSI is -128 until
        // one of them is set.
        this.WhenAnyValue(x => x.InternalAntennaRSSI, x => x.ExternalAntennaRSSI, (i, e) => (double)Math.Max(i, e))
            .ToProperty(this, x => x.RSSI, out _rssiOAPH);
        
        this.WhenAnyValue(x => x.MaxAgeMsCurrent, x => x.MaxLostInRow, x => x.PacketErrorRatePercent, x => x.RSSI, x => x.Node.Network.RadioTimeout, CalculateRadioQualityPercent)
            .ToProperty(this, x => x.RadioQualityPercent, out _radioQualityOAPH);

        this.WhenAnyValue(x => x.MaxAgeMsCalculatedMax).Subscribe(x => this.RaisePropertyChanged(nameof(MaxAgeMsCalculatedMaxPercent)));
        Node.Network.WhenAnyValue(x => x.RadioTimeout).Subscribe(x => this.RaisePropertyChanged(nameof(MaxAgeMsCalculatedMaxPercent)));

        // Uses integer arithmetic before clamping to 0..100, e.g. age 333 with timeout 1000 gives
        // 33300 / 1000 = 33. The result is null while either input is missing.
        this.WhenAnyValue(x => x.MaxAgeMsCurrent, x => x.Node.Network.RadioTimeout, (mca, rt) => {
            if (!mca.HasValue || !rt.HasValue) return null;
            return new double?(Math.Clamp(mca.Value * 100 / rt.Value, min: 0, max: 100));
        }).ToProperty(this, x => x.MaxAgeMsCurrentPercent, out _maxAgeMsCurrentPercentOAPH);
        
        this.WhenAnyValue(x => x.MaxAgeMsCalculatedMax, x => x.Node.Network.RadioTimeout, (mcm, rt) => {
            if (!mcm.HasValue || !rt.HasValue) return null;
            return new double?(Math.Clamp(mcm.Value * 100 / rt.Value, min: 0, max: 100));
        }).ToProperty(this, x => x.MaxAgeMsCalculatedMaxPercent, out _maxAgeMsCalculatedMaxPercent);
        
        // True once any non-null current age has been stored.
        this.WhenAnyValue(x => x.MaxAgeMsCurrent).Select(x => x.HasValue).ToProperty(this, x => x.HasTxMemories, out _hasTxMemories);
    }

    private int? _maxAgeMsCurrent;
    public  int? MaxAgeMsCurrent 
    {
        get => _maxAgeMsCurrent;
        set {
            this.RaiseAndSetIfChanged(ref _maxAgeMsCurrent, value);
            // Each non-null current age also feeds the running maximum. A null current age leaves
            // the maximum as it is.
            if (value.HasValue)
                MaxAgeMsCalculatedMax = MaxAgeMsCalculatedMax.HasValue ? Math.Max(MaxAgeMsCalculatedMax.Value, value.Value) : value.Value;
        }
    }
    
    private readonly ObservableAsPropertyHelper<double?> _maxAgeMsCurrentPercentOAPH;
    public           double? MaxAgeMsCurrentPercent => _maxAgeMsCurrentPercentOAPH.Value;
    
    private int? _maxAgeMsCalculatedMax;
    public  int? MaxAgeMsCalculatedMax 
    {
        get => _maxAgeMsCalculatedMax;
        private set {
            // The maximum only rises. It is stored when nothing is stored yet or when the new
            // value is larger, and each store stamps MaxAgeMsCalculatedMaxWhen. A null value never
            // replaces an existing maximum.
            if (_maxAgeMsCalculatedMax == null || (value != null && value > _maxAgeMsCalculatedMax)) {
                this.RaiseAndSetIfChanged(ref _maxAgeMsCalculatedMax, value);
                MaxAgeMsCalculatedMaxWhen = DateTime.Now;
            }
        }
    }

    private DateTime? _maxAgeMsCalculatedMaxWhen;
    public DateTime? MaxAgeMsCalculatedMaxWhen
    {
        get => _maxAgeMsCalculatedMaxWhen;
        set => this.RaiseAndSetIfChanged(ref _maxAgeMsCalculatedMaxWhen, value);
    }
    
    private readonly ObservableAsPropertyHelper<double?> _maxAgeMsCalculatedMaxPercent;
    public           double? MaxAgeMsCalculatedMaxPercent => _maxAgeMsCalculatedMaxPercent.Value;

    /// <summary>
    /// Rates above 15 show a capped text and null shows as unknown. Other values get one decimal,
    /// e.g. 3.21 becomes "3.2%".
    /// </summary>
    public  string PacketErrorRatePercentText => PacketErrorRatePercent switch { 
                                                                                 > 15             => "> 15%",
                                                                                 null             => "?%", 
                                                                                 _                 => $"{PacketErrorRatePercent:F1}%" 
                                                                             };
    private double? _perPercent;
    public double? PacketErrorRatePercent { 
        get => _perPercent;
        set {
            // Warns only when the new rate is above 4 and above the previous one. While the
            // previous rate is null, the lifted comparison is false, so the first value never
            // warns.
            if (value > 4 && value > _perPercent) {
                Node.EventsSubject.OnNext(new OnlineEvent(DateTime.Now, Node.Network, Node, $"Link to {From} PER increase: {value:f2}%", LogLevel.Warning));
            }
            
            this.RaiseAndSetIfChanged(ref _perPercent, value);
            // The text is computed from the rate, so its change has to be raised here.
            this.RaisePropertyChanged(nameof(PacketErrorRatePercentText));
        } 
    }
    
    private int? _maxLostInRow;
    public  int? MaxLostInRow
    {
        get => _maxLostInRow;
        set {
            // A warning needs a rise over a known previous count and a count above 2. The first
            // count stored never warns.
            if (value > _maxLostInRow && value > 2)
                Node.EventsSubject.OnNext(new OnlineEvent(DateTime.Now, Node.Network, Node, $"Max lost in row from node {From} increased to {value}", LogLevel.Warning));
            
            this.RaiseAndSetIfChanged(ref _maxLostInRow, value);
            // A run of 255 or more forces the error rate to 100 through its setter, which can
            // raise its own warning.
            if (value >= 255)
                PacketErrorRatePercent = 100;
        }
    }

    private int _internalAntennaRSSI = -128;
    public  int InternalAntennaRSSI {
        get => _internalAntennaRSSI;
        set => this.RaiseAndSetIfChanged(ref _internalAntennaRSSI, value);
    }
    
    private int _externalAntennaRSSI = -128;
    public  int ExternalAntennaRSSI {
        get => _externalAntennaRSSI;
        set => this.RaiseAndSetIfChanged(ref _externalAntennaRSSI, value);
    }
    
    private Antenna _prioritizedAntenna;
    public Antenna PrioritizedAntenna {
        get => _prioritizedAntenna;
        set {
            // The event is sent before the new value is stored and uses the new antenna in its
            // message.
            if (_prioritizedAntenna != value)
                Node.EventsSubject.OnNext(new OnlineEvent(DateTime.Now, Node.Network, Node, $"Link to {From}: prioritized antenna changed to {value}", LogLevel.Information));
            this.RaiseAndSetIfChanged(ref _prioritizedAntenna, value);
        }
    }
    
    private int _antennaPriorityAmount;
    public       int AntennaPriorityAmount {
        get => _antennaPriorityAmount;
        set => this.RaiseAndSetIfChanged(ref _antennaPriorityAmount, value);
    }

    public void ParseAntennaInfo(int newValue)
    {
        // The low three bits give the amount, 0..7, and bit 3 picks the antenna. For example, 0x0D
        // gives amount 5 and antenna 1.
        AntennaPriorityAmount = newValue & 0x7;
        PrioritizedAntenna    = (Antenna)((newValue & 0x8) == 0 ? 0 : 1);
    }

    private int _distanceToNode = -1;
    public  int DistanceToNode {
        get => _distanceToNode;
        set => this.RaiseAndSetIfChanged(ref _distanceToNode, value);
    }
    
    private readonly ObservableAsPropertyHelper<double?> _radioQualityOAPH;
    public           double? RadioQualityPercent => _radioQualityOAPH.Value;

    private readonly ObservableAsPropertyHelper<double> _rssiOAPH;
    public           double RSSI => _rssiOAPH.Value;

    /// <summary>
    /// Turns each input into a badness where 1 is worst: a PER of 12 gives 1, 10 lost in row gives
    /// 1, and an RSSI of -100 gives 1 while -70 gives 0. Ages under a quarter of the timeout count
    /// as 0. A missing PER or loss count gives a negative term, so it never dominates. The worst
    /// term, clamped to 0..1, sets the quality. For example, PER 6 → 0.5, loss 2 → 0.2, age
    /// 200/1000 → 0, RSSI -85 → 0.5, so quality is 50.
    /// </summary>
    private static double? CalculateRadioQualityPercent(int? maxAge, int? mcl, double? per, double rssi, int? networkRadioTimeout)
    {
        double perPercent     = (per ?? -3) / 12;
        double mclPercent     = (mcl ?? -3) / 10.0;
        double maxAgePercent  = (maxAge ?? 0) / (double)(networkRadioTimeout ?? 1);
        if (maxAgePercent < 0.25) maxAgePercent = 0;
        double rssiPenalty = 1 - ((rssi + 100) / 30);

        var badnessZeroToOne = new[] { perPercent, mclPercent, maxAgePercent, rssiPenalty }.Max();
        return 100.0 - Math.Clamp(badnessZeroToOne, min: 0, max: 1) * 100;
    }

    private readonly ObservableAsPropertyHelper<bool> _hasTxMemories;
    public           bool HasTxMemories => _hasTxMemories.Value;

    public void ResetCalculatedMaxAge()
    {
        // Writes the field directly and skips the private setter, which only allows increases.
        // This lets the maximum drop back to the current age, or to null, and restarts its
        // timestamp.
        this.RaiseAndSetIfChanged(ref _maxAgeMsCalculatedMax, MaxAgeMsCurrent, nameof(MaxAgeMsCalculatedMax));
        MaxAgeMsCalculatedMaxWhen = DateTime.Now;
    }
}
