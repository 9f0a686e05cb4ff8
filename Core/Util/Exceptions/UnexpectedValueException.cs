/*
 * Exception signalling a value outside what the calling code accepts.
 */
using System;

namespace Util.Exceptions;

public class UnexpectedValueException : Exception
{
    public UnexpectedValueException() { }
    public UnexpectedValueException(string message) : base(message) { }
}
