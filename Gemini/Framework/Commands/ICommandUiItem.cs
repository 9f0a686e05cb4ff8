/*
 * A UI element bound to one command definition and updated from a handler wrapper.
 */
namespace Gemini.Framework.Commands;

public interface ICommandUiItem
{
    CommandDefinition CommandDefinition { get; }
         
    void Update(CommandHandlerWrapper commandHandler);
}
