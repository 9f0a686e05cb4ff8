/*
 * When an Xpulse output block is dropped onto the graph, adds a ConstOne block wired to its
 * control input, then, once the view is ready, moves that block next to the input and aligns it.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using GarviZa.Data;
using GarviZa.Data.Logic.Blocks;
using GarviZa.Modules.LogicEditor.ViewModels;

namespace GarviZa.Modules.LogicEditor.Views.Blocks
{
    public class XpulseOutputViewModel : OutputBlockViewModel<XpulseOutput>
    {
        private bool _shouldAlignInput;

        public XpulseOutputViewModel([NotNull] XpulseOutput block) : base(block)
        {
            if (block is null) throw new ArgumentNullException(nameof(block));
        }

        public override Task OnDrop()
        {
            var constOne = new ConstOne();
            Graph.Graph.AddBlock(constOne);
            Graph.Graph.Connect(constOne.Output, Block.ControlInput);
            // Connector positions are read in OnViewReady, so this flag defers the alignment until
            // then and lets it run only once.
            _shouldAlignInput = true;
            return Task.CompletedTask;
        }

        protected override void OnViewReady(object view)
        {
            base.OnViewReady(view);

            if (!_shouldAlignInput) return;
            _shouldAlignInput = false;

            // align the ConstOne block to input 0
            if (EnabledInputConnectors.First().Connection?.From.Block is not ConstOneViewModel constOne) return;
            var one = constOne.EnabledOutputConnectors.Single();
            var delta = EnabledInputConnectors.Single().Position - one.Position;
            // Leaves the ConstOne output 32 units to the left of the input instead of on top of
            // it.
            delta.X -= 32;

            constOne.X += delta.X;
            constOne.Y += delta.Y;
            Graph.SetInsideAndAlign(constOne);
        }
    }
}
