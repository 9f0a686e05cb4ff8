/*
 * Describes one SimpleCAN network (identity, baud rate, names, cycle time, timeout) and the
 * gateways on it, and turns that description into timing and gateway data during compilation.
 * CalculateSlotAndFillSlotsForNode reserves a run of consecutive slots in the per-slot load array
 * that the C3CompilationContext returns for this network. GetCfg builds a gateway's GatewayConfig
 * from the network settings, the gateway's own slot and id mask, and every SimpleCANTx block whose
 * node's CAN0 is on this network. Setters raise PropertyChanged only when a value changes, and the
 * Gateways list is edited in place without notification.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using ELROLIA.Common.Dsg.Generated._main;
using AutoMapper;
using Util.Inspection.Attributes;
using JetBrains.Annotations;
using PropertyChanged;
using Protos.GarviZa;

namespace GarviZa.Data
{
    [AutoMapper.AutoMap(typeof(SimpleCanConfiguration_DTO), ReverseMap = true)]
    public class SimpleCANNetworkConfiguration : INotifyPropertyChanged
    {
        [InspectorIgnore]
        public Guid NetworkGuid
        {
            get => _networkGuid;
            set
            {
                if (_networkGuid == value) return;
                _networkGuid = value;

                NotifyPropertyChanged(new PropertyChangedEventArgs(nameof(NetworkGuid)));
            }
        }

        /// <summary>
        /// Each new instance gets a fresh Guid. TX blocks are matched to this network by comparing
        /// their node's Can0NetworkID with this value, so changing it detaches blocks that still
        /// carry the old one.
        /// </summary>
        private Guid _networkGuid = Guid.NewGuid();

        private CanBaudRate _baudrate;

        [InspectorOrder(0)]
        public CanBaudRate Baudrate
        {
            get => _baudrate;
            set
            {
                if (_baudrate == value) return;
                _baudrate = value;

                NotifyPropertyChanged(new PropertyChangedEventArgs(nameof(Baudrate)));
            }
        }

        private string _networkName = "SimpleCAN Network";

        [InspectorOrder(1)]
        public string NetworkName
        {
            get => _networkName;
            set
            {
                if (string.Equals(_networkName, value, StringComparison.Ordinal)) return;
                _networkName = value;

                NotifyPropertyChanged(new PropertyChangedEventArgs(nameof(NetworkName)));
            }
        }

        private string _networkDescription = "Description.";

        [InspectorOrder(2)]
        public string NetworkDescription
        {
            get => _networkDescription;
            set
            {
                if (string.Equals(_networkDescription, value, StringComparison.Ordinal)) return;
                _networkDescription = value;

                NotifyPropertyChanged(new PropertyChangedEventArgs(nameof(NetworkDescription)));
            }
        }
    
        private int _cycleTimeMs = 20;

        [InspectorOrder(3)]
        public int CycleTimeMs
        {
            get => _cycleTimeMs;
            set
            {
                if (_cycleTimeMs == value) return;
                _cycleTimeMs = value;

                NotifyPropertyChanged(new PropertyChangedEventArgs(nameof(CycleTimeMs)));
            }
        }

        private int _timeoutMs = 3 * 15;
        
        [InspectorOrder(4)]
        public int TimeoutMs
        {
            get => _timeoutMs;
            set
            {
                if (_timeoutMs == value) return;
                _timeoutMs = value;

                NotifyPropertyChanged(new PropertyChangedEventArgs(nameof(TimeoutMs)));
            }
        }

        private readonly List<SimpleCanGatewayDefinition> _gateways = new List<SimpleCanGatewayDefinition>();
        /// <summary>
        /// Exposes the live list itself. Callers add and remove gateways on it directly, and such
        /// edits raise no PropertyChanged.
        /// </summary>
        public List<SimpleCanGatewayDefinition> Gateways => _gateways ?? throw new InvalidOperationException();

        /// <summary>
        /// Finds the first run of numTxIds consecutive slots that can each take one more frame,
        /// adds the per-frame load to those slots in the context's array, and returns the run's
        /// first index. When no run fits it returns -1 and leaves the array unchanged. A numTxIds
        /// of 0 returns 0 without changing anything, and a value above CycleTimeMs - 2 returns -1.
        /// The array needs at least CycleTimeMs - 2 entries, because the highest index read is
        /// CycleTimeMs - 3.
        /// </summary>
        public int CalculateSlotAndFillSlotsForNode(C3CompilationContext context, int numTxIds)
        {
            if (context is null) throw new ArgumentNullException(nameof(context));

            double[] slots = context.GetCANBus(this);

            // The per-frame load depends on the baud rate: 0.99 at 125 kbit/s lets one frame fill a
            // slot, and 0.49 at the faster rates lets two frames share a slot.
            double increment;
            switch (Baudrate)
            {
                case CanBaudRate._125:
                    increment = 0.99;
                    break;
                case CanBaudRate._250:
                    increment = 0.49;
                    break;
                case CanBaudRate._500:
                    increment = 0.49;
                    break;
                case CanBaudRate._1000:
                    increment = 0.49;
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            // The last two slots of the cycle are never assigned. With CycleTimeMs 20 and numTxIds
            // 3, maxStartIndex is 15, so a run covers at most slots 15 to 17.
            const int reservedSlots = 2;

            int resultIndex = -1;
            var maxStartIndex = CycleTimeMs - reservedSlots - numTxIds;
            for (int startIndex = 0; startIndex <= maxStartIndex; startIndex++)
            {
                bool fits = true;
                for (int q = startIndex; q < startIndex + numTxIds; q++)
                {
                    // A slot counts as full once adding the load would reach 0.9999. Setting
                    // startIndex to the full slot q makes the loop's increment resume just past
                    // it, since no run containing q can fit. Example at 250 kbit/s with slots[1] =
                    // 0.98: start 0 fails at q = 1, the next try is start 2, and slots 2 to 4 are
                    // raised to 0.49.
                    if (slots[q] + increment >= 0.9999)
                    {
                        startIndex = q;
                        fits = false;
                        break;
                    }
                }

                if (!fits)
                {
                    continue;
                }

                // The whole run is checked before any slot changes, so a run that fails partway
                // adds no load.
                resultIndex = startIndex;
                for (int q = startIndex; q < startIndex + numTxIds; q++)
                {
                    slots[q] += increment;
                }

                break;
            }

            return resultIndex;
        }


        /// <summary>
        /// The configuration flashed into a gateway of this network: bus timing, the gateway's TX
        /// slot and ids, and per SimpleCAN id (1 to 64) the memory group hash of the TX block on
        /// this network that sends it. Fields no setting of the project gives stay 0.
        /// </summary>
        public GatewayConfig GetCfg(C3CompilationContext context, SimpleCanGatewayDefinition gw)
        {
            if (context is null) throw new ArgumentNullException(nameof(context));
            if (gw is null) throw new ArgumentNullException(nameof(gw));

            var cfg = new GatewayConfig
            {
                baud_kbits = Baudrate switch
                {
                    CanBaudRate._125 => 125,
                    CanBaudRate._250 => 250,
                    CanBaudRate._500 => 500,
                    CanBaudRate._1000 => 1000,
                    _ => throw new ArgumentOutOfRangeException()
                },
                cycle_time_ms = (ushort)CycleTimeMs,
                timeout_ms = (ushort)TimeoutMs,
                tx_start_slot_index = (ushort)gw.TxSlotIndex,
            };
            // The low 32 bits go into word 0 and the high 32 bits into word 1, the same word
            // layout used for network_all_ids_bitmask below.
            cfg.tx_ids_bitmask[0] = (uint)gw.TxIDsBitmask;
            cfg.tx_ids_bitmask[1] = (uint)(gw.TxIDsBitmask >> 32);
            cfg.network_name.LoadStringAsUTF8(NetworkName);
            cfg.network_descr.LoadStringAsUTF8(NetworkDescription);
            // Only ids 1 to 64 are written, since they index the 64 node_hashes entries and the 64
            // mask bits. If two blocks share an id, the later block's hash overwrites the earlier
            // one's, and its bit is simply set again.
            foreach (var tx in context.Project.Blocks.OfType<Data.Logic.Blocks.SimpleCANTx>().Where(IsOnCan0OfThisNetwork).Where(b => b.SimpleCanId is >= 1 and <= 64))
            {
                cfg.node_hashes[tx.SimpleCanId - 1] = tx.SimpleCanNodeHash;
                // Id 1 sets bit 0 of word 0, id 33 sets bit 0 of word 1, and id 64 sets bit 31 of
                // word 1.
                cfg.network_all_ids_bitmask[(tx.SimpleCanId - 1) / 32] |= 1u << ((tx.SimpleCanId - 1) % 32);
            }
            return cfg;
        }

        /// <summary>
        /// Only the node's CAN0 network id is checked, so a TX block counts for this network only
        /// when its node's CAN0 is attached here.
        /// </summary>
        private bool IsOnCan0OfThisNetwork(Data.Logic.Blocks.SimpleCANTx b)
        {
            return b.Node.CommunicationSettings.Can0NetworkID == NetworkGuid;
        }

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        protected void NotifyPropertyChanged(PropertyChangedEventArgs eventArgs)
        {
            PropertyChanged?.Invoke(this, eventArgs);
        }
    }
}
