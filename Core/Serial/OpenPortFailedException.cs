/*
 * Serializable exception for a serial port that could not be opened, holding the port name and the
 * kind of failure. The message is built from both, as "Failed to open port COM3: " followed by the
 * type, and wraps the underlying exception.
 */
using JetBrains.Annotations;
using System;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace Serial
{
    [Serializable]
    public class OpenPortFailedException : Exception
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [NotNull]
        private readonly string portName;

        public string PortName => portName;

        public OpenPortFailedExceptionType OpenPortFailedExceptionType { get; }

        public OpenPortFailedException(string portName, OpenPortFailedExceptionType type, Exception innerException)
            : base($"Failed to open port {portName}: {type}.", innerException)
        {
            // The name is kept as given, without a null check.
            this.portName = portName;
            OpenPortFailedExceptionType = type;
        }

        /// <summary>
        /// Adds the port name and failure type under the keys "PortName" and "Type" before the base
        /// exception data; a null info throws first.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException(nameof(info));
            }
            info.AddValue("PortName", PortName, typeof(string));
            info.AddValue("Type", OpenPortFailedExceptionType, typeof(OpenPortFailedExceptionType));
            base.GetObjectData(info, context);
        }
    }
}
