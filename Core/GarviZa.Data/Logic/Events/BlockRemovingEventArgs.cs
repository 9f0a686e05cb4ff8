/*
 * Event data for the block-removing event. The constructor rejects null and the field is readonly,
 * so OldBlock always returns the block passed in.
 */
using System;

namespace GarviZa.Data.Logic.Events
{
	public class BlockRemovingEventArgs : EventArgs
	{
		private readonly LogicBlock _oldBlock;
		public LogicBlock OldBlock => _oldBlock ?? throw new InvalidOperationException("[NullGuard] Return value of property 'GarviZa.Data.Logic.LogicBlock GarviZa.Data.Logic.Events.BlockRemovingEventArgs::OldBlock()' is null.");

		public BlockRemovingEventArgs(LogicBlock oldBlock)
		{
			if (oldBlock == null)
			{
				throw new ArgumentNullException("oldBlock", "[NullGuard] oldBlock is null.");
			}
			_oldBlock = oldBlock;
		}
	}
}
