/*
 * Gives read-only access to a view's password string.
 */
namespace Gemini.Framework.Dialogs;

public interface IPasswordView
{
    string Password { get; }
}
