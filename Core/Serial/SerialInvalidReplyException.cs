/*
 * Exception for a reply that could not be accepted, built from a non-null message or from a
 * command code.
 */
using System;

namespace Serial
{
    [Serializable]
    public class SerialInvalidReplyException : SerialException
    {
        public SerialInvalidReplyException(string message)
            : base(message)
        {
            if (message == null)
            {
                throw new ArgumentNullException(nameof(message));
            }
        }

        /// <summary>
        /// Formats the code as four uppercase hex digits with no 0x prefix, so 42 gives "002A".
        /// </summary>
        public SerialInvalidReplyException(ushort cmd)
            : base($"Got invalid reply to command {cmd:X4}.")
        {
        }
    }
}
