// Auto-generated from Common/DataModel/main.dsg.yaml by DsgCodegen v2.5.914 @ 2026-04-25 04:28:15 UTC
// DO NOT EDIT - Changes will be overwritten
#nullable disable warnings
using System;
using System.Text;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;
namespace ELROLIA.Common.Dsg.Generated._main
{
    public class LogicConfigParameters : StructWrapper
    {
        public const int SizeBits = 5312;
        public const int SizeBytes = 664;
        protected override int   SizeBytesLocal => SizeBytes;
        public byte num_normal_nodes { get => Underlying.Get<byte>(BytePtr + 0); set => Underlying.Set<byte>(BytePtr + 0, value); }
        public byte num_repeater_nodes { get => Underlying.Get<byte>(BytePtr + 1); set => Underlying.Set<byte>(BytePtr + 1, value); }
        public byte num_listener_cfgs { get => Underlying.Get<byte>(BytePtr + 2); set => Underlying.Set<byte>(BytePtr + 2, value); }
        public byte num_radio_nodes { get => Underlying.Get<byte>(BytePtr + 3); set => Underlying.Set<byte>(BytePtr + 3, value); }
        public byte my_node_gui_nr { get => Underlying.Get<byte>(BytePtr + 4); set => Underlying.Set<byte>(BytePtr + 4, value); }
        public byte my_node_idx { get => Underlying.Get<byte>(BytePtr + 5); set => Underlying.Set<byte>(BytePtr + 5, value); }
        public byte slottime_ms { get => Underlying.Get<byte>(BytePtr + 6); set => Underlying.Set<byte>(BytePtr + 6, value); }
        public byte silent_slot_ms { get => Underlying.Get<byte>(BytePtr + 7); set => Underlying.Set<byte>(BytePtr + 7, value); }
        public byte radio_packet_len { get => Underlying.Get<byte>(BytePtr + 8); set => Underlying.Set<byte>(BytePtr + 8, value); }
        public RADIO_PKT_MAIN_TYPE radio_type { get => (RADIO_PKT_MAIN_TYPE)Underlying.Get<byte>(BytePtr + 9); set => Underlying.Set<byte>(BytePtr + 9, (byte)value); }
        public ushort frame_ms { get => Underlying.Get<ushort>(BytePtr + 10); set => Underlying.Set<ushort>(BytePtr + 10, value); }
        public ArrayWrapper<byte> pkt_flag_rotate {get;}
        public ushort radio_tx_time_ms { get => Underlying.Get<ushort>(BytePtr + 18); set => Underlying.Set<ushort>(BytePtr + 18, value); }
        public ushort master_distance_max_value { get => Underlying.Get<ushort>(BytePtr + 20); set => Underlying.Set<ushort>(BytePtr + 20, value); }
        public ushort master_distance_stop_tx { get => Underlying.Get<ushort>(BytePtr + 22); set => Underlying.Set<ushort>(BytePtr + 22, value); }
        public MemTMOs ms_tmo_safe {get;}
        public ushort allow_direct_repeat { get => Underlying.Get<ushort>(BytePtr + 60); set => Underlying.Set<ushort>(BytePtr + 60, value); }
        public ushort allow_all_repeat { get => Underlying.Get<ushort>(BytePtr + 62); set => Underlying.Set<ushort>(BytePtr + 62, value); }
        public ushort rpt_dly_break_point { get => Underlying.Get<ushort>(BytePtr + 64); set => Underlying.Set<ushort>(BytePtr + 64, value); }
        public ushort rpt_dly_hi_offset_rx { get => Underlying.Get<ushort>(BytePtr + 66); set => Underlying.Set<ushort>(BytePtr + 66, value); }
        public ushort rpt_dly_hi_offset_tx { get => Underlying.Get<ushort>(BytePtr + 68); set => Underlying.Set<ushort>(BytePtr + 68, value); }
        public byte rpt_dly_hi_shift { get => Underlying.Get<byte>(BytePtr + 70); set => Underlying.Set<byte>(BytePtr + 70, value); }
        public byte rpt_dly_low_offset_rx { get => Underlying.Get<byte>(BytePtr + 71); set => Underlying.Set<byte>(BytePtr + 71, value); }
        public byte rpt_dly_low_offset_tx { get => Underlying.Get<byte>(BytePtr + 72); set => Underlying.Set<byte>(BytePtr + 72, value); }
        public byte rpt_dly_low_shift { get => Underlying.Get<byte>(BytePtr + 73); set => Underlying.Set<byte>(BytePtr + 73, value); }
        public byte pad1 { get => Underlying.Get<byte>(BytePtr + 74); set => Underlying.Set<byte>(BytePtr + 74, value); }
        public byte beam_period_mask { get => Underlying.Get<byte>(BytePtr + 75); set => Underlying.Set<byte>(BytePtr + 75, value); }
        public ArrayWrapper<uint> simplecan_memgroup_hashes {get;}
        public SimpleCanConfig simplecan {get;}
        public RadioCanConfig radiocan {get;}
        public byte num_qlogs { get => Underlying.Get<byte>(BytePtr + 408); set => Underlying.Set<byte>(BytePtr + 408, value); }
        public byte total_num_mem_groups { get => Underlying.Get<byte>(BytePtr + 409); set => Underlying.Set<byte>(BytePtr + 409, value); }
        public ushort my_mem_groups { get => Underlying.Get<ushort>(BytePtr + 410); set => Underlying.Set<ushort>(BytePtr + 410, value); }
        public MemoryNonsafeInSafeArea mem_non_safe_masks {get;}
        public ArrayWrapper<byte> hash_from_project {get;}
        public DISPLAY_CONNECTOR_MODE display_connector_mode { get => (DISPLAY_CONNECTOR_MODE)Underlying.Get<byte>(BytePtr + 656); set => Underlying.Set<byte>(BytePtr + 656, (byte)value); }
        public byte gbc_bcast_time_range { get => Underlying.Get<byte>(BytePtr + 657); set => Underlying.Set<byte>(BytePtr + 657, value); }
        public ushort gbc_type { get => Underlying.Get<ushort>(BytePtr + 658); set => Underlying.Set<ushort>(BytePtr + 658, value); }
        public int qlogs { get => Underlying.Get<int>(BytePtr + 660); set => Underlying.Set<int>(BytePtr + 660, value); }
        public LogicConfigParameters(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) {
            pkt_flag_rotate = new ArrayWrapper<byte>(96 + bitIdx, underlying, new[] { 6 });
            ms_tmo_safe = new MemTMOs(underlying, 192 + bitIdx);
            simplecan_memgroup_hashes = new ArrayWrapper<uint>(608 + bitIdx, underlying, new[] { 64 });
            simplecan = new SimpleCanConfig(underlying, 2656 + bitIdx);
            radiocan = new RadioCanConfig(underlying, 3232 + bitIdx);
            mem_non_safe_masks = new MemoryNonsafeInSafeArea(underlying, 3296 + bitIdx);
            hash_from_project = new ArrayWrapper<byte>(5088 + bitIdx, underlying, new[] { 20 });
        }
        public LogicConfigParameters(byte[] data) : this(new Memory<byte>(data), 0) {}
        public LogicConfigParameters() : this(new Memory<byte>(new byte[SizeBytes]), 0) {}
        public override string PrettyPrint(int indent = 0, bool hex = false) {
            var p = new string(' ', indent);
            var sb = new StringBuilder();
            sb.AppendFormat((p + "num_normal_nodes:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{num_normal_nodes:X2}" : num_normal_nodes);
            sb.AppendFormat((p + "num_repeater_nodes:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{num_repeater_nodes:X2}" : num_repeater_nodes);
            sb.AppendFormat((p + "num_listener_cfgs:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{num_listener_cfgs:X2}" : num_listener_cfgs);
            sb.AppendFormat((p + "num_radio_nodes:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{num_radio_nodes:X2}" : num_radio_nodes);
            sb.AppendFormat((p + "my_node_gui_nr:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{my_node_gui_nr:X2}" : my_node_gui_nr);
            sb.AppendFormat((p + "my_node_idx:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{my_node_idx:X2}" : my_node_idx);
            sb.AppendFormat((p + "slottime_ms:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{slottime_ms:X2}" : slottime_ms);
            sb.AppendFormat((p + "silent_slot_ms:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{silent_slot_ms:X2}" : silent_slot_ms);
            sb.AppendFormat((p + "radio_packet_len:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{radio_packet_len:X2}" : radio_packet_len);
            sb.AppendFormat((p + "radio_type:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{(byte)radio_type:X2}" : radio_type);
            sb.AppendFormat((p + "frame_ms:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{frame_ms:X4}" : frame_ms);
            sb.AppendLine($"{p}pkt_flag_rotate: # byte");
            sb.AppendLine($"{pkt_flag_rotate.PrettyPrint(indent + 2, hex)}");
            sb.AppendFormat((p + "radio_tx_time_ms:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{radio_tx_time_ms:X4}" : radio_tx_time_ms);
            sb.AppendFormat((p + "master_distance_max_value:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{master_distance_max_value:X4}" : master_distance_max_value);
            sb.AppendFormat((p + "master_distance_stop_tx:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{master_distance_stop_tx:X4}" : master_distance_stop_tx);
            sb.AppendLine($"{p}ms_tmo_safe: # MemTMOs");
            sb.AppendLine($"{ms_tmo_safe.PrettyPrint(indent + 2, hex)}");
            sb.AppendFormat((p + "allow_direct_repeat:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{allow_direct_repeat:X4}" : allow_direct_repeat);
            sb.AppendFormat((p + "allow_all_repeat:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{allow_all_repeat:X4}" : allow_all_repeat);
            sb.AppendFormat((p + "rpt_dly_break_point:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{rpt_dly_break_point:X4}" : rpt_dly_break_point);
            sb.AppendFormat((p + "rpt_dly_hi_offset_rx:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{rpt_dly_hi_offset_rx:X4}" : rpt_dly_hi_offset_rx);
            sb.AppendFormat((p + "rpt_dly_hi_offset_tx:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{rpt_dly_hi_offset_tx:X4}" : rpt_dly_hi_offset_tx);
            sb.AppendFormat((p + "rpt_dly_hi_shift:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{rpt_dly_hi_shift:X2}" : rpt_dly_hi_shift);
            sb.AppendFormat((p + "rpt_dly_low_offset_rx:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{rpt_dly_low_offset_rx:X2}" : rpt_dly_low_offset_rx);
            sb.AppendFormat((p + "rpt_dly_low_offset_tx:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{rpt_dly_low_offset_tx:X2}" : rpt_dly_low_offset_tx);
            sb.AppendFormat((p + "rpt_dly_low_shift:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{rpt_dly_low_shift:X2}" : rpt_dly_low_shift);
            sb.AppendFormat((p + "pad1:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{pad1:X2}" : pad1);
            sb.AppendFormat((p + "beam_period_mask:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{beam_period_mask:X2}" : beam_period_mask);
            sb.AppendLine($"{p}simplecan_memgroup_hashes: # uint");
            sb.AppendLine($"{simplecan_memgroup_hashes.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{p}simplecan: # SimpleCanConfig");
            sb.AppendLine($"{simplecan.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{p}radiocan: # RadioCanConfig");
            sb.AppendLine($"{radiocan.PrettyPrint(indent + 2, hex)}");
            sb.AppendFormat((p + "num_qlogs:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{num_qlogs:X2}" : num_qlogs);
            sb.AppendFormat((p + "total_num_mem_groups:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{total_num_mem_groups:X2}" : total_num_mem_groups);
            sb.AppendFormat((p + "my_mem_groups:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{my_mem_groups:X4}" : my_mem_groups);
            sb.AppendLine($"{p}mem_non_safe_masks: # MemoryNonsafeInSafeArea");
            sb.AppendLine($"{mem_non_safe_masks.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{p}hash_from_project: # byte");
            sb.AppendLine($"{hash_from_project.PrettyPrint(indent + 2, hex)}");
            sb.AppendFormat((p + "display_connector_mode:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{(byte)display_connector_mode:X2}" : display_connector_mode);
            sb.AppendFormat((p + "gbc_bcast_time_range:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{gbc_bcast_time_range:X2}" : gbc_bcast_time_range);
            sb.AppendFormat((p + "gbc_type:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{gbc_type:X4}" : gbc_type);
            sb.AppendFormat((p + "qlogs:").PadRight(40) + "{0,-30} # ptr32\n", hex ? $"0x{qlogs:X8}" : qlogs);
            return sb.ToString().Trim('\n');
        }
    }
}
