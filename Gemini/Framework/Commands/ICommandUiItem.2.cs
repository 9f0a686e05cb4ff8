using elrolia.Util.Annotations;

namespace Gemini.Framework.Commands
{
    /// <summary>
    /// A UI element bound to a single command definition. Update refreshes its state from the
    /// resolved handler.
    /// </summary>
    public interface ICommandUiItem
    {
        /// <summary>
        /// The command definition the ui was bound to.
        /// </summary>
        [NotNull]
        CommandDefinition CommandDefinition { get; }

        /// <summary>
        /// Updates the command item.
        /// </summary>
        /// <param name="commandHandler"></param>
        void Update([NotNull] CommandHandlerWrapper commandHandler);
    }
}
