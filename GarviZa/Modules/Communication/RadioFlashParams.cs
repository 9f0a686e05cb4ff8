/*
 * Holds the settings one radio flash run needs: target serial numbers, per-node CAN and
 * external-antenna flags for 16 node slots, the old and new radio channel, firmware choices,
 * transmit power, the compiled config and the dongle to use. StartRadioFlasherDialog seeds an
 * instance from the project and shows it in an inspector. On accept, that dialog attaches the
 * dongle and the V06 compile result, and the caller passes the object to RadioFlasherDialog. Every
 * setter returns early when the value is unchanged, so PropertyChanged is raised only on a real
 * change.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Caliburn.Micro;
using NullGuard;
using Serial.V06;
using Util;
using Util.c1;
using Util.Inspection.Attributes;

namespace GarviZa.Modules.Communication
{
    public class RadioFlashParams : PropertyChangedBase
    {
        private List<SerialNrViewModel> serialNrs = new List<SerialNrViewModel>();
        /// <summary>
        /// Sixteen slots, one per node index; StartRadioFlasherDialog writes entry NodeIndex for
        /// each project node, so node indexes must stay within 0 to 15.
        /// </summary>
        private bool[] disableNodesCAN = new bool[16];
        /// <summary>
        /// Readonly, so the array instance never changes; callers fill its elements in place, and
        /// no change notification is raised for those writes.
        /// </summary>
        private readonly bool[] useExternalAntennaNodes = new bool[16];
        private CfgZipV06 cfg;
        private RadioChannel channel;
        /// <summary>
        /// Defaults to the first channel in 1-based numbering until StartRadioFlasherDialog
        /// replaces it with the project's radio channel.
        /// </summary>
        private RadioChannel newChannel = RadioChannel.From1Based(1);
        private FirmwareCollection firmware;
        private bool skipFirmware;
        private bool forceFlashFirmware;
        private bool insideOutsideAntenna;
        private int radioTxPower = 1000;
        private bool verifyNetworkAfterUpdate = true;
        private Dongle2? dongle;

        /// <summary>
        /// Browsable(false) keeps the notification switch inherited from PropertyChangedBase out of
        /// property browsers that honour that attribute.
        /// </summary>
        [Browsable(false)]
        public override bool IsNotifying => base.IsNotifying;

        public List<SerialNrViewModel> SerialNrs
        {
            get => serialNrs;
            set
            {
                // List does not override Equals, so this is a reference comparison: adding or
                // removing items in place raises nothing, while assigning a new list with the same
                // items still notifies.
                if (Equals(serialNrs, value)) return;
                serialNrs = value!;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(SerialNrs)));
            }
        }

        public bool[] DisableNodesCAN
        {
            get => disableNodesCAN;
            set
            {
                // Arrays also compare by reference here, so writing single elements never raises a
                // notification for DisableNodesCAN.
                if (Equals(disableNodesCAN, value)) return;
                disableNodesCAN = value!;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(DisableNodesCAN)));
            }
        }

        public bool[] UseExternalAntennaNodes => useExternalAntennaNodes;

        /// <summary>
        /// Null until the start dialog is accepted; it then receives the project's compile result
        /// when that is a CfgZipV06, and stays null otherwise.
        /// </summary>
        [InspectorIgnore]
        [AllowNull]
        public CfgZipV06 Config
        {
            get => cfg;
            set
            {
                if (Equals(cfg, value)) return;
                cfg = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(Config)));
            }
        }

        [InspectorOrder(1)]
        [InspectorIgnore]
        public RadioChannel OldChannel
        {
            get => channel;
            set
            {
                // StartRadioFlasherDialog seeds this from the project's last programmed channel,
                // or copies NewChannel when that value is zero.
                if (RadioChannel.Equals(channel, value)) return;
                channel = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(OldChannel)));
            }
        }

        [InspectorOrder(2)]
        public RadioChannel NewChannel
        {
            get => newChannel;
            set
            {
                if (RadioChannel.Equals(newChannel, value)) return;
                newChannel = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(NewChannel)));
            }
        }

        public FirmwareCollection Firmware
        {
            get => firmware;
            set
            {
                if (Equals(firmware, value)) return;
                firmware = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(Firmware)));
            }
        }
        [InspectorIgnore]
        public bool SkipFirmware
        {
            get => skipFirmware;
            set
            {
                if (skipFirmware == value) return;
                skipFirmware = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(SkipFirmware)));
            }
        }
        [InspectorIgnore]
        public bool ForceFlashFirmware
        {
            get => forceFlashFirmware;
            set
            {
                if (forceFlashFirmware == value) return;
                forceFlashFirmware = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(ForceFlashFirmware)));
            }
        }

        [InspectorIgnore]
        public bool InsideOutsideAntenna
        {
            get => insideOutsideAntenna;
            set
            {
                if (insideOutsideAntenna == value) return;
                insideOutsideAntenna = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(InsideOutsideAntenna)));
            }
        }

        /// <summary>
        /// The attributes declare a range of 1 to 2000, but the setter itself stores any int; the
        /// default of 1000 lies inside that range.
        /// </summary>
        [InspectorIgnore]
        [MinValue(1)]
        [MaxValue(2000)]
        public int RadioTxPower
        {
            get => radioTxPower;
            set
            {
                if (radioTxPower == value) return;
                radioTxPower = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(RadioTxPower)));
            }
        }

        public bool VerifyNetworkAfterUpdate
        {
            get => verifyNetworkAfterUpdate;
            set
            {
                if (verifyNetworkAfterUpdate == value) return;
                verifyNetworkAfterUpdate = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(VerifyNetworkAfterUpdate)));
            }
        }

        /// <summary>
        /// Null until StartRadioFlasherDialog's accept path stores the dongle it obtained; from
        /// then on this object holds that dongle for the flasher dialog.
        /// </summary>
        [InspectorIgnore]
        [AllowNull]
        public Dongle2? Dongle
        {
            get => dongle;
            set
            {
                if (Equals(dongle, value)) return;
                dongle = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(Dongle)));
            }
        }
    }
}
