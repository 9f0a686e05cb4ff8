/*
 * Code-behind for the voltage divider e-stop block view, plus its view model. The view model
 * exposes the block's first two pins as Pin1 and Pin2 and raises change notifications for both
 * whenever the block's pin collection reports a mode change.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using GarviZa.Data.Logic.Blocks;

namespace GarviZa.Modules.LogicEditor.Views.Blocks
{
    public partial class VoltageDividerEstopView : UserControl
    {
        public VoltageDividerEstopView()
        {
            InitializeComponent();
        }

        private void InputPinView_Loaded(object sender, RoutedEventArgs e)
        {
        }
    }

    public class VoltageDividerEstopViewModel : InputBlockViewModel<VoltageDividerEstop>
    {
        public VoltageDividerEstopViewModel(VoltageDividerEstop block) : base(block)
        {
            if (block is null)
            {
                throw new ArgumentNullException(nameof(block), "[NullGuard] block is null.");
            }

            block.PinCollection.ModeChanged += OnPinCollectionModeChanged;
        }

        private void OnPinCollectionModeChanged(object sender, EventArgs e)
        {
            NotifyOfPropertyChange(nameof(Pin1));
            NotifyOfPropertyChange(nameof(Pin2));
        }
        
        /// <summary>
        /// Both are recomputed from Pins on each read; Pin1 throws when Pins is empty, while Pin2
        /// is null when fewer than two pins exist.
        /// </summary>
        public PinViewModel Pin1 => Pins.First();

        public PinViewModel Pin2 => Pins.Skip(1).FirstOrDefault();
    }
}
