/*
 * Holds the per-project settings (project and user identity, description, radio mode, four radio
 * channels, the last programmed channel, communication timeout and target version) as mutable
 * properties that announce changes through PropertyChanged. Every setter compares the new value
 * with the stored one and returns early when they match, so handlers run only on a real change and
 * assigning the same value again is silent. The AutoMapper attributes map the class to and from
 * its DTO form and onto itself. The event's field is kept out of serialization, so subscribers are
 * never stored with the data.
 */
using System;
using System.ComponentModel;
using GarviZa.Data.Properties;
using MsgPack.Serialization;
using ELROLIA.Common.Util;
using AutoMapper;
using JetBrains.Annotations;
using PropertyChanged;
using Protos.GarviZa;
using Util;
using Util.Inspection.Attributes;

namespace GarviZa.Data
{
    /// <summary>
    /// The first attribute maps both ways with ProjectSettings_DTO. The second maps ProjectSettings
    /// onto ProjectSettings, which lets one instance's values be copied onto another.
    /// </summary>
    [AutoMapper.AutoMap(typeof(ProjectSettings_DTO), ReverseMap = true)]
    [AutoMap(typeof(ProjectSettings))]
    public class ProjectSettings : INotifyPropertyChanged
    {
        /// <summary>
        /// New projects start with the resource string NewProjectName rather than null, so
        /// ProjectName stays non-null until something assigns null to it.
        /// </summary>
        private string _projectName = Properties.Resources.NewProjectName;
        
        [Required]
        public string ProjectName
        {
            get => _projectName;
            set
            {
                // Ordinal comparison is case-sensitive and ignores culture, so changing "Alpha" to
                // "alpha" counts as a change and raises the event, while assigning null over null
                // does not.
                if (String.Equals(_projectName, value, StringComparison.Ordinal)) return;
                _projectName = value;

                NotifyPropertyChanged(new PropertyChangedEventArgs(nameof(ProjectName)));
            }
        }
        private string _userName;
        
        public string UserName
        {
            get => _userName;
            set
            {
                if (string.Equals(_userName, value, StringComparison.Ordinal)) return;
                _userName = value;

                NotifyPropertyChanged(new PropertyChangedEventArgs(nameof(UserName)));
            }
        }

        private string _userCompany;
        
        public string UserCompany
        {
            get => _userCompany;
            set
            {
                if (String.Equals(_userCompany, value, StringComparison.Ordinal)) return;
                _userCompany = value;

                NotifyPropertyChanged(new PropertyChangedEventArgs(nameof(UserCompany)));
            }
        }
        private string _description;
        
        [PreferBigTextEditor]
        public string Description
        {
            get => _description;
            set
            {
                if (String.Equals(_description, value, StringComparison.Ordinal)) return;
                _description = value;

                NotifyPropertyChanged(new PropertyChangedEventArgs(nameof(Description)));
            }
        }
        /// <summary>
        /// Defaults to switching automatically on data rate. The inspector hides Unspecified as a
        /// choice, but the setter itself still accepts it.
        /// </summary>
        private ProjectNetworkRadioMode _radioMode = ProjectNetworkRadioMode.AutoSwitchOnDataRate;
        
        [InspectorExcept(ProjectNetworkRadioMode.Unspecified)]
        public ProjectNetworkRadioMode RadioMode
        {
            get => _radioMode;
            set
            {
                if (_radioMode == value) return;
                _radioMode = value;

                NotifyPropertyChanged(new PropertyChangedEventArgs(nameof(RadioMode)));
            }
        }
        /// <summary>
        /// From1Based takes a channel number counted from 1. RadioChannel1 and RadioChannel3
        /// default to channel 1, and RadioChannel2 and RadioChannel4 default to channel 2.
        /// </summary>
        private RadioChannel _radioChannel1 = RadioChannel.From1Based(1);
        
        public RadioChannel RadioChannel1
        {
            get => _radioChannel1;
            set
            {
                if (_radioChannel1 == value) return;
                _radioChannel1 = value;

                NotifyPropertyChanged(new PropertyChangedEventArgs(nameof(RadioChannel1)));
            }
        }
        private RadioChannel _radioChannel2 = RadioChannel.From1Based(2);
        
        public RadioChannel RadioChannel2
        {
            get => _radioChannel2;
            set
            {
                if (_radioChannel2 == value) return;
                _radioChannel2 = value;

                NotifyPropertyChanged(new PropertyChangedEventArgs(nameof(RadioChannel2)));
            }
        }
        private RadioChannel _radioChannel3 = RadioChannel.From1Based(1);
        
        public RadioChannel RadioChannel3
        {
            get => _radioChannel3;
            set
            {
                if (_radioChannel3 == value) return;
                _radioChannel3 = value;

                NotifyPropertyChanged(new PropertyChangedEventArgs(nameof(RadioChannel3)));
            }
        }
        private RadioChannel _radioChannel4 = RadioChannel.From1Based(2);
        
        public RadioChannel RadioChannel4
        {
            get => _radioChannel4;
            set
            {
                if (_radioChannel4 == value) return;
                _radioChannel4 = value;

                NotifyPropertyChanged(new PropertyChangedEventArgs(nameof(RadioChannel4)));
            }
        }
        /// <summary>
        /// Backs LastProgrammedRadioChannel even though its name differs. It starts at
        /// RadioChannel.Zero, unlike the four configured channels, which start at 1 or 2.
        /// </summary>
        private RadioChannel _currentChannel = RadioChannel.Zero;
        
        [InspectorIgnore]
        public RadioChannel LastProgrammedRadioChannel
        {
            get => _currentChannel;
            set
            {
                if (_currentChannel == value) return;
                _currentChannel = value;

                NotifyPropertyChanged(new PropertyChangedEventArgs(nameof(LastProgrammedRadioChannel)));
            }
        }
        /// <summary>
        /// TimeSpan equality compares ticks, so assigning 500 ms again as TimeSpan.FromSeconds(0.5)
        /// raises no event.
        /// </summary>
        private TimeSpan _communicationTimeout = TimeSpan.FromMilliseconds(500);

        public TimeSpan CommunicationTimeout
        {
            get => _communicationTimeout;
            set
            {
                if (TimeSpan.Equals(_communicationTimeout, value)) return;
                _communicationTimeout = value;

                NotifyPropertyChanged(new PropertyChangedEventArgs(nameof(CommunicationTimeout)));
            }
        }

        private string _targetVersionOrGitHash;

        public string TargetVersionOrGitHash
        {
            get => _targetVersionOrGitHash;
            set
            {
                if (String.Equals(_targetVersionOrGitHash, value, StringComparison.Ordinal)) return;
                _targetVersionOrGitHash = value;

                NotifyPropertyChanged(new PropertyChangedEventArgs(nameof(TargetVersionOrGitHash)));
            }
        }

        /// <summary>
        /// The field: target puts NonSerialized on the event's backing delegate field, so
        /// serializers that honour the attribute skip the subscriber list.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged on the calling thread with the given arguments. With no
        /// subscribers, the null-conditional call does nothing.
        /// </summary>
        protected void NotifyPropertyChanged(PropertyChangedEventArgs eventArgs)
        {
            PropertyChanged?.Invoke(this, eventArgs);
        }
    }
}
