/*
 * Exception for an ERROR reply; command 0x1A2B gives "Got ERROR to command 0x1A2B."
 */
using System;

namespace Serial
{
    [Serializable]
    public class SerialGotERRORException : SerialException
    {
        public SerialGotERRORException(ushort command)
            : base($"Got ERROR to command 0x{command:X4}.")
        {
        }
    }
}
