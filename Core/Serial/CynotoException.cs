/*
 * Exception for failed packet exchanges; the three-argument form takes a request and an answer but
 * passes only the message to the base.
 */
using System;
using Serial.Data.Structs;

namespace Serial;

public class CynotoException : Exception
{
    public CynotoException(string message)
        : base(message)
    {
        if (message == null)
        {
            throw new ArgumentNullException(nameof(message));
        }
    }

    public CynotoException(string message, CynotoPktBase request, CynotoPktBase answer)
        : this(message)
    {
    }
}
