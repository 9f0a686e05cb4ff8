/*
 * Exception raised while reading firmware files, for example on a CRC mismatch or a missing
 * description table.
 */
using System;

namespace Util.Firmware
{
    public class CynotoFirmwareFileException : Exception
    {
        public CynotoFirmwareFileException(string message)
            : base(message)
        { }

        public CynotoFirmwareFileException()
        { }

        public CynotoFirmwareFileException(string message, System.Exception inner)
            : base(message, inner)
        { }
    }
}
