/*
 * Exception with no message or other state; only its type carries meaning.
 */
using System;

namespace Serial;

public class MiscCommandTimeoutException : Exception
{
    public MiscCommandTimeoutException()
    {
    }
}
