/*
 * Holds a node's display connector mode, a ushort time range and two CAN network IDs. Each setter
 * stores the value and raises PropertyChanged only when the new value differs from the stored one.
 * AutoMap with ReverseMap lets AutoMapper copy in both directions between this class and
 * NodeCommunicationSettings_DTO.
 */
using AutoMapper;
using Protos.GarviZa;
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;


namespace GarviZa.Data
{
    [AutoMap(typeof(NodeCommunicationSettings_DTO), ReverseMap = true)]
    public class NodeCommunicationSettings : INotifyPropertyChanged
    {
        /// <summary>
        /// Starts as NotInstalled until a value is assigned or mapped in.
        /// </summary>
        private NodeDisplayConnectorMode _displayConnectorMode = NodeDisplayConnectorMode.NotInstalled;
        public NodeDisplayConnectorMode DisplayConnectorMode
        {
            get => _displayConnectorMode;
            set
            {
                if (_displayConnectorMode != value)
                {
                    _displayConnectorMode = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Starts at 100; the ushort type limits assignments to 0–65535.
        /// </summary>
        private ushort _gbcBcastTimeRange = 100;
        public ushort GbcBcastTimeRange
        {
            get => _gbcBcastTimeRange;
            set
            {
                if (_gbcBcastTimeRange != value)
                {
                    _gbcBcastTimeRange = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Both network IDs default to Guid.Empty; Guid compares by value, so assigning an equal
        /// Guid raises no event.
        /// </summary>
        private Guid _can0NetworkID;
        public Guid Can0NetworkID
        {
            get => _can0NetworkID;
            set
            {
                if (_can0NetworkID != value)
                {
                    _can0NetworkID = value;
                    OnPropertyChanged();
                }
            }
        }

        private Guid _can1NetworkID;
        public Guid Can1NetworkID
        {
            get => _can1NetworkID;
            set
            {
                if (_can1NetworkID != value)
                {
                    _can1NetworkID = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// The field target puts NonSerialized on the event's compiler-generated delegate field, so
        /// subscribers are not part of the serialized state.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the calling setter's name, so DisplayConnectorMode's setter
        /// reports "DisplayConnectorMode" without passing a string.
        /// </summary>
        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
