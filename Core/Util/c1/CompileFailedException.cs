/*
 * Exception raised when running the external compiler or loading its output fails.
 */
namespace Util.c1;

public class CompileFailedException : System.Exception
{
    public CompileFailedException([MustNotBeNull] string message) : base(message)
    {

    }
}
