/*
 * Exposes a 272-byte configuration as two nested views over the same memory: network at the start
 * and node at bit 2112, which is byte 264. Both share the caller's buffer, and PrettyPrint prints
 * each under its type name.
 */
using System;
using System.Text;
using ELROLIA.Common.Dsg;
using ELROLIA.Common.Util;

#pragma warning disable CS1591

namespace ELROLIA.Common.Dsg.Generated._main
{
    // Struct wrapper for: SimpleCAN_Config
    public class SimpleCAN_Config : StructWrapper
    {
        /// <summary>
        /// 2176 bits = 272 bytes, so node's region runs from byte 264 to 271.
        /// </summary>
        public const int SizeBits = 2176;
        public const int SizeBytes = 272;

        protected override int SizeBytesLocal => SizeBytes;

        public SimpleCAN_NetworkConfig network { get; }

        public SimpleCAN_NodeConfig node { get; }

        public SimpleCAN_Config(Memory<byte> underlying, int bitIdx)
            : base(underlying, bitIdx)
        {
            network = new SimpleCAN_NetworkConfig(underlying, bitIdx);
            // The 2112 offset is added to bitIdx, so the pair keeps its spacing wherever the
            // record is embedded.
            node = new SimpleCAN_NodeConfig(underlying, 2112 + bitIdx);
        }

        public SimpleCAN_Config(byte[] data) : this(new Memory<byte>(data), 0) { }
        /// <summary>
        /// Allocates a zero-filled 272-byte array owned by this instance.
        /// </summary>
        public SimpleCAN_Config() : this(new Memory<byte>(new byte[272]), 0) { }

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            string pad    = new string(' ', indent);
            var    sb     = new StringBuilder();
            sb.AppendLine($"{pad}network: # SimpleCAN_NetworkConfig");
            sb.AppendLine($"{network.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{pad}node: # SimpleCAN_NodeConfig");
            sb.AppendLine($"{node.PrettyPrint(indent + 2, hex)}");
            return sb.ToString().Trim('\n');
        }
    }
}
