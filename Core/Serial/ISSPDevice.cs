using Serial.Data.Old;
using System;
using System.Threading.Tasks;


namespace Serial
{
    /// <summary>
    /// ISSPDevice is an interface supported by all devices.  Many of the devices implement this interface.
    /// As such this corresponds to the lowest standard in terms of the capabilities and action support by devices.
    /// </summary>
    public interface ISSPDevice : IDisposable
    {
        /// <summary>
        /// Returns an open serial port.
        /// </summary>
        ISerialPort Port { get; }

        /// <summary>
        /// Returns the port name of the serial port.
        /// </summary>
        string PortName { get; }

        /// <summary>
        /// Queries port to see if it is currently open.
        /// </summary>
        bool IsOpen { get; }

        /// <summary>
        /// Set or Get the write timeout of the serial port in seconds.
        /// </summary>
        int WriteTimeout { get; set; }

        /// <summary>
        /// Set or Get the read timeout of the serial port in seconds.
        /// </summary>
        int ReadTimeout { get; set; }

        /// <summary>
        /// Connects to the device.
        /// </summary>
        /// <returns>The result of the connection attempt.</returns>
        SerialConnectResult Connect();

        /// <summary>
        /// Disconnects from the device.
        /// </summary>
        void Disconnect();

        /// <summary>
        /// Gets information about the target device.
        /// </summary>
        /// <returns>Object containing device specific information.</returns>
        DeviceInformation GetDeviceInformation();

        /// <summary>
        /// The EnterProgrammingMode enters one of the four emergency device modes and returns once the given operation has completed.
        /// </summary>
        /// <param name="param">
        /// Which action the device is going to perform. SSP1 protocol defines four possible actions
        /// START the device as a firmware upgrade
        /// RESTART the device and remain in kernel (emergency firmware upgrade mode)
        /// BOOT as normal
        /// STAY in kernel mode
        /// </param>
        /// <returns>True if EnterProgrammingMode command succeeds. False if the device refused to enter programming mode.</returns>
        bool EnterProgrammingMode(int param);

        /// <summary>
        /// The Restart command causes the device to enter its bootstrap program and then jump to application code.
        /// </summary>
        void Restart();

        /// <summary>.
        /// Sends a binary command packet to the device.
        /// </summary>
        /// <param name="command">The command code to send.</param>
        void Send(ushort command);

        /// <summary>.
        /// Sends a binary command packet to the device with the given data.
        /// </summary>
        /// <param name="command">The command code to send.</param>
        /// <param name="data">The data to send as the command param.</param>
        void Send(ushort command, byte[] data);

        /// <summary>
        /// Reads a binary response packet from the device if there is one available. 
        /// </summary>
        /// <remarks>This command will not block.</remarks>
        /// <returns>
        /// Returns the response packet received from the device if one is available.
        /// Returns null if no data is available.
        /// </returns>
        SerialPacket TryRead();

        /// <summary>
        /// Reads a binary response packet from the device. This command blocks and may timeout.
        /// </summary>
        /// <exception cref="SerialNoReplyException">Thrown when no data is received from the device. Usually indicates a timeout.</exception>
        /// <exception cref="SerialReadException">Thrown when the data received is not valid.</exception>
        /// <returns>Returns the response packet received from the device.</returns>
        SerialPacket Read();

        /// <summary>
        /// Sends a command to the device, optionally with data and then waits for the device to send a response
        /// </summary>
        /// <param name="command">Which command to perform</param>
        /// <param name="bytes">Which data to send</param>
        /// <returns>Response from the device</returns>
        SerialPacket Cmd(ushort command, byte[] bytes);

        /// <summary>
        /// Asynchronous form of Cmd. Here bytes defaults to null, while Cmd(ushort) passes an empty
        /// array, so implementations receive either value to mean no data.
        /// </summary>
        Task<SerialPacket> CmdAsync(ushort command, byte[] bytes = null);

        /// <summary>
        /// Retrying forms of Cmd. Overloads without tries or bytes leave the retry count and data
        /// to the implementation.
        /// </summary>
        SerialPacket CmdWithRetry(ushort command);
        SerialPacket CmdWithRetry(ushort command, int tries);
        SerialPacket CmdWithRetry(ushort command, byte[] bytes);
        SerialPacket CmdWithRetry(ushort command, byte[] bytes, int tries);

        /// <summary>
        /// Sends a command without data to the device and waits for the device to send a response.
        /// </summary>
        /// <param name="command">The command to send.</param>
        /// <returns>Response from the device</returns>
        SerialPacket Cmd(ushort command)
        {
            // This is a default interface member, so it is reached only through an ISSPDevice
            // reference unless the implementing class declares its own Cmd(ushort). It sends an
            // empty array rather than null.
            return this.Cmd(command, Array.Empty<byte>());
        }

        /// <summary>
        /// Checks to see if a port is closed.
        /// </summary>
        void ThrowIfClosed();

        /// <summary>
        /// Checks to see if a device is disposed.
        /// </summary>
        void ThrowIfDisposed();
    }
}
