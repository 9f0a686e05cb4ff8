/*
 * Maps a 960-byte block as five nested wrappers (comm_cpu1to2, comm_cpu2to1 and three memory-group
 * sets), then debug and timing counters, IO pin words, a 16-entry IO status array and a redundancy
 * error word. Nested wrappers get the parent's Memory plus a bit offset, while scalar properties
 * read at BytePtr plus a byte offset, so every accessor works directly on the caller's buffer.
 * PrettyPrint emits indented "name: value # type" lines and recurses into each nested wrapper.
 */
using ELROLIA.Common.Dsg;
using ELROLIA.Common.Dsg.Generated._main;
using ELROLIA.Common.Util;
using ByteArrayExtensions = Util.ByteArrayExtensions;
using System;
using System.Text;

#nullable disable

namespace ELROLIA.Common.Dsg.Generated._main
{
    public class MemMapCPUCommon2 : StructWrapper
    {
        public const int SizeBits = 7680;
        public const int SizeBytes = 960;
        protected override int SizeBytesLocal { get; } = SizeBytes;
        public C2C_SignalsFromCPU1 comm_cpu1to2 { get; }
        public C2C_SignalsFromCPU2 comm_cpu2to1 { get; }
        public MemgroupSetRadioSafe radio_mems { get; }
        public MemgroupSetSimpleCANSafe simplecan_mems { get; }
        public MemgroupSetBlackChannelSafe gbc_mems { get; }
        public uint general_dbg_var
        {
            // Byte 928 is bit 7424, just past gbc_mems, which starts at bit 5600 (byte 700) and so
            // spans 228 bytes.
            get => ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 928);
            set => ByteArrayExtensions.Set<uint>(Underlying, BytePtr + 928, value);
        }
        public uint radio_synced_ms
        {
            get => ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 932);
            set => ByteArrayExtensions.Set<uint>(Underlying, BytePtr + 932, value);
        }
        public ushort io_pin_off_on
        {
            get => ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 936);
            set => ByteArrayExtensions.Set<ushort>(Underlying, BytePtr + 936, value);
        }
        public ushort io_pin_error
        {
            get => ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 938);
            set => ByteArrayExtensions.Set<ushort>(Underlying, BytePtr + 938, value);
        }
        /// <summary>
        /// Starts at bit 7520 (byte 940); since io_redundancy_err sits at byte 956, the 16 entries
        /// occupy 16 bytes.
        /// </summary>
        public ArrayWrapper<IO_INDICATION_STATUS> io_pin_state { get; }
        public ushort io_redundancy_err
        {
            get => ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 956);
            set => ByteArrayExtensions.Set<ushort>(Underlying, BytePtr + 956, value);
        }
        public MemMapCPUCommon2(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            // Offsets are in bits: 192 is byte 24, 384 is byte 48, 1440 is byte 180 and 5600 is
            // byte 700; each child's extent ends where the next one begins.
            comm_cpu1to2 = new C2C_SignalsFromCPU1(underlying, bitIdx +0 );
            comm_cpu2to1 = new C2C_SignalsFromCPU2(underlying, bitIdx +192 );
            radio_mems = new MemgroupSetRadioSafe(underlying, bitIdx +384 );
            simplecan_mems = new MemgroupSetSimpleCANSafe(underlying, bitIdx +1440 );
            gbc_mems = new MemgroupSetBlackChannelSafe(underlying, bitIdx +5600 );
            io_pin_state = new ArrayWrapper<IO_INDICATION_STATUS>(bitIdx + 7520, underlying, [16]);
        }

        /// <summary>
        /// AsMemory wraps the array without copying, so setters write into the caller's array; this
        /// constructor does not check the array's length.
        /// </summary>
        public MemMapCPUCommon2(byte[] data) : this(data.AsMemory(), 0) { }
        public MemMapCPUCommon2() : this(new byte[SizeBytes]) { }

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            var indentString = new string(' ', indent);
            var sb = new StringBuilder();
            sb.AppendLine($"{indentString}comm_cpu1to2: # C2C_SignalsFromCPU1");
            sb.AppendLine($"{comm_cpu1to2.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{indentString}comm_cpu2to1: # C2C_SignalsFromCPU2");
            sb.AppendLine($"{comm_cpu2to1.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{indentString}radio_mems: # MemgroupSetRadioSafe");
            sb.AppendLine($"{radio_mems.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{indentString}simplecan_mems: # MemgroupSetSimpleCANSafe");
            sb.AppendLine($"{simplecan_mems.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{indentString}gbc_mems: # MemgroupSetBlackChannelSafe");
            sb.AppendLine($"{gbc_mems.PrettyPrint(indent + 2, hex)}");
            // Each scalar line pads the label to 40 characters, left-aligns the value in 30 and
            // appends its type tag; with hex set, a u32 of 255 prints as 0x000000FF and a u16 of
            // 255 as 0x00FF.
            sb.AppendFormat($"{indentString}general_dbg_var:".PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{general_dbg_var:X8}" : general_dbg_var);
            sb.AppendFormat($"{indentString}radio_synced_ms:".PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{radio_synced_ms:X8}" : radio_synced_ms);
            sb.AppendFormat($"{indentString}io_pin_off_on:".PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{io_pin_off_on:X4}" : io_pin_off_on);
            sb.AppendFormat($"{indentString}io_pin_error:".PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{io_pin_error:X4}" : io_pin_error);
            sb.AppendLine($"{indentString}io_pin_state: # IO_INDICATION_STATUS");
            sb.AppendLine($"{io_pin_state.PrettyPrint(indent + 2, hex)}");
            sb.AppendFormat($"{indentString}io_redundancy_err:".PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{io_redundancy_err:X4}" : io_redundancy_err);
            // Trim('\n') drops '\n' at both ends, so a parent's AppendLine around this output adds
            // no blank line.
            return sb.ToString().Trim('\n');
        }
    }
}
