/*
 * Exception for received data that is not valid, with an optional inner exception. Null message or
 * null inner throws ArgumentNullException.
 */
using System;

namespace Serial
{

    [Serializable]
    public class SerialReadException : SerialException
    {
        public SerialReadException(string message)
            : base(message)
        {
            if (message == null)
            {
                throw new ArgumentNullException(nameof(message));
            }
        }

        /// <summary>
        /// Both arguments are checked here and again in SerialException, so either null throws from
        /// the base first.
        /// </summary>
        public SerialReadException(string message, Exception inner)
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
