/*
 * Holds node-level settings: name, memory group count, node type, node number, serial number,
 * hardware type, listener IDs, antenna mode and two transmit power values. Every setter raises
 * PropertyChanged only when the stored value changes. AutoMap attributes register mapping to and
 * from NodeSettings_DTO and from this class to itself. Inspector attributes give the display order
 * and bounds; the setters do not enforce those bounds themselves.
 */
using AutoMapper;
using Protos.GarviZa;
using ELROLIA.Common.Util;
using Util;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Util.Inspection.Attributes;

namespace GarviZa.Data
{
    [AutoMap(typeof(NodeSettings_DTO), ReverseMap = true)]
    [AutoMap(typeof(NodeSettings))]
    public class NodeSettings : INotifyPropertyChanged
    {
        /// <summary>
        /// The default name comes from resources. The static string.Equals treats two nulls as
        /// equal, so assigning null over null raises nothing.
        /// </summary>
        private string _nodeName = Properties.Resources.NewNodeName;
        [InspectorOrder(1.0)]
        [MinLength(1, false)]
        
        public string NodeName
        {
            get => _nodeName;
            set
            {
                if (!string.Equals(_nodeName, value))
                {
                    _nodeName = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Starts at one memory group.
        /// </summary>
        private int _numMemoryGroups = 1;
        [InspectorOrder(1.5)]
        
        public int NumMemoryGroups
        {
            get => _numMemoryGroups;
            set
            {
                if (_numMemoryGroups != value)
                {
                    _numMemoryGroups = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Starts as Remsim; InspectorExcept lists Unknown.
        /// </summary>
        private NodeType _nodeType = NodeType.Remsim;
        [InspectorExcept(NodeType.Unknown)]

        public NodeType NodeType
        {
            get => _nodeType;
            set
            {
                if (_nodeType != value)
                {
                    _nodeType = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// The field starts at 0. The range editor is given 1 to 16 with format "N{0:d2}", which
        /// renders 3 as "N03". Browsable(false) hides the property from standard property grids.
        /// </summary>
        private int _nodeNumber;
        [InspectorOrder(2.0)]
        [InspectorListRangeEditor(1, 16, "N{0:d2}")]
        [Browsable(false)]
        
        public int NodeNumber 
        { 
            get => _nodeNumber; 
            set 
            {
                if (_nodeNumber != value)
                {
                    _nodeNumber = value;
                    OnPropertyChanged();
                }
            }
        }

        private SerialNumber _serialNumber;
        [InspectorOrder(4.0)]
        [InspectorIgnore]
        
        public SerialNumber SerialNumber { get => _serialNumber; set {
            if (_serialNumber != value) {
                 _serialNumber = value;
                 OnPropertyChanged();
            }
        }}

        /// <summary>
        /// Starts as S16, for which NodeTypes.GetPinsForType returns 16 pins.
        /// </summary>
        private NodeHardwareType _hardwareType = NodeHardwareType.S16;
        [InspectorOrder(6.5)]
        
        public NodeHardwareType HardwareType 
        {
            get => _hardwareType;
            set
            {
                if (_hardwareType != value)
                {
                    _hardwareType = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// The getter always returns the same list instance. Adding or removing IDs raises no
        /// PropertyChanged, and there is no setter to replace the list.
        /// </summary>
        private readonly List<long> _listenerIds = new List<long>();
        public List<long> ListenerIds => _listenerIds;
        
        private AntennaMode _antennaMode = AntennaMode.Internal;
        [InspectorExcept(AntennaMode.Unknown)]
        public AntennaMode AntennaMode
        {
            get => _antennaMode;
            set
            {
                if (_antennaMode != value)
                {
                    _antennaMode = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Defaults are 1700 internal and 1100 external, with MinValue/MaxValue bounds of -2000 to
        /// 2000. The setters store out-of-range values unchanged.
        /// </summary>
        private int _txPowerInternalAntenna = 1700;
        [MinValue(-2000)]
        [MaxValue(2000)]
        public int TxPowerInternalAntenna
        {
            get => _txPowerInternalAntenna;
            set
            { 
                if (_txPowerInternalAntenna != value)
                {
                    _txPowerInternalAntenna = value;
                    OnPropertyChanged();
                }
            }
        }

        private int _txPowerExternalAntenna = 1100;
        [MinValue(-2000)]
        [MaxValue(2000)]
        public int TxPowerExternalAntenna
        {
            get => _txPowerExternalAntenna;
            set
            {
                if (_txPowerExternalAntenna != value)
                {
                    _txPowerExternalAntenna = value;
                    OnPropertyChanged();
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
