/*
 * Exception for a failed write, always wrapping the cause; a null message or inner exception
 * throws ArgumentNullException.
 */
using System;

namespace Serial
{

    [Serializable]
    public class SerialWriteException : SerialException
    {
        public SerialWriteException(string message, Exception inner)
            : base(message, inner)
        {
            if (message == null)
            {
                throw new ArgumentNullException(nameof(message));
            }

            if (inner == null)
            {
                throw new ArgumentNullException(nameof(inner));
            }
        }
    }
}
