/*
 * Serializable exception for MessagePack parse failures that always wraps the underlying
 * exception.
 */
using System;

namespace Util.Exceptions
{
    [Serializable]
    public class MessagePackParseException : Exception
    {
        public MessagePackParseException(string message, Exception underlyingException) : base(message, underlyingException) { }
    }
}
