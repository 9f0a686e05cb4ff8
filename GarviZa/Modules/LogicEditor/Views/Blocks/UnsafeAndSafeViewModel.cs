/*
 * Computes the online value of an UnsafeAndSafe block as a boolean AND of its connected inputs and
 * writes it to the block's single output.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using GarviZa.Modules.LogicEditor.ViewModels;
using GarviZa.Modules.OnlineMode;
using GarviZa.Data.Logic;
using GarviZa.Data.Logic.Blocks;
using AvalonDock.Controls;
using Gemini.Framework.ContextMenu;
using SimpleInjector;

namespace GarviZa.Modules.LogicEditor.Views.Blocks
{
    public class UnsafeAndSafeViewModel : LogicBlockViewModel<UnsafeAndSafe>
    {
        public UnsafeAndSafeViewModel([NotNull] UnsafeAndSafe block) : base(block)
        {
            if (block is null) throw new ArgumentNullException(nameof(block));
        }

        public override void OnOnlineUpdate(OnlineNode node)
        {
            if (node is null) throw new ArgumentNullException(nameof(node));

            // Single throws unless the block has exactly one output connector.
            var output = OutputConnectors.Single();
            if (!node.Connected)
            {
                output.SetOnlineModeState(OnlineSignalStateV2.DefaultTimedOutSignal);
                return;
            }

            // Inputs with no connection, or whose source has no online state yet, are left out of
            // the AND.
            var states = EnabledInputConnectors.Select(i => i.Connection?.From.OnlineModeState).Where(c => c != null).Select(c => c.Value).ToArray();
            var values = states.Select(i => i.AsBool).ToArray();
            // The output takes the oldest of the input timestamps, so it is never newer than any
            // value it was derived from.
            var timestamp = states.Min(i => i.UpdatedStopwatchTimestamp);

            var outputValue = values.All(i => i);
            output.SetOnlineModeState(new OnlineSignalStateV2(outputValue, ELROLIA.Common.Protos.C3.VariableDef.Types.DataType.Bool, timestamp));
        }
    }
}
