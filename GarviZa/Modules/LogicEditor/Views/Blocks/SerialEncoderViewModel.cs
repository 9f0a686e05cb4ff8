/*
 * Presents a serial encoder block, marked unsafe, and shows how long one full update of all inputs
 * takes.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using GarviZa.Data.Logic.Blocks;
using GarviZa.Modules.LogicEditor.ViewModels;

namespace GarviZa.Modules.LogicEditor.Views.Blocks
{
    public class SerialEncoderViewModel : LogicBlockViewModel<SerialEncoder>
    {
        /// <summary>
        /// Each input costs two half-bit durations, and one intercharacter gap is added once per
        /// update.
        /// </summary>
        public int TimePerCompleteUpdateMs => (int)(Block.HalfBitDuration * 2 * Block.NumInputs + Block.IntercharacterDuration).TotalMilliseconds; // notify in constructor
        public override bool IsSafe => false;

        public SerialEncoderViewModel([NotNull] SerialEncoder block) : base(block)
        {
            if (block is null) throw new ArgumentNullException(nameof(block));
            // Any block property change re-announces the computed time, since it has no setter of
            // its own.
            Block.PropertyChanged += (sender, args) => NotifyOfPropertyChange(nameof(TimePerCompleteUpdateMs));
        }
    }
}
