/*
 * Holds one node's status row for the flash dialog: its identity, the device options copied from
 * the project, and the progress, version and error state that the dialog's background loop
 * updates. Each setter ignores an unchanged value and otherwise raises PropertyChanged so bound
 * views refresh. Progress also serves as the completion flag, because Finished is derived from it.
 */
using System.ComponentModel;
using Caliburn.Micro;
using Serial.Data.Dsg;
using Util;

namespace GarviZa.Modules.Communication
{
    public class UsbFlashV06NodeViewModel : PropertyChangedBase
    {
        /// <summary>
        /// Finished is true from just under 1 upward, so small floating-point shortfalls still
        /// count; 0.999995 counts as finished, while 0.8 does not.
        /// </summary>
        public bool Finished => Progress > 0.99999;

        #region Properties

        private bool _started;
        /// <summary>
        /// Set when flashing begins and never cleared here; the dialog uses it to decide whether
        /// closing needs confirmation.
        /// </summary>
        public bool Started
        {
            get => _started;
            set
            {
                if (_started == value) return;
                _started = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(Started)));
            }
        }

        private bool _error;
        public bool Error
        {
            get => _error;
            set
            {
                if (_error == value) return;
                _error = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(Error)));
            }
        }

        private System.Exception _exception;
        public System.Exception Exception
        {
            get => _exception;
            set
            {
                // This is object.Equals, which compares exceptions by reference, so two distinct
                // exception objects always count as a change.
                if (Equals(_exception, value)) return;
                _exception = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(Exception)));
            }
        }

        private string _errorLongMessage;
        public string ErrorLongMessage
        {
            get => _errorLongMessage;
            set
            {
                if (string.Equals(_errorLongMessage, value)) return;
                _errorLongMessage = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(ErrorLongMessage)));
            }
        }

        /// <summary>
        /// Runs from 0 to 1; the dialog sets fixed steps from 0.1 to 0.8 while flashing, and 1 on
        /// success, on skip and on most errors.
        /// </summary>
        private double _progress;
        public double Progress
        {
            get => _progress;
            set
            {
                if (_progress == value) return;
                _progress = value;
                // Finished has no setter of its own, so its change is raised here; without this,
                // bindings on Finished would never refresh.
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(Finished)));
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(Progress)));
            }
        }

        private int _nodeNumber;
        public int NodeNumber
        {
            get => _nodeNumber;
            set
            {
                if (_nodeNumber == value) return;
                _nodeNumber = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(NodeNumber)));
            }
        }

        private SerialNumber _idNumber;
        public SerialNumber IdNumber
        {
            get => _idNumber;
            set
            {
                if (_idNumber == value) return;
                _idNumber = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(IdNumber)));
            }
        }

        /// <summary>
        /// Shows "?" until the dialog reads the device's version.
        /// </summary>
        private string _cpu1Version = "?";
        public string Cpu1Version
        {
            get => _cpu1Version;
            set
            {
                if (string.Equals(_cpu1Version, value)) return;
                _cpu1Version = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(Cpu1Version)));
            }
        }

        /// <summary>
        /// Shows "?" until the dialog reads the device's configuration hash or writes a new
        /// configuration.
        /// </summary>
        private string _cfgSha1 = "?";
        public string CfgSha1
        {
            get => _cfgSha1;
            set
            {
                if (string.Equals(_cfgSha1, value)) return;
                _cfgSha1 = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(CfgSha1)));
            }
        }

        private string _progressMessage;
        public string ProgressMessage
        {
            get => _progressMessage;
            set
            {
                if (string.Equals(_progressMessage, value)) return;
                _progressMessage = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(ProgressMessage)));
            }
        }

        private bool _skip;
        /// <summary>
        /// Set at construction for nodes with a zero ID; Run treats a skipped row like a finished
        /// one when deciding whether the run is complete.
        /// </summary>
        public bool Skip
        {
            get => _skip;
            set
            {
                if (_skip == value) return;
                _skip = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(Skip)));
            }
        }

        private bool _disableCAN;

        /// <summary>
        /// Copied from the project node's settings and written into the device's radio settings
        /// during flashing.
        /// </summary>
        public bool DisableCAN
        {
            get => _disableCAN;
            set
            {
                if (_disableCAN == value) return;
                _disableCAN = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(DisableCAN)));
            }
        }

        private bool _useExtAntenna;

        /// <summary>
        /// Copied from the project node's settings; it is applied only to devices that report the
        /// new radio module.
        /// </summary>
        public bool UseExtAntenna
        {
            get => _useExtAntenna;
            set
            {
                if (_useExtAntenna == value) return;
                _useExtAntenna = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(UseExtAntenna)));
            }
        }

        #endregion Properties
    }
}
