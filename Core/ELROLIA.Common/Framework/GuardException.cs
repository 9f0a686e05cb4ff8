/*
 * An exception that carries only a message, with no inner exception.
 */
namespace ELROLIA.Common.Framework;

[Serializable]
public class GuardException : Exception
{
    public GuardException(string message) : base(message) {}
}
