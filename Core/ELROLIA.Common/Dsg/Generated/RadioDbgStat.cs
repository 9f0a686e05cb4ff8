/*
 * Overlays a 276-byte statistics record on a shared buffer. It holds one flag byte read directly,
 * then seven fixed-size arrays, two of them with two dimensions. Each array is exposed through an
 * ArrayWrapper created once in the constructor at its bit position. PrettyPrint emits the flag
 * line, then for each array a header line followed by that array's own dump, indented by two more
 * spaces.
 */
using System;
using System.Diagnostics.CodeAnalysis;

using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;
using System.Text;

namespace ELROLIA.Common.Dsg.Generated
{
    namespace _main
    {
        public class RadioDbgStat : StructWrapper
        {
            /// <summary>
            /// 2208 bits is 276 bytes, which is where rcvd_dtn, the last array, ends.
            /// </summary>
            public const int SizeBits = 2208;
            public const int SizeBytes = 276;
        
            protected override int SizeBytesLocal => SizeBytes;
        
            public RF_STAT_FLAGS rf_raw_stat_available
            {
                get { return (RF_STAT_FLAGS)Underlying.Get<byte>(BytePtr + 0); }
                set { Underlying.Set<byte>(BytePtr + 0, (byte)value); }
            }
        
            public ArrayWrapper<byte> energy_channel_and_rssi { get; }
        
            public ArrayWrapper<byte> consecutively_lost { get; }
        
            public ArrayWrapper<byte> consecutively_rcvd { get; }
        
            public ArrayWrapper<byte> mcl { get; }
        
            public ArrayWrapper<ushort> rx_pkt_cnt { get; }
        
            public ArrayWrapper<ushort> rssi_acc { get; }
        
            public ArrayWrapper<byte> rcvd_dtn { get; }
        
            public RadioDbgStat(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
            {
                // Bit positions convert to bytes by dividing by 8: this array sits at byte 1 and
                // covers bytes 1 and 2, right after the flag byte.
                energy_channel_and_rssi = new ArrayWrapper<byte>(8 + bitIdx, underlying, new[] { 2 });
                // Starts at byte 3 and spans 16 bytes, so bytes 3 to 18; consecutively_rcvd at bit
                // 152 (byte 19) and mcl at bit 280 (byte 35) follow with 16 bytes each, ending at
                // byte 50.
                consecutively_lost = new ArrayWrapper<byte>(24 + bitIdx, underlying, new[] { 16 });
                consecutively_rcvd = new ArrayWrapper<byte>(152 + bitIdx, underlying, new[] { 16 });
                mcl = new ArrayWrapper<byte>(280 + bitIdx, underlying, new[] { 16 });
                // Starts at byte 52, not 51, leaving byte 51 unmapped so the ushort array begins
                // on an even offset; 16 ushorts fill bytes 52 to 83.
                rx_pkt_cnt = new ArrayWrapper<ushort>(416 + bitIdx, underlying, new[] { 16 });
                // Dimensions { 2, 16 } hold 32 ushorts, or 64 bytes, from byte 84 to 147.
                rssi_acc = new ArrayWrapper<ushort>(672 + bitIdx, underlying, new[] { 2, 16 });
                // Dimensions { 16, 8 } hold 128 bytes from byte 148 to 275, reaching the 276-byte
                // size.
                rcvd_dtn = new ArrayWrapper<byte>(1184 + bitIdx, underlying, new[] { 16, 8 });
            }
        
            public RadioDbgStat(byte[] data) : this(new Memory<byte>(data), 0)
            {
            }
        
            public RadioDbgStat () : this(new Memory<byte>(new byte[SizeBytes]), 0)
            {
            }
        
            public override string PrettyPrint(int indent = 0, bool hex = false)
            {
                string prefix = new string(' ', indent);
                var builder = new StringBuilder();
                // The flags are cast to byte for hex output; otherwise the enum's ToString form is
                // printed.
                builder.AppendFormat((prefix + "rf_raw_stat_available:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{(byte)rf_raw_stat_available:X2}" : rf_raw_stat_available);
                builder.AppendLine($"{prefix}energy_channel_and_rssi: # byte");
                builder.AppendLine($"{energy_channel_and_rssi.PrettyPrint(indent + 2, hex)}");
                builder.AppendLine($"{prefix}consecutively_lost: # byte");
                builder.AppendLine($"{consecutively_lost.PrettyPrint(indent + 2, hex)}");
                builder.AppendLine($"{prefix}consecutively_rcvd: # byte");
                builder.AppendLine($"{consecutively_rcvd.PrettyPrint(indent + 2, hex)}");
                builder.AppendLine($"{prefix}mcl: # byte");
                builder.AppendLine($"{mcl.PrettyPrint(indent + 2, hex)}");
                builder.AppendLine($"{prefix}rx_pkt_cnt: # ushort");
                builder.AppendLine($"{rx_pkt_cnt.PrettyPrint(indent + 2, hex)}");
                builder.AppendLine($"{prefix}rssi_acc: # ushort");
                builder.AppendLine($"{rssi_acc.PrettyPrint(indent + 2, hex)}");
                builder.AppendLine($"{prefix}rcvd_dtn: # byte");
                builder.AppendLine($"{rcvd_dtn.PrettyPrint(indent + 2, hex)}");
                return builder.ToString().Trim('\n');
            }
        }
    }
}
