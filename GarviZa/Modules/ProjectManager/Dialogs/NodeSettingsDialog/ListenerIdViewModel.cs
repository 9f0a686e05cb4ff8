/*
 * Represents one listener ID entry in the node settings dialog, reporting whether its numeric ID
 * is a valid serial number and exposing it as one. Changing ID raises change notifications for the
 * properties derived from it, so bound views refresh. RemoveListenerId deletes a given entry from
 * the ListenerIDs collection of the NodeSettingsViewModel supplied at construction.
 */
using System;
using System.ComponentModel;

using Caliburn.Micro;

using ELROLIA.Common.Util;
using SerialNumber = Util.SerialNumber;
using JetBrains.Annotations;

namespace GarviZa.Modules.ProjectManager.Dialogs.NodeSettingsDialog
{
    public class ListenerIdViewModel : PropertyChangedBase
    {
        private readonly NodeSettingsViewModel _nodeSettings;
        private long _id;
        public long ID
        {
            get
            {
                return _id;
            }
            set
            {
                // An unchanged value returns early, so no notifications fire.
                if (_id == value)
                {
                    return;
                }
                _id = value;
                // IsValid, IsInvalid and AsSerialNumber are recomputed from ID on each read, so
                // these notifications are all they need to refresh.
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(IsValid)));
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(IsInvalid)));
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(AsSerialNumber)));
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(ID)));
            }
        }

        public bool IsValid
        {
            get
            {
                // Zero counts as invalid, and SerialNumber.IsValid is then not called.
                return ID != 0 && SerialNumber.IsValid(ID);
            }
        }

        public bool IsInvalid
        {
            get
            {
                return !IsValid;
            }
        }

        public SerialNumber AsSerialNumber
        {
            get
            {
                // Each read builds a new SerialNumber from the current ID.
                return new SerialNumber(ID);
            }
        }

        public ListenerIdViewModel([NotNull] NodeSettingsViewModel nodeSettings)
        {
            _nodeSettings = nodeSettings ?? throw new ArgumentNullException(nameof(nodeSettings), "[NullGuard] nodeSettings is null.");
        }

        public void RemoveListenerId([NotNull] ListenerIdViewModel listenerId)
        {
            _ = listenerId ?? throw new ArgumentNullException(nameof(listenerId), "[NullGuard] listenerId is null.");

            // The result of Remove is discarded.
            _ = _nodeSettings.ListenerIDs.Remove(listenerId);
        }
    }
}
