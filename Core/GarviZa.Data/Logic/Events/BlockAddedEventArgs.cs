/*
 * Event data carrying a newly added LogicBlock. The constructor rejects null and the field is
 * readonly, so NewBlock always returns the block passed in.
 */
using System;

namespace GarviZa.Data.Logic.Events
{
	public class BlockAddedEventArgs : EventArgs
	{
		private readonly LogicBlock _newBlock;
		public LogicBlock NewBlock => _newBlock ?? throw new InvalidOperationException("[NullGuard] Return value of property 'GarviZa.Data.Logic.LogicBlock GarviZa.Data.Logic.Events.BlockAddedEventArgs::NewBlock()' is null.");

		public BlockAddedEventArgs(LogicBlock newBlock)
		{
			if (newBlock == null)
			{
				throw new ArgumentNullException("newBlock", "[NullGuard] newBlock is null.");
			}
			_newBlock = newBlock;
		}
	}
}
