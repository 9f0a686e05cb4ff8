/*
 * Holds one gateway on a SimpleCAN network: the bitmask of SimpleCAN ids it transmits, a name, the
 * index of its first TX slot and the CAN interface it uses. Each setter raises PropertyChanged
 * only on a real change. SimpleCANNetworkConfiguration.GetCfg reads TxIDsBitmask and TxSlotIndex
 * when it builds this gateway's configuration.
 */
using System;
using System.ComponentModel;
using AutoMapper;
using JetBrains.Annotations;
using PropertyChanged;
using Protos.GarviZa;
using Util.Inspection.Attributes;
namespace GarviZa.Data
{
    [AutoMapper.AutoMap(typeof(SimpleCanGatewayDefinition_DTO), ReverseMap = true)]
    public class SimpleCanGatewayDefinition : INotifyPropertyChanged
    {
        /// <summary>
        /// GetCfg splits this mask into two 32-bit words, with the low half first.
        /// </summary>
        private ulong _txIdsBitmask;

        [InspectorBitFieldEditor(64)]
        [InspectorOrder(4)]
        [InspectorIgnore]
        public ulong TxIDsBitmask
        {
            get => _txIdsBitmask;
            set
            {
                if (_txIdsBitmask == value) return;
                _txIdsBitmask = value;

                NotifyPropertyChanged(new PropertyChangedEventArgs(nameof(TxIDsBitmask)));
            }
        }

        private string _name = "Gateway";

        [InspectorOrder(5)]
        [InspectorIgnore]
        public string Name
        {
            get => _name;
            set
            {
                if (String.Equals(_name, value, StringComparison.Ordinal)) return;
                _name = value;
                NotifyPropertyChanged(new PropertyChangedEventArgs(nameof(Name)));
            }
        }

        /// <summary>
        /// GetCfg passes this value on as tx_start_slot_index, cast to ushort. The inspector does
        /// not show it.
        /// </summary>
        private int _txSlotIndex;

        [InspectorOrder(6)]
        [InspectorIgnore]
        public int TxSlotIndex
        {
            get => _txSlotIndex;
            set
            {
                if (_txSlotIndex == value) return;
                _txSlotIndex = value;
                NotifyPropertyChanged(new PropertyChangedEventArgs(nameof(TxSlotIndex)));
            }
        }

        private int _can;

        /// <summary>
        /// The list editor offers 0, 1 and 2. It shows 0 as "--" and formats the others through
        /// "CAN{0}" as CAN1 and CAN2.
        /// </summary>
        [InspectorOrder(7)]
        [InspectorListEditor("CAN{0}", new[] { 0, 1, 2 }, ZeroDisplayName = "--")]
        public int CANInterface
        {
            get => _can;
            set
            {
                if (_can == value) return;
                _can = value;
                NotifyPropertyChanged(new PropertyChangedEventArgs(nameof(CANInterface)));
            }
        }

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        protected void NotifyPropertyChanged(PropertyChangedEventArgs eventArgs)
        {
            PropertyChanged?.Invoke(this, eventArgs);
        }
    }
}
