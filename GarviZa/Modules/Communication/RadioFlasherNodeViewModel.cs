/*
 * Presents one RadioFlasherNode in the flasher UI, exposing its state as bindable properties. The
 * constructor subscribes to the node's progress reports. Each report updates the progress value
 * and message and copies the config hash and CPU1 version from the node's monitor state. It then
 * calls Refresh, so bindings re-read pass-through properties such as Failed, NumTx or
 * ConnectionQuality. The skip command only sets a flag on the node.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Input;
using Caliburn.Micro;
using Gemini.Framework.Commands;
using Serial.V06;
using Util;
using Util.Logging;
using Util.Versioning;

namespace GarviZa.Modules.Communication
{
    public class RadioFlasherNodeViewModel : PropertyChangedBase
    {
        private readonly RadioFlasherNode node;
        private readonly ICommand skipNodeCommand;
        private double totalProgress;
        private string totalProgressMessage;
        private ShortSha1 cfgSha1;
        private JTVersion? cpu1Version;

        public RadioFlasherNode Node => node;
        public ICommand SkipNodeCommand => skipNodeCommand;

        public double TotalProgress
        {
            get => totalProgress;
            set
            {
                if (totalProgress == value) return;
                totalProgress = value;
                // ProgressPercentString is derived from TotalProgress, so it is notified alongside
                // it; a value of 0.456 formats with P0 as about 46 percent, with the exact symbols
                // depending on culture.
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(ProgressPercentString)));
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(TotalProgress)));
            }
        }

        public string TotalProgressMessage
        {
            get => totalProgressMessage;
            set
            {
                if (String.Equals(totalProgressMessage, value, StringComparison.Ordinal)) return;
                totalProgressMessage = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(TotalProgressMessage)));
            }
        }

        public string ProgressPercentString => $"{TotalProgress:P0}";

        public SerialNumber IDNumber => Node.Id;
        public int NodeNumber => Node.NewNodeNumber;
        public bool Failed => Node.Failed;
        public string? FailReason => Node.FailReason;
        /// <summary>
        /// Formatted as a percentage with one decimal, so a quality of 0.9876 reads as 98.8
        /// percent.
        /// </summary>
        public string ConnectionQuality => $"{Node.ConnectionQuality:P1}";
        public int NumTx => Node.MonitorState.NumTx;
        public int NumRx => Node.MonitorState.NumRx;

        public ShortSha1 CfgSha1
        {
            get => cfgSha1;
            private set
            {
                if (cfgSha1.Equals(value)) return;
                cfgSha1 = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(CfgSha1)));
            }
        }

        public JTVersion? Cpu1Version
        {
            get => cpu1Version;
            private set
            {
                if (Nullable.Equals(cpu1Version, value)) return;
                cpu1Version = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(Cpu1Version)));
            }
        }

        public RadioChannel Channel => Node.Channel;


        private static readonly ILogger Log = Logging.GetLogger(MethodBase.GetCurrentMethod()!.DeclaringType!);

        public RadioFlasherNodeViewModel(RadioFlasherNode node)
        {
            if (node == null) throw new ArgumentNullException(nameof(node));

            this.node = node;

            // Skipping is offered only for a node that is neither connected nor finished;
            // executing the command just sets the node's Skip flag.
            this.skipNodeCommand = new RelayCommand(() => { Node.Skip = true; },
                () => !Node.Connected && !Node.Finished);

            Node.Progress.ProgressChanged += OnProgressChanged;
        }

        private void OnProgressChanged(object? sender, Util.Shared.ProgressMessage e)
        {
            // A report may carry only a progress value or only a message; a null part keeps the
            // previous value instead of clearing it.
            TotalProgress = e.Progress ?? TotalProgress;
            TotalProgressMessage = e.Message ?? TotalProgressMessage;

            // The hash is read on every report that has one, so a changed config on the node
            // replaces the shown hash.
            if (Node.MonitorState.ConfigSha1 != null)
            {
                var newSha1 = Node.MonitorState.ConfigSha1.ShortSha1;
                if (!newSha1.Equals(CfgSha1))
                {
                    CfgSha1 = newSha1;
                }
            }

            if (Node.MonitorState.Cpu1Version.IsValid)
            {
                // Only the first valid CPU1 version is kept; versions the monitor state reports
                // later do not replace it.
                if (!Cpu1Version.HasValue)
                {
                    Cpu1Version = Node.MonitorState.Cpu1Version.Version;
                }
            }


            // Refresh raises a change notification for all properties, which covers the
            // pass-through values that have no setter of their own.
            Refresh();
        }
    }
}
