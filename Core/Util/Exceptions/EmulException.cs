/*
 * Base exception type for emulator-side failures, supporting message and inner-exception
 * constructors.
 */
using System;

namespace Util.Exceptions
{
    public class EmulException : Exception
    {
        public EmulException() { }
        public EmulException(string message) : base(message) { }
        public EmulException(string message, Exception inner) : base(message, inner) { }
    }
}
