namespace Gemini.Modules.ToolBars
{
	/// <summary>
	/// Fills the tool bar from the tool bar definitions when it is built (see ToolBarBuilder).
	/// </summary>
	public interface IToolBarBuilder
	{
	}
}
