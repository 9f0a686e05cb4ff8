/*
 * Exception for a NOK reply; command 5 gives "Got NOK to command 0x0005."
 */
using System;

namespace Serial
{
    [Serializable]
    public class SerialGotNOKException : SerialException
    {
        public SerialGotNOKException(ushort command)
            : base($"Got NOK to command 0x{command:X4}.")
        {
        }
    }
}
