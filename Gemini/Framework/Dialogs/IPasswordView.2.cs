/*
 * A view that exposes the entered password as a non-null string.
 */
using elrolia.Util.Annotations;

namespace Gemini.Framework.Dialogs
{
    public interface IPasswordView
    {
        [NotNull]
        string Password { get; }
    }
}
