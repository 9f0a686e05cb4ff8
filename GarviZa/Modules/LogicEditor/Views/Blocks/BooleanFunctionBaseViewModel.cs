/*
 * View model for a Boolean function block. It derives a display symbol, an upper-case name and the
 * output inversion flag from the block's BooleanFunctionType. It listens to the block's own change
 * notifications so that all three stay in step when the function type is edited. The negated
 * variants share their base symbol and differ only in the inverted output.
 */
using JetBrains.Annotations;
using Protos.GarviZa;
using GarviZa.Data.Logic.Blocks;
using GarviZa.Modules.LogicEditor.ViewModels;
using ELROLIA.Common;
using System;
using System.Linq;

namespace GarviZa.Modules.LogicEditor.Views.Blocks
{
    public class BooleanFunctionBaseViewModel : LogicBlockViewModel<BooleanFunctionBase>
    {
        [NotNull]
        public string LogicSymbol
        {
            get
            {
                // And and Nand both show "&", and Or and Nor both show "≥1". The negation is drawn
                // through IsInverted on the output connector, not through the symbol. Any type not
                // listed gets an empty symbol.
                return Block.BooleanFunctionType switch
                {
                    BooleanFunctionType.And => "&",
                    BooleanFunctionType.Nand => "&",
                    BooleanFunctionType.Or => "≥1",
                    BooleanFunctionType.Nor => "≥1",
                    BooleanFunctionType.Xor => "=1",
                    BooleanFunctionType.Xnor => "=1",
                    _ => "",
                };
            }
        }

        [NotNull]
        public string FuncName
        {
            get
            {
                // The enum name in upper case, so Nand gives "NAND".
                return Block.BooleanFunctionType.ToString().ToUpperInvariant();
            }
        }

        public BooleanFunctionBaseViewModel([NotNull]BooleanFunctionBase block)
            : base(block)
        {
            ArgumentNullException.ThrowIfNull(block);

            // The handler stays attached for the lifetime of the block, so edits made outside this
            // view model still update it.
            block.PropertyChanged += BlockOnPropertyChanged;

            // Sets the inversion flag for the initial function type. Without this call it would
            // only be correct after the first type change.
            UpdateOutputInverted();
        }

        private void BlockOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only a change of the function type affects the derived values, so all other block
            // properties are ignored.
            if (e.PropertyName != nameof(BooleanFunctionBase.BooleanFunctionType)) { return; }
            NotifyOfPropertyChange(nameof(LogicSymbol));
            NotifyOfPropertyChange(nameof(FuncName));
            UpdateOutputInverted();
        }

        private void UpdateOutputInverted()
        {
            // Single requires exactly one output connector. Nand, Nor and Xnor set IsInverted to
            // true, and every other type clears it.
            OutputConnectors.Single().IsInverted = Block.BooleanFunctionType == BooleanFunctionType.Nand
                || Block.BooleanFunctionType == BooleanFunctionType.Nor
                || Block.BooleanFunctionType == BooleanFunctionType.Xnor;
        }
    }
}
