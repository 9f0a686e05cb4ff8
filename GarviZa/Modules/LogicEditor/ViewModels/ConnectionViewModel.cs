/*
 * Holds the drawing state of one wire between two block connectors in the logic editor: its two
 * end points, the midpoint used for a label, and flags for selection, safety and analog signals.
 * Each setter ignores a write of an equal value and otherwise raises PropertyChanged, so bindings
 * refresh only on real changes. Subclasses supply the signal state the wire shows.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Windows;
using AvalonDock.Controls;
using GarviZa.Modules.OnlineMode;
using Microsoft.Extensions.Logging;
using System.Runtime.CompilerServices;
using Caliburn.Micro;
using Gemini.Framework.ContextMenu;
using GarviZa.Data;
using GarviZa.Data.Logic.Blocks;

namespace GarviZa.Modules.LogicEditor.ViewModels
{
    public abstract class ConnectionViewModel : PropertyChangedBase
    {
        private static readonly ILogger Log = ELROLIA.Common.Framework.Logging.GetLogger(MethodBase.GetCurrentMethod()!.DeclaringType);

        /// <summary>
        /// Each subclass decides how to compute this; the IsSafe setter raises a change
        /// notification for it, so an override may depend on IsSafe.
        /// </summary>
        public abstract LogicSignalState LogicState { get; }

        private Point _fromPosition;
        public Point FromPosition
        {
            get => _fromPosition;
            set
            {
                // Point.Equals compares both coordinates, so an unchanged position raises no
                // notifications.
                if (Point.Equals(_fromPosition, value)) return;
                _fromPosition = value;
                // TextPosition is derived from both ends, so moving either end has to announce it
                // too.
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(TextPosition)));
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(FromPosition)));
            }
        }

        private Point _toPosition;
        public Point ToPosition
        {
            get => _toPosition;
            set
            {
                if (Point.Equals(_toPosition, value)) return;
                _toPosition = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(TextPosition)));
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(ToPosition)));
            }
        }

        /// <summary>
        /// Midpoint of the two ends; a wire from (10,20) to (30,60) gives (20,40).
        /// </summary>
        public Point TextPosition => new(FromPosition.X + ((ToPosition.X - FromPosition.X) / 2), FromPosition.Y + ((ToPosition.Y - FromPosition.Y) / 2));

        private bool _isSelected;
        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                if (_isSelected == value) return;
                _isSelected = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(IsSelected)));
            }
        }

        private bool _isSafe;
        public bool IsSafe
        {
            get => _isSafe;
            set
            {
                if (_isSafe == value) return;
                _isSafe = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(LogicState)));
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(IsSafe)));
            }
        }

        private bool _isAnalog;
        public bool IsAnalog
        {
            get => _isAnalog;
            set
            {
                if (_isAnalog == value) return;
                _isAnalog = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(IsAnalog)));
            }
        }
    }
}
