/*
 * Serializable base for the port-closed, radio, reply, read and write serial exceptions.
 * Constructors taking a message or an inner exception throw ArgumentNullException on null, checked
 * after the base constructor runs.
 */
using System;

namespace Serial
{

    [Serializable]
    public class SerialException : Exception
    {
        /// <summary>
        /// Leaves the default Exception message.
        /// </summary>
        public SerialException()
        {
        }

        public SerialException(string message)
            : base(message)
        {
            if (message == null)
                throw new ArgumentNullException(nameof(message));
        }

        public SerialException(string message, Exception ex)
            : base(message, ex)
        {
            if (message == null)
                throw new ArgumentNullException(nameof(message));
            if(ex == null)
                throw new ArgumentNullException(nameof(ex));
        }
    }
}
