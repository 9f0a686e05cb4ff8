/*
 * Exception for an invalid reply; a null message throws ArgumentNullException after the base
 * constructor runs.
 */
using System;

namespace Serial;

public class MiscReplyInvalidException : Exception
{
    public MiscReplyInvalidException(string message)
        : base(message)
    {
        if (message == null)
        {
            throw new ArgumentNullException(nameof(message));
        }
    }
}
