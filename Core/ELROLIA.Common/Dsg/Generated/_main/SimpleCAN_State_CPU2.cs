/*
 * Maps a 120-byte state record onto memory in place. It holds two 32-bit values at the start, two
 * nested wrappers (precomputed and sync_common) placed by bit offset in the constructor, then a
 * 64-bit counter and a run of single-byte fields. Getters and setters go directly to the bytes at
 * BytePtr plus a fixed offset, so reads reflect the latest writes from any view on the same
 * buffer. PrettyPrint lists the fields in layout order.
 */
using System;
using System.Text;
using ELROLIA.Common.Dsg;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;

#pragma warning disable CS1591

namespace ELROLIA.Common.Dsg.Generated._main
{
    // Struct wrapper for: SimpleCAN_State_CPU2
    public class SimpleCAN_State_CPU2 : StructWrapper
    {
        /// <summary>
        /// 960 bits = 120 bytes. The last accessed byte is 116, so bytes 117–119 are not touched by
        /// any property.
        /// </summary>
        public const int SizeBits = 960;
        public const int SizeBytes = 120;

        protected override int SizeBytesLocal => SizeBytes;

        /// <summary>
        /// Held as a plain 32-bit int. PrettyPrint tags it ptr32, but nothing here dereferences it.
        /// </summary>
        public int p_config
        {
            get => Underlying.Get<int>(BytePtr);
            set => Underlying.Set(BytePtr, value);
        }

        public int node_hashes
        {
            get => Underlying.Get<int>(BytePtr + 4);
            set => Underlying.Set(BytePtr + 4, value);
        }

        /// <summary>
        /// Starts at bit 64, which is byte 8, right after node_hashes. sync_common starts at bit
        /// 640 (byte 80), so precomputed has at most 72 bytes.
        /// </summary>
        public SimpleCAN_Precomputed precomputed { get; }

        public SimpleCAN_SyncCommon sync_common { get; }

        /// <summary>
        /// Eight bytes at 104–111, so sync_common's region must end by byte 103.
        /// </summary>
        public ulong tick_counter
        {
            get => Underlying.Get<ulong>(BytePtr + 104);
            set => Underlying.Set(BytePtr + 104, value);
        }

        /// <summary>
        /// Read and written as a raw span element, without going through Get/Set.
        /// </summary>
        public byte tx_pkt_index
        {
            get => Underlying.Span[BytePtr + 112];
            set => Underlying.Span[BytePtr + 112] = value;
        }

        public SIMPLE_CAN_STATE state
        {
            get => (SIMPLE_CAN_STATE)Underlying.Get<byte>(BytePtr + 113);
            set => Underlying.Set(BytePtr + 113, (byte)value);
        }

        /// <summary>
        /// my_flags, my_flags_prev and my_flags_synced are three separate bytes (114, 115 and 116)
        /// of the same enum type; writing one leaves the others unchanged.
        /// </summary>
        public SIMPLECAN_C2C_FLAGS my_flags
        {
            get => (SIMPLECAN_C2C_FLAGS)Underlying.Get<byte>(BytePtr + 114);
            set => Underlying.Set(BytePtr + 114, (byte)value);
        }

        public SIMPLECAN_C2C_FLAGS my_flags_prev
        {
            get => (SIMPLECAN_C2C_FLAGS)Underlying.Get<byte>(BytePtr + 115);
            set => Underlying.Set(BytePtr + 115, (byte)value);
        }

        public SIMPLECAN_C2C_FLAGS my_flags_synced
        {
            get => (SIMPLECAN_C2C_FLAGS)Underlying.Get<byte>(BytePtr + 116);
            set => Underlying.Set(BytePtr + 116, (byte)value);
        }

        public SimpleCAN_State_CPU2(Memory<byte> underlying, int bitIdx)
            : base(underlying, bitIdx)
        {
            precomputed = new SimpleCAN_Precomputed(underlying, 64 + bitIdx);
            sync_common = new SimpleCAN_SyncCommon(underlying, 640 + bitIdx);
        }

        public SimpleCAN_State_CPU2(byte[] data) : this(new Memory<byte>(data), 0) { }
        public SimpleCAN_State_CPU2() : this(new Memory<byte>(new byte[120]), 0) { }

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            string pad    = new string(' ', indent);
            var    sb     = new StringBuilder();
            sb.AppendFormat((pad + "p_config:").PadRight(40) + "{0,-30} # ptr32\n",               hex ? $"0x{p_config:X8}" : (object)p_config);
            sb.AppendFormat((pad + "node_hashes:").PadRight(40) + "{0,-30} # ptr32\n",             hex ? $"0x{node_hashes:X8}" : (object)node_hashes);
            sb.AppendLine($"{pad}precomputed: # SimpleCAN_Precomputed");
            sb.AppendLine($"{precomputed.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{pad}sync_common: # SimpleCAN_SyncCommon");
            sb.AppendLine($"{sync_common.PrettyPrint(indent + 2, hex)}");
            // A u64 uses sixteen hex digits, so 1 prints as 0x0000000000000001.
            sb.AppendFormat((pad + "tick_counter:").PadRight(40) + "{0,-30} # u64\n",             hex ? $"0x{tick_counter:X16}" : (object)tick_counter);
            sb.AppendFormat((pad + "tx_pkt_index:").PadRight(40) + "{0,-30} # u8\n",               hex ? $"0x{tx_pkt_index:X2}" : (object)tx_pkt_index);
            // Enum fields are cast to byte for hex; otherwise they print through the enum's own
            // formatting.
            sb.AppendFormat((pad + "state:").PadRight(40) + "{0,-30} # u8\n",                      hex ? $"0x{(byte)state:X2}" : (object)state);
            sb.AppendFormat((pad + "my_flags:").PadRight(40) + "{0,-30} # u8\n",                   hex ? $"0x{(byte)my_flags:X2}" : (object)my_flags);
            sb.AppendFormat((pad + "my_flags_prev:").PadRight(40) + "{0,-30} # u8\n",              hex ? $"0x{(byte)my_flags_prev:X2}" : (object)my_flags_prev);
            sb.AppendFormat((pad + "my_flags_synced:").PadRight(40) + "{0,-30} # u8\n",            hex ? $"0x{(byte)my_flags_synced:X2}" : (object)my_flags_synced);
            return sb.ToString().Trim('\n');
        }
    }
}
