/*
 * View model for a LoopGateway block that adds only a null check on the block to its base.
 */
using System;
using GarviZa.Data.Logic.Blocks;
using GarviZa.Modules.LogicEditor.ViewModels;

namespace GarviZa.Modules.LogicEditor.Views.Blocks
{
	public class LoopGatewayViewModel : LogicBlockViewModel<LoopGateway>
	{
		public LoopGatewayViewModel(LoopGateway block)
			: base(block)
		{
			if (block == null) throw new ArgumentNullException(nameof(block));
		}
	}
}
