using System;
using System.Linq;
using System.IO.Ports;
using Util;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices.ComTypes;

namespace Serial
{
    /// <summary>
    /// Wire layout: preamble 0xAA, command (2 bytes, little endian), length (2 bytes, little
    /// endian), payload, CRC (2 bytes, little endian). Length counts every byte after the preamble,
    /// so a packet is length + 1 bytes long.
    /// </summary>
    public sealed class SerialPacket
    {
        /// <summary>
        /// Shared ready-made rejection and error packets. They hold no payload, and Data and Raw
        /// hand out copies, so sharing them is harmless.
        /// </summary>
        public static readonly SerialPacket Nok = new SerialPacket(CMD_NOK);
        public static readonly SerialPacket Error = new SerialPacket(CMD_ERROR);

        private const ushort JTPROTO_CRC_INIT = 0x6699;
        private const Byte PREAMBLE = 0xAA;
        private const int COMMAND_INDEX = 1;
        private const int LENGTH_INDEX = 1 + 2;
        private const int DATA_INDEX = 1 + 2 + 2;
        /// <summary>
        /// The smallest packet is 7 bytes: preamble, command, length and CRC with an empty payload.
        /// </summary>
        private const int PKT_MIN_LEN = 1 + 2 + 2 + 2;
        private const ushort CMD_ERROR = 0xFFFE;
        private const ushort CMD_NOK = 0xFFFF;

        /// <summary>
        /// Command of the packet in host byte order.
        /// </summary>
        public ushort Command => this._raw.GetUInt16(COMMAND_INDEX);

        /// <summary>
        /// CRC of the packet in host byte order.
        /// </summary>
        public ushort CRC => this._raw.GetUInt16(this._raw.Length - 2);

        public bool IsERROR => this.Command == CMD_ERROR;

        public bool IsNOK => this.Command == CMD_NOK;

        /// <summary>
        /// Raw data that is wrapped in the packet.
        /// </summary>
        private readonly byte[] _data;

        /// <summary>
        /// Raw data that is wrapped in the packet.
        /// </summary>
        public byte[] Data
        {
            get
            {
                // Returns a copy so callers cannot mutate the packet's payload.
                byte[] data = new byte[this._data.Length];
                Buffer.BlockCopy(this._data, 0, data, 0, this._data.Length);
                return data ?? throw new InvalidOperationException("[NullGuard] Return value of property 'System.Byte[] Serial.SerialPacket::Data()' is null.");
            }
        }

        /// <summary>
        /// Raw packet built from the provided data.
        /// </summary>
        private readonly byte[] _raw;

        /// <summary>
        /// Raw packet built from the provided data.
        /// </summary>
        public byte[] Raw
        {
            get
            {
                // Returns a copy so the stored bytes always keep matching their CRC.
                byte[] raw = new byte[this._raw.Length];
                Buffer.BlockCopy(this._raw, 0, raw, 0, this._raw.Length);
                return raw ?? throw new InvalidOperationException("[NullGuard] Return value of property 'System.Byte[] Serial.SerialPacket::Raw()' is null.");
            }
        }

        /// <summary>
        /// Construct a packet with the given command and no additional data.
        /// </summary>
        /// <param name="cmd">Command of the packet.</param>
        public SerialPacket(ushort cmd)
        {
            this._data = Array.Empty<byte>();
            this._raw = PackageData(cmd, this._data);
        }

        /// <summary>
        /// Construct a packet with the given command and provided data.
        /// </summary>
        /// <param name="cmd">Command of the packet.</param>
        /// <param name="data">Data to package into the packet.</param>
        public SerialPacket(ushort cmd, byte[] data)
        {
            if (data is null)
                throw new ArgumentNullException(nameof(data));
            
            // Copies the caller's array so later changes to it do not alter this packet.
            this._data = data.ToArray();
            this._raw = PackageData(cmd, this._data);
        }

        /// <summary>
        /// Construct a packet from the given raw data.
        /// </summary>
        /// <param name="bytes">Raw data of a packet.</param>
        /// <exception cref="SerialInvalidReplyException">If the provided date could not be unwrapped.</exception>
        public SerialPacket(byte[] bytes)
        {
            if (bytes is null)
                throw new ArgumentNullException(nameof(bytes));

            // Works on a copy so the validated bytes cannot change after the checks.
            var data = bytes.ToArray();
            if (data.Length < PKT_MIN_LEN)
                throw new SerialInvalidReplyException("Invalid reply length. bytes: " + data.Hexlify());

            if (data[0] != PREAMBLE)
                throw new SerialInvalidReplyException($"Preamble must be 0xAA but was {data[0]}");

            var packetLength = data.GetUInt16(LENGTH_INDEX);
            // The stored length excludes the preamble. For example, a 2-byte payload gives length
            // 8 and a 9-byte packet.
            if (data.Length - 1 != packetLength)
                throw new SerialInvalidReplyException("Length did not match. bytes: " + data.Hexlify());

            var packetCrc = data.GetUInt16(data.Length - 2);
            // The CRC covers everything from the command through the payload. It leaves out the
            // preamble and the CRC itself.
            var computedCrc = Util.CRC.CRC16(data[COMMAND_INDEX..^2], JTPROTO_CRC_INIT);

            if (packetCrc != computedCrc)
            {
                throw new SerialInvalidReplyException("CRC did not match. bytes: " + data.Hexlify());
            }

            this._data = data[DATA_INDEX..^2];
            this._raw = data;
        }

        /// <summary>
        /// Try to create a new SerialPacket from the given data.
        /// </summary>
        /// <param name="data">Raw data to debound into a SerialPacket.</param>
        /// <param name="packet">If successful, the debounce packet.</param>
        public static bool TryCreate(byte[] data, [NotNullWhen(true)] out SerialPacket? packet)
        {
            if (data is null)
                throw new ArgumentNullException(nameof(data), "[NullGuard] data is null.");

            try
            {
                packet = new SerialPacket(data);
                return true;
            }
            catch (SerialInvalidReplyException)
            {
                packet = null;
                return false;
            }
        }
        

        /// <summary>
        /// Package the given command and data into a serial packet.
        /// </summary>
        /// <param name="cmd">Command to include.</param>
        /// <param name="data">Data to put into the packet.</param>
        /// <returns>Raw packet to be sent to the device.</returns>
        private static byte[] PackageData(ushort cmd, byte[] data)
        {
            if (data is null)
                throw new ArgumentNullException(nameof(data));
            
            // length includes command, length bytes, data, and CRC
            ushort length = 2 + 2 + 2;
            // A payload longer than 65529 bytes makes this ushort wrap, so the encoded length
            // would no longer match.
            length += (ushort)data.Length;

            byte[] packet = new byte[length + 1];
            packet[0] = PREAMBLE;

            // little endian formatting for command
            packet[1] = (byte)cmd;
            packet[2] = (byte)(cmd >> 8);

            // little endian formatting for length
            packet[3] = (byte)length;
            packet[4] = (byte)(length >> 8);

            // add in the data
            if (data.Length > 0)
                Buffer.BlockCopy(data, 0, packet, DATA_INDEX, data.Length);

            // calculate CRC
            var crcRange = packet[COMMAND_INDEX..^2];
            var crc = Util.CRC.CRC16(crcRange, JTPROTO_CRC_INIT);

            packet[^2] = (byte)crc;
            packet[^1] = (byte)(crc >> 8);

            return packet;
        }
    }
}
