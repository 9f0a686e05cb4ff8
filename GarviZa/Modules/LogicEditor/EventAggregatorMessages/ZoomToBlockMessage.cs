/*
 * Immutable message naming the logic block to zoom to. The constructor throws
 * ArgumentNullException for a null block, so Block always returns the block it was given and never
 * throws.
 */
using System;
using GarviZa.Modules.LogicEditor.ViewModels;

namespace GarviZa.Modules.LogicEditor.EventAggregatorMessages
{
    public class ZoomToBlockMessage
    {
        private readonly LogicBlockViewModel _block;

        public LogicBlockViewModel Block => _block ?? throw new InvalidOperationException("[NullGuard] Return value of property 'GarviZa.Modules.LogicEditor.ViewModels.LogicBlockViewModel GarviZa.Modules.LogicEditor.EventAggregatorMessages.ZoomToBlockMessage::Block()' is null.");

        public ZoomToBlockMessage(LogicBlockViewModel block)
        {
            if (block == null) throw new ArgumentNullException(nameof(block), "[NullGuard] block is null.");

            _block = block;
        }
    }
}
