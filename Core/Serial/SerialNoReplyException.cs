/*
 * Exception for a command that got no reply, usually a timeout; a null message throws
 * ArgumentNullException.
 */
using System;

namespace Serial
{

    [Serializable]
    public class SerialNoReplyException : SerialException
    {
        public SerialNoReplyException(string message)
            : base(message)
        {
            if (message == null)
            {
                throw new ArgumentNullException(nameof(message));
            }
        }
    }
}
