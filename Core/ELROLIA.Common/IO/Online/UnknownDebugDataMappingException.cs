/*
 * An exception that carries only a message, passed unchanged to Exception.
 */
namespace ELROLIA.Common.IO.Online;

public class UnknownDebugDataMappingException : Exception
{
    public UnknownDebugDataMappingException(string s) : base(s)
    {
    }
}
