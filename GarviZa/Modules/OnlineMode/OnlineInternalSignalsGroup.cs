/*
 * Holds one 32-bit word of live signal bits and the UTC time it was last refreshed, and raises
 * change notifications for bindings. It decodes either a single bit or a multi-bit field of that
 * word into an OnlineModeSignalState. A reading is valid only while LastUpdate is less than five
 * seconds before DateTime.UtcNow, so writers must set LastUpdate in UTC right after SignalsUint.
 */
using Caliburn.Micro;
using GarviZa.Modules.LogicEditor.ViewModels;
using System;
using System.ComponentModel;
using System.Text;
using Util;

namespace GarviZa.Modules.OnlineMode
{
    public class OnlineInternalSignalsGroup : PropertyChangedBase
    {
        private DateTime _lastUpdate;
        private uint _signalsUint;

        public DateTime LastUpdate
        {
            get => _lastUpdate;
            set
            {
                if (_lastUpdate == value) return;
                _lastUpdate = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(LastUpdate)));
            }
        }

        public uint SignalsUint
        {
            get => _signalsUint;
            set
            {
                if (_signalsUint == value) return;
                _signalsUint = value;
                // Signals is computed from SignalsUint, so it must be notified too or bindings to
                // the byte view would go stale.
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(Signals)));
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(SignalsUint)));
            }
        }

        public byte[] Signals => SignalsUint.GetBytes() ?? throw new InvalidOperationException();

        public OnlineModeSignalState GetSignal(int bit)
        {
            // bit / 8 selects the byte and bit % 8 the position inside it; for example, bit 10
            // reads byte 1 with mask 0x04.
            var signalByte = Signals[bit / 8];
            var mask = 1 << (bit % 8);
            var level = (signalByte & mask) > 0;
            return new OnlineModeSignalState((DateTime.UtcNow - LastUpdate).TotalSeconds < 5d, level, 0);
        }

        public OnlineModeSignalState GetSignal(int bit, int bitSize)
        {
            // Subtraction binds tighter than shift, so this is ((1 << bitSize) - 1) << bit; for
            // bit 4 and bitSize 3 the mask is 0x70, and rm becomes the field shifted down to 0..7.
            var mask = (1u << bitSize) - 1u << bit;
            var rm = (SignalsUint & mask) >> bit;

            var validity = (DateTime.UtcNow - LastUpdate).TotalSeconds < 5d;

            // A one-bit field is reported as a level with value 0, while a wider field is reported
            // with level false and the field as the value.
            if (bitSize == 1)
                return new OnlineModeSignalState(validity, rm > 0, 0);

            return new OnlineModeSignalState(validity, false, (int) rm);
        }
    }
}
