using System;

namespace Serial.Data
{
    /// <summary>
    /// The exception thrown when there is a problem with a firmware file.
    /// </summary>
    public class CynotoFirmwareFileException : Exception
    {
        /// <summary>
        /// A null message is rejected instead of falling back to the default exception text.
        /// </summary>
        public CynotoFirmwareFileException(string message) : base(message ?? throw new ArgumentNullException(nameof(message))) { }

        public CynotoFirmwareFileException () : base() {}
        
        /// <summary>
        /// Both message and inner exception must be non-null here.
        /// </summary>
        public CynotoFirmwareFileException(string message, Exception inner) : base(message ?? throw new ArgumentNullException(nameof(message)), inner ?? throw new ArgumentNullException(nameof(inner))) { }
    }
}
