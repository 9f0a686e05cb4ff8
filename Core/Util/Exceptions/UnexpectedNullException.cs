/*
 * Exception for unexpected nulls, with a generic default message or a custom one.
 */
using System;

namespace Util.Exceptions;

public class UnexpectedNullException : Exception
{
    public UnexpectedNullException()
        : base("Somewhere where null was not expected it was null anyway.") { }
    public UnexpectedNullException(string message)
        : base(message) { }
}
