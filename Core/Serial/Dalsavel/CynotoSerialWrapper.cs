using System;
using System.Threading;
using Serial.Data.Dsg;
using Serial.Data.Structs;

namespace Serial.Dalsavel
{
    /// <summary>
    /// Serial port comms manager
    /// </summary>
    public partial class CynotoSerialWrapper : ICynotoTransport
    {
        /// <summary>
        /// Answer packet factory
        /// </summary>
        private readonly CynotoAnsFactory _ansFactory;

        /// <summary>
        /// Name of the serial port this wrapper talks to
        /// </summary>
        private readonly string _portName;

        /// <summary>
        /// Receive and transmit scratch buffers, allocated once per instance and reused for every
        /// exchange.
        /// </summary>
        private readonly byte[] _rxBuffer;
        private readonly byte[] _txBuffer;

        /// <summary>
        /// Timeout from sending a request to receiving an answer
        /// </summary>
        public TimeSpan CommandTimeout { get; set; }

        /// <summary>
        /// Target CPU ID
        /// </summary>
        public int DstCpu { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="portName"></param>
        public CynotoSerialWrapper(string portName)
        {
            _portName = portName;
            _ansFactory = new SSPCynotoAnsFactory();

            // Each buffer holds 70000 bytes, so one packet in either direction is capped by this
            // size.
            _rxBuffer = new byte[70000];
            _txBuffer = new byte[70000];
        }
    }
}
