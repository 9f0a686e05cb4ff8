/*
 * Lets the user pick one connected USB device from a list and reports whether the dialog was
 * accepted. The constructor wraps each USBDeviceInfo in an OnlineDeviceViewModel that builds a
 * display label, and preselects the first entry. A button click stores the button's accept flag in
 * a task completion source, which ShowResultDialogAsync reads once the dialog has been shown. The
 * chosen device is read from SelectedDevice afterwards.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Caliburn.Micro;
using Gemini.Framework.Dialogs;
using GarviZa.Properties;
using ELROLIA.Common.IO;
using ELROLIA.Common.Util;

namespace GarviZa.Modules.OnlineMode.Dialogs
{
    public class SelectOnlineDeviceDialog : ResultDialog<bool>
    {
        public class OnlineDeviceViewModel
        {
            public string DisplayName { get; }
            public USBDeviceInfo DeviceInfo { get; }

            public DeviceType DeviceType => DeviceInfo.DeviceType;
            public string DeviceName => DeviceInfo.DeviceName;

            /// <summary>
            /// The display label depends on the device type. Simplifier devices show their ID when
            /// TryGetIDFromSerial succeeds, otherwise the raw serial, or "-" if the serial is null.
            /// Radio dongles show only the name. Any other type throws, which aborts the whole
            /// dialog constructor.
            /// </summary>
            public OnlineDeviceViewModel(USBDeviceInfo device)
            {
                DeviceInfo = device;

                switch (device.DeviceType)
                {
                    case DeviceType.Simplifier:
                        var deviceSerialStr = device.DeviceSerial ?? "-";
                        if (device.TryGetIDFromSerial(out var id))
                        {
                            deviceSerialStr = id.ToString();
                        }

                        DisplayName =
                            string.Format(Resources.SelectDeviceDisplayNameUSB, deviceSerialStr, device.DeviceName);
                        break;
                    case DeviceType.RadioDongle:
                        DisplayName = string.Format(Resources.SelectDeviceDisplayNameRadio, device.DeviceName);
                        break;
                    default:
                        throw new System.ArgumentOutOfRangeException();
                }
            }
        }

        private readonly TaskCompletionSource<bool> _result;

        private OnlineDeviceViewModel? _selectedDevice;

        public OnlineDeviceViewModel? SelectedDevice
        {
            get => _selectedDevice;
            set
            {
                // Skipping equal values avoids a property-change notification when the binding
                // writes back the same selection.
                if (Equals(_selectedDevice, value)) return;
                _selectedDevice = value;
                NotifyOfPropertyChange(nameof(SelectedDevice));
            }
        }

        private readonly IObservableCollection<OnlineDeviceViewModel> _devices;
        public IObservableCollection<OnlineDeviceViewModel> Devices => _devices;

        public SelectOnlineDeviceDialog(IEnumerable<USBDeviceInfo> devices)
        {
            _result = new TaskCompletionSource<bool>();
            _devices = new BindableCollection<OnlineDeviceViewModel>();
            BottomButtons.Add(new OkButton());
            BottomButtons.Add(new CancelButton());
            foreach (var device in devices)
            {
                Devices.Add(new OnlineDeviceViewModel(device));
            }

            // Preselects the first device; with an empty list SelectedDevice stays null.
            SelectedDevice = Devices.FirstOrDefault();
        }

        public override async Task<bool> ShowResultDialogAsync()
        {
            await ShowDialogAsync();
            return _result.Task.Result;
        }

        protected override Task<bool> ButtonClickedHandlerAsync(DialogButtonBase button)
        {
            // TrySetResult keeps the first click's outcome and ignores later ones, so the result
            // reflects the first button pressed.
            _result.TrySetResult(button.IsAccept);
            return base.ButtonClickedHandlerAsync(button);
        }
    }
}
