/*
 * Presents a SyncInputs block that can draw an arrow pointing at one of its input pins; both the
 * arrow's visibility and the pin index are reset when online mode stops.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using GarviZa.Data.Logic;
using GarviZa.Data.Logic.Blocks;
using GarviZa.Modules.LogicEditor.ViewModels;

namespace GarviZa.Modules.LogicEditor.Views.Blocks
{
    public class SyncInputsViewModel : LogicBlockViewModel<SyncInputs>
    {
        private bool _showErrorArrow;
        public bool ShowErrorArrow
        {
            get => _showErrorArrow;
            set
            {
                if (_showErrorArrow == value) return;
                _showErrorArrow = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(ShowErrorArrow)));
            }
        }

        private int _erroredPin;
        public int ErroredPin
        {
            get => _erroredPin;
            set
            {
                if (_erroredPin == value) return;
                _erroredPin = value;
                // PointerMargin depends on the pin index, so its binding is told to refresh as
                // well.
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(PointerMargin)));
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(ErroredPin)));
            }
        }

        /// <summary>
        /// Moves the arrow down 32 units per pin from a top offset of 6; pin 2 gives a top margin
        /// of 70.
        /// </summary>
        public Thickness PointerMargin => new(0, 6 + ErroredPin * 32, 10, -5);

        public SyncInputsViewModel([NotNull] SyncInputs block) : base(block)
        {
            if (block is null) throw new ArgumentNullException(nameof(block));
        }

        protected override void OnStopOnline()
        {
            ShowErrorArrow = false;
            ErroredPin = default;
        }
    }
}
