using System;
using Protos.TestJigRunner;
using Serial.Data.Dsg;
using Util;

namespace Serial.Data.V06.Dsg
{
    /// <summary>
    /// Various Dsg extensions methods for internal use
    /// </summary>
    public static class DsgExt
    {
        /// <summary>
        /// Implant data from msgpack
        /// </summary>
        /// <param name="nodes">The memory to update</param>
        /// <param name="pkt">The packet to update from</param>
        /// <exception cref="ArgumentNullException">If nodes or pkt are null</exception>
        public static void Update(this RadioInfoNodes nodes, NormalOpPacket2 pkt)
        {
            if (nodes == null) throw new ArgumentNullException(nameof(nodes));
            if (pkt == null) throw new ArgumentNullException(nameof(pkt));

            // Only 16 node slots exist; DebugIndex is not range-checked here.
            if (!(pkt.NodeIndex < 16))
                throw new ArgumentException($"Pkt node index wrong: {pkt.NodeIndex}");

            //Store debug
            nodes.nodes[pkt.NodeIndex].debug_data.raw[pkt.DebugIndex] = pkt.DebugDataUint;

            //Store mem
            pkt.Memories.CopyTo(nodes.nodes[pkt.NodeIndex].all_memories.Segment);
        }

        /// <summary>
        /// Implant data from protobuf
        /// </summary>
        /// <param name="nodes">The memory to update</param>
        /// <param name="pkt">The packet to update from</param>
        /// <exception cref="ArgumentNullException">If nodes or pkt are null</exception>
        public static void Update(this RadioInfoNodes nodes, ProtoNormalOpPacket pkt)
        {
            if (nodes == null) throw new ArgumentNullException(nameof(nodes));
            if (pkt == null) throw new ArgumentNullException(nameof(pkt));

            // Same 16-node limit as the other overload, read from the first byte of the proto
            // header.
            if (!(pkt.NodeIndex() < 16))
                throw new ArgumentException($"Pkt node index wrong: {pkt.NodeIndex()}");

            //Store debug
            nodes.nodes[pkt.NodeIndex()].debug_data.raw[pkt.DebugIndex()] = pkt.DebugData().GetUInt32();

            //Store mem
            pkt.Memories.ToByteArray().CopyTo(nodes.nodes[pkt.NodeIndex()].all_memories.Segment);
        }
    }
}
