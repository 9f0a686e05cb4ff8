namespace GarviZa.Modules.LogicEditor.ViewModels;

/// <summary>
/// Provides a strongly-typed view model for a specific logic block type, wrapping the underlying block instance.
/// </summary>
/// <remarks>LogicBlockViewModel<TUnderlyingBlock> extends LogicBlockViewModel to expose the underlying logic block
/// as its specific type. Use this class when you need type-safe access to the properties or methods of a particular
/// logic block implementation.</remarks>
/// <typeparam name="TUnderlyingBlock">The type of the underlying logic block contained in the view model. Must derive from LogicBlock.</typeparam>
public class LogicBlockViewModel<TUnderlyingBlock> : LogicBlockViewModel where TUnderlyingBlock : GarviZa.Data.Logic.LogicBlock
{
	/// <summary>
	/// Gets the underlying logical block associated with the current context.
	/// </summary>
	public TUnderlyingBlock Block => (TUnderlyingBlock)UnderlyingLogicBlock;

	/// <summary>
	/// Initializes a new instance of the LogicBlockViewModel class with the specified logic block.
	/// </summary>
	/// <param name="block">The logic block to be wrapped by the view model.</param>
	public LogicBlockViewModel(TUnderlyingBlock block)
		: base(block)
	{
	}
}
