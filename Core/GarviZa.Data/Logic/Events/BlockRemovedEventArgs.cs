/*
 * Event data carrying a removed LogicBlock. The constructor rejects null and the field is
 * readonly, so OldBlock always returns the block passed in.
 */
using System;

namespace GarviZa.Data.Logic.Events
{
	public class BlockRemovedEventArgs : EventArgs
	{
		private readonly LogicBlock _oldBlock;
		public LogicBlock OldBlock => _oldBlock ?? throw new InvalidOperationException("[NullGuard] Return value of property 'GarviZa.Data.Logic.LogicBlock GarviZa.Data.Logic.Events.BlockRemovedEventArgs::OldBlock()' is null.");

		public BlockRemovedEventArgs(LogicBlock oldBlock)
		{
			if (oldBlock == null)
			{
				throw new ArgumentNullException("oldBlock", "[NullGuard] oldBlock is null.");
			}
			_oldBlock = oldBlock;
		}
	}
}
