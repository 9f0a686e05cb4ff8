/*
 * Maps a 9736-byte CPU1 memory image onto typed accessors without copying it. Scalar fields are
 * properties that read and write the shared Memory<byte> at a fixed byte offset from BytePtr.
 * Nested structures and arrays are wrapper objects created once in the constructor at fixed bit
 * offsets from bitIdx, so every view aliases the same buffer. PrettyPrint walks the fields in
 * layout order. It formats scalars in aligned columns and passes nested blocks to their own
 * PrettyPrint with two more spaces of indent.
 */
using System;
using System.Text;
using ELROLIA.Common.Dsg;
using ELROLIA.Common.Dsg.Generated;
using ELROLIA.Common.Dsg.Generated._main;
using ELROLIA.Common;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;

namespace ELROLIA.Common.Garvevex.Generated._main
{
    public class MemoryMapCPU1 : StructWrapper
    {
        /// <summary>
        /// SizeBits is SizeBytes times 8 (9736 × 8 = 77888), and FatalErrorStack places its next
        /// map at exactly bit 77888.
        /// </summary>
        public const int SizeBits = 77888;
        public const int SizeBytes = 9736;

        protected override int SizeBytesLocal => SizeBytes;

        public StartupInfo startup_info { get; }
        public MEMMAP_CPU_Common common { get; }
        /// <summary>
        /// The value is stored as a raw u16 at byte 16 and cast to ERROR on read, so a number with
        /// no named ERROR member still comes back as a numeric enum value. The setter writes
        /// through a UInt16 cast.
        /// </summary>
        public ERROR fatal_error_code
        {
            get => (ERROR)Underlying.Get<UInt16>(BytePtr + 16);
            set => Underlying.Set<UInt16>(BytePtr + 16, (UInt16)value);
        }
        public FatalErrorInfoNew fatal { get; }
        public InfoFromFTickToNrmlTick info_from_ftick_to_nrmltick { get; }
        public IDCodes id_codes { get; }
        public UIDisplay display { get; }
        /// <summary>
        /// id_code and id_code_inv occupy bytes 180–187, directly before cpu1_fw_info at bit 1504
        /// (byte 188). The display wrapper starts at bit 1184 (byte 148), so it can span at most
        /// the 32 bytes up to byte 180.
        /// </summary>
        public UInt32 id_code
        {
            get => Underlying.Get<UInt32>(BytePtr + 180);
            set => Underlying.Set<UInt32>(BytePtr + 180, value);
        }
        public UInt32 id_code_inv
        {
            get => Underlying.Get<UInt32>(BytePtr + 184);
            set => Underlying.Set<UInt32>(BytePtr + 184, value);
        }
        /// <summary>
        /// The two FirmwareVersionInfo views are 32 bits apart (bits 1504 and 1536), and
        /// logic_header_addr_if_ok follows at byte 196, so each instance covers at most four bytes.
        /// </summary>
        public FirmwareVersionInfo cpu1_fw_info { get; }
        public FirmwareVersionInfo cpu2_fw_info { get; }
        public UInt32 logic_header_addr_if_ok
        {
            get => Underlying.Get<UInt32>(BytePtr + 196);
            set => Underlying.Set<UInt32>(BytePtr + 196, value);
        }
        public UInt32 logic_memmap_addr_if_ok
        {
            get => Underlying.Get<UInt32>(BytePtr + 200);
            set => Underlying.Set<UInt32>(BytePtr + 200, value);
        }
        public byte _old_pd_ok
        {
            get => Underlying.Span[BytePtr + 204];
            set => Underlying.Span[BytePtr + 204] = value;
        }
        public byte logic_header_ok
        {
            get => Underlying.Span[BytePtr + 205];
            set => Underlying.Span[BytePtr + 205] = value;
        }
        public byte _old_prg_flash_ok
        {
            get => Underlying.Span[BytePtr + 206];
            set => Underlying.Span[BytePtr + 206] = value;
        }
        /// <summary>
        /// The pattern is one byte at offset 207. The getter casts any stored byte to
        /// LED_BLINK_PATTERN, and the setter narrows the enum with a byte cast.
        /// </summary>
        public LED_BLINK_PATTERN led_override
        {
            get => (LED_BLINK_PATTERN)Underlying.Get<byte>(BytePtr + 207);
            set => Underlying.Set<byte>(BytePtr + 207, (byte)value);
        }
        /// <summary>
        /// led_override_timeout at byte 208 and radio_synchronzied_ms at byte 212 fill the space up
        /// to runtime_params at bit 1728, which is byte 216.
        /// </summary>
        public UInt32 led_override_timeout
        {
            get => Underlying.Get<UInt32>(BytePtr + 208);
            set => Underlying.Set<UInt32>(BytePtr + 208, value);
        }
        public UInt32 radio_synchronzied_ms
        {
            get => Underlying.Get<UInt32>(BytePtr + 212);
            set => Underlying.Set<UInt32>(BytePtr + 212, value);
        }
        public RuntimeParameters runtime_params { get; }
        public ArrayWrapper<UInt16> raw_adc_mux_vals { get; }
        public byte pack_cnt
        {
            get => Underlying.Span[BytePtr + 296];
            set => Underlying.Span[BytePtr + 296] = value;
        }
        public Int16 c2c_sent_received_diff
        {
            get => Underlying.Get<Int16>(BytePtr + 298);
            set => Underlying.Set<Int16>(BytePtr + 298, value);
        }
        public UInt16 c2c_received_packets
        {
            get => Underlying.Get<UInt16>(BytePtr + 300);
            set => Underlying.Set<UInt16>(BytePtr + 300, value);
        }
        public UInt16 c2c_sent_packets
        {
            get => Underlying.Get<UInt16>(BytePtr + 302);
            set => Underlying.Set<UInt16>(BytePtr + 302, value);
        }
        public C2C_CPU1DirectPayload c2c_to_cpu2_payload { get; }
        public C2C_CPU2DirectPayload c2c_from_cpu2_payload { get; }
        public C2C_Info_CPU1 c2cInfo { get; }
        public IrqTiming irqTiming { get; }
        public IrqTimingNew slow_tick_timing { get; }
        public C2C_Debug c2c_info_dbg { get; }
        public SioMatch sioStatus_sioMatch { get; }
        public Crash crash { get; }
        public RadioDataCPU1 radio_data { get; }
        public GlobalMainState main_state { get; }
        public FastInterrupt_ firq { get; }
        public AnlgVals anlg { get; }
        public OldDebug old_dbg { get; }
        public RlyCheck rel_check { get; }
        public CanRadioDbgDataInstanceUnion0 comm_dbg_data0 { get; }
        /// <summary>
        /// pad1 at byte 4488 and comm_dbg_data_me_ptr at byte 4492 lie between comm_dbg_data0 (bit
        /// 26080, byte 3260) and can (bit 35968, byte 4496), so comm_dbg_data0 can span at most
        /// 1228 bytes.
        /// </summary>
        public UInt32 pad1
        {
            get => Underlying.Get<UInt32>(BytePtr + 4488);
            set => Underlying.Set<UInt32>(BytePtr + 4488, value);
        }
        /// <summary>
        /// The value is printed with a ptr32 tag but read as a signed Int32, so an address at or
        /// above 0x80000000 shows as negative in decimal output. In hex mode, X8 prints its raw
        /// bits.
        /// </summary>
        public Int32 comm_dbg_data_me_ptr
        {
            get => Underlying.Get<Int32>(BytePtr + 4492);
            set => Underlying.Set<Int32>(BytePtr + 4492, value);
        }
        public CAN_States can { get; }
        public SimpleCAN_State sc_state { get; }
        public RadioMisc_State radio_misc_state { get; }
        /// <summary>
        /// packet_crc_xor_data covers bytes 5456–5459 and ends exactly where gen_black_channels
        /// starts at bit 43680 (byte 5460).
        /// </summary>
        public UInt32 packet_crc_xor_data
        {
            get => Underlying.Get<UInt32>(BytePtr + 5456);
            set => Underlying.Set<UInt32>(BytePtr + 5456, value);
        }
        public GeneralBlackChannels gen_black_channels { get; }
        public UInt32 bootloader_current_timeout
        {
            // The three u32 fields at bytes 7268–7279 run up to dbg at bit 58240 (byte 7280). This
            // bounds gen_black_channels to the 1808 bytes from 5460 to 7268.
            get => Underlying.Get<UInt32>(BytePtr + 7268);
            set => Underlying.Set<UInt32>(BytePtr + 7268, value);
        }
        public UInt32 bootloader_set_timeout_ms
        {
            get => Underlying.Get<UInt32>(BytePtr + 7272);
            set => Underlying.Set<UInt32>(BytePtr + 7272, value);
        }
        public UInt32 qlog_missed_msgs
        {
            get => Underlying.Get<UInt32>(BytePtr + 7276);
            set => Underlying.Set<UInt32>(BytePtr + 7276, value);
        }
        public CPU1DebugInfo dbg { get; }
        public CPU1CommDebugInfo comm_dbg { get; }
        public CPU1ErrorInfo err_info { get; }
        public ArrayWrapper<byte> pad2 { get; }
        public CPU2MemMapToBeTransferred cpu2transfer { get; }
        public ConfigMemMapCPU2 cpu2logic { get; }
        public UInt32 random_val_1kHz
        {
            get => Underlying.Get<UInt32>(BytePtr + 9508);
            set => Underlying.Set<UInt32>(BytePtr + 9508, value);
        }
        public StateMachines sms { get; }
        public AlmostConstant alconst { get; }


        /// <summary>
        /// Every child wrapper receives the same underlying memory plus this struct's bitIdx, so a
        /// MemoryMapCPU1 placed at a non-zero bit offset shifts all its children with it. The bit
        /// offsets here must agree with the byte offsets that the scalar properties add to BytePtr.
        /// </summary>
        public MemoryMapCPU1(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            startup_info = new StartupInfo(underlying, bitIdx + 0);
            common = new MEMMAP_CPU_Common(underlying, bitIdx + 64);
            // fatal_error_code sits at byte 16 (bit 128) and fatal starts at bit 160 (byte 20), so
            // no field here covers bytes 18 and 19. common, at bit 64, can span at most the 8
            // bytes before byte 16.
            fatal = new FatalErrorInfoNew(underlying, bitIdx + 160);
            info_from_ftick_to_nrmltick = new InfoFromFTickToNrmlTick(underlying, bitIdx + 544);
            id_codes = new IDCodes(underlying, bitIdx + 576);
            display = new UIDisplay(underlying, bitIdx + 1184);
            cpu1_fw_info = new FirmwareVersionInfo(underlying, bitIdx + 1504);
            cpu2_fw_info = new FirmwareVersionInfo(underlying, bitIdx + 1536);
            runtime_params = new RuntimeParameters(underlying, bitIdx + 1728);
            // ArrayWrapper takes the bit offset first, then the buffer, then the element count.
            // Here 16 UInt16 values from bit 2112 cover 256 bits and end at bit 2368 (byte 296),
            // where pack_cnt lives.
            raw_adc_mux_vals = new ArrayWrapper<UInt16>(bitIdx + 2112, underlying, 16);
            c2c_to_cpu2_payload = new C2C_CPU1DirectPayload(underlying, bitIdx + 2432);
            c2c_from_cpu2_payload = new C2C_CPU2DirectPayload(underlying, bitIdx + 2528);
            c2cInfo = new C2C_Info_CPU1(underlying, bitIdx + 2880);
            irqTiming = new IrqTiming(underlying, bitIdx + 4320);
            slow_tick_timing = new IrqTimingNew(underlying, bitIdx + 4896);
            c2c_info_dbg = new C2C_Debug(underlying, bitIdx + 5056);
            sioStatus_sioMatch = new SioMatch(underlying, bitIdx + 5088);
            crash = new Crash(underlying, bitIdx + 5152);
            radio_data = new RadioDataCPU1(underlying, bitIdx + 5696);
            main_state = new GlobalMainState(underlying, bitIdx + 8352);
            firq = new FastInterrupt_(underlying, bitIdx + 8448);
            anlg = new AnlgVals(underlying, bitIdx + 9248);
            old_dbg = new OldDebug(underlying, bitIdx + 9376);
            rel_check = new RlyCheck(underlying, bitIdx + 26016);
            comm_dbg_data0 = new CanRadioDbgDataInstanceUnion0(underlying, bitIdx + 26080);
            can = new CAN_States(underlying, bitIdx + 35968);
            sc_state = new SimpleCAN_State(underlying, bitIdx + 37184);
            radio_misc_state = new RadioMisc_State(underlying, bitIdx + 41984);
            gen_black_channels = new GeneralBlackChannels(underlying, bitIdx + 43680);
            dbg = new CPU1DebugInfo(underlying, bitIdx + 58240);
            comm_dbg = new CPU1CommDebugInfo(underlying, bitIdx + 58784);
            err_info = new CPU1ErrorInfo(underlying, bitIdx + 63680);
            // pad2 is a 4-byte array from bit 63744 (byte 7968). It ends at bit 63776, where
            // cpu2transfer begins, and it is printed like any other field.
            pad2 = new ArrayWrapper<byte>(bitIdx + 63744, underlying, 4);
            cpu2transfer = new CPU2MemMapToBeTransferred(underlying, bitIdx + 63776);
            // The embedded CPU2 logic map starts at bit 67104, and sms starts 8992 bits later.
            // That is the same span FatalErrorStack leaves after its own ConfigMemMapCPU2.
            cpu2logic = new ConfigMemMapCPU2(underlying, bitIdx + 67104);
            sms = new StateMachines(underlying, bitIdx + 76096);
            // alconst is the last child; 77888 − 76224 leaves 1664 bits (208 bytes) up to
            // SizeBits.
            alconst = new AlmostConstant(underlying, bitIdx + 76224);
        }
        /// <summary>
        /// Wraps the caller's array without copying, starting at bit 0, so every setter writes
        /// straight into data.
        /// </summary>
        public MemoryMapCPU1(byte[] data) : this(new Memory<byte>(data), 0) { }
        /// <summary>
        /// Allocates a zero-filled SizeBytes buffer, so every scalar reads 0 and every enum field
        /// reads its zero value until set.
        /// </summary>
        public MemoryMapCPU1() : this(new Memory<byte>(new byte[SizeBytes]), 0) { }

        /// <summary>
        /// Each scalar line is the name padded to 40 columns, then the value left-aligned in 30
        /// columns, then a '# type' tag. Each nested wrapper gets a 'name: # Type' header with its
        /// own output indented two more spaces. The hex flag is passed down, so the whole tree
        /// switches format together.
        /// </summary>
        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            var pad = new string(' ', indent);
            var sb = new StringBuilder();
            sb.AppendLine($"{pad}startup_info: # StartupInfo");
            sb.AppendLine($"{startup_info.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{pad}common: # MEMMAP_CPU_Common");
            sb.AppendLine($"{common.PrettyPrint(indent + 2, hex)}");
            // In hex mode the enum is cast back to UInt16 so that X4 prints the raw code.
            // Otherwise the boxed enum prints its member name, or the number when no member
            // matches.
            sb.AppendFormat((pad + "fatal_error_code:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{((UInt16)fatal_error_code):X4}" : (object)fatal_error_code);
            sb.AppendLine($"{pad}fatal: # FatalErrorInfoNew");
            sb.AppendLine($"{fatal.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{pad}info_from_ftick_to_nrmltick: # InfoFromFTickToNrmlTick");
            sb.AppendLine($"{info_from_ftick_to_nrmltick.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{pad}id_codes: # IDCodes");
            sb.AppendLine($"{id_codes.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{pad}display: # UIDisplay");
            sb.AppendLine($"{display.PrettyPrint(indent + 2, hex)}");
            // For id_code = 255, hex mode yields 0x000000FF and decimal mode yields 255, each
            // left-aligned in 30 characters after the 40-column name.
            sb.AppendFormat((pad + "id_code:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{id_code:X8}" : (object)id_code);
            sb.AppendFormat((pad + "id_code_inv:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{id_code_inv:X8}" : (object)id_code_inv);
            sb.AppendLine($"{pad}cpu1_fw_info: # FirmwareVersionInfo");
            sb.AppendLine($"{cpu1_fw_info.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{pad}cpu2_fw_info: # FirmwareVersionInfo");
            sb.AppendLine($"{cpu2_fw_info.PrettyPrint(indent + 2, hex)}");
            sb.AppendFormat((pad + "logic_header_addr_if_ok:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{logic_header_addr_if_ok:X8}" : (object)logic_header_addr_if_ok);
            sb.AppendFormat((pad + "logic_memmap_addr_if_ok:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{logic_memmap_addr_if_ok:X8}" : (object)logic_memmap_addr_if_ok);
            sb.AppendFormat((pad + "_old_pd_ok:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{_old_pd_ok:X2}" : (object)_old_pd_ok);
            sb.AppendFormat((pad + "logic_header_ok:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{logic_header_ok:X2}" : (object)logic_header_ok);
            sb.AppendFormat((pad + "_old_prg_flash_ok:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{_old_prg_flash_ok:X2}" : (object)_old_prg_flash_ok);
            // As with fatal_error_code, hex mode casts the enum back to byte so that X2 shows the
            // stored value.
            sb.AppendFormat((pad + "led_override:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{((byte)led_override):X2}" : (object)led_override);
            sb.AppendFormat((pad + "led_override_timeout:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{led_override_timeout:X8}" : (object)led_override_timeout);
            sb.AppendFormat((pad + "radio_synchronzied_ms:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{radio_synchronzied_ms:X8}" : (object)radio_synchronzied_ms);
            sb.AppendLine($"{pad}runtime_params: # RuntimeParameters");
            sb.AppendLine($"{runtime_params.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{pad}raw_adc_mux_vals: # ushort");
            sb.AppendLine($"{raw_adc_mux_vals.PrettyPrint(indent + 2, hex)}");
            sb.AppendFormat((pad + "pack_cnt:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{pack_cnt:X2}" : (object)pack_cnt);
            // For a negative Int16 such as -2, X4 prints the two's-complement bits as 0xFFFE,
            // while decimal mode prints -2.
            sb.AppendFormat((pad + "c2c_sent_received_diff:").PadRight(40) + "{0,-30} # i16\n", hex ? $"0x{c2c_sent_received_diff:X4}" : (object)c2c_sent_received_diff);
            sb.AppendFormat((pad + "c2c_received_packets:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{c2c_received_packets:X4}" : (object)c2c_received_packets);
            sb.AppendFormat((pad + "c2c_sent_packets:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{c2c_sent_packets:X4}" : (object)c2c_sent_packets);
            sb.AppendLine($"{pad}c2c_to_cpu2_payload: # C2C_CPU1DirectPayload");
            sb.AppendLine($"{c2c_to_cpu2_payload.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{pad}c2c_from_cpu2_payload: # C2C_CPU2DirectPayload");
            sb.AppendLine($"{c2c_from_cpu2_payload.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{pad}c2cInfo: # C2C_Info_CPU1");
            sb.AppendLine($"{c2cInfo.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{pad}irqTiming: # IrqTiming");
            sb.AppendLine($"{irqTiming.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{pad}slow_tick_timing: # IrqTimingNew");
            sb.AppendLine($"{slow_tick_timing.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{pad}c2c_info_dbg: # C2C_Debug");
            sb.AppendLine($"{c2c_info_dbg.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{pad}sioStatus_sioMatch: # SioMatch");
            sb.AppendLine($"{sioStatus_sioMatch.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{pad}crash: # Crash");
            sb.AppendLine($"{crash.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{pad}radio_data: # RadioDataCPU1");
            sb.AppendLine($"{radio_data.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{pad}main_state: # GlobalMainState");
            sb.AppendLine($"{main_state.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{pad}firq: # FastInterrupt_");
            sb.AppendLine($"{firq.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{pad}anlg: # AnlgVals");
            sb.AppendLine($"{anlg.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{pad}old_dbg: # OldDebug");
            sb.AppendLine($"{old_dbg.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{pad}rel_check: # RlyCheck");
            sb.AppendLine($"{rel_check.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{pad}comm_dbg_data0: # CanRadioDbgDataInstanceUnion0");
            sb.AppendLine($"{comm_dbg_data0.PrettyPrint(indent + 2, hex)}");
            sb.AppendFormat((pad + "pad1:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{pad1:X8}" : (object)pad1);
            sb.AppendFormat((pad + "comm_dbg_data_me_ptr:").PadRight(40) + "{0,-30} # ptr32\n", hex ? $"0x{comm_dbg_data_me_ptr:X8}" : (object)comm_dbg_data_me_ptr);
            sb.AppendLine($"{pad}can: # CAN_States");
            sb.AppendLine($"{can.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{pad}sc_state: # SimpleCAN_State");
            sb.AppendLine($"{sc_state.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{pad}radio_misc_state: # RadioMisc_State");
            sb.AppendLine($"{radio_misc_state.PrettyPrint(indent + 2, hex)}");
            sb.AppendFormat((pad + "packet_crc_xor_data:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{packet_crc_xor_data:X8}" : (object)packet_crc_xor_data);
            sb.AppendLine($"{pad}gen_black_channels: # GeneralBlackChannels");
            sb.AppendLine($"{gen_black_channels.PrettyPrint(indent + 2, hex)}");
            sb.AppendFormat((pad + "bootloader_current_timeout:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{bootloader_current_timeout:X8}" : (object)bootloader_current_timeout);
            sb.AppendFormat((pad + "bootloader_set_timeout_ms:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{bootloader_set_timeout_ms:X8}" : (object)bootloader_set_timeout_ms);
            sb.AppendFormat((pad + "qlog_missed_msgs:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{qlog_missed_msgs:X8}" : (object)qlog_missed_msgs);
            sb.AppendLine($"{pad}dbg: # CPU1DebugInfo");
            sb.AppendLine($"{dbg.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{pad}comm_dbg: # CPU1CommDebugInfo");
            sb.AppendLine($"{comm_dbg.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{pad}err_info: # CPU1ErrorInfo");
            sb.AppendLine($"{err_info.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{pad}pad2: # byte");
            sb.AppendLine($"{pad2.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{pad}cpu2transfer: # CPU2MemMapToBeTransferred");
            sb.AppendLine($"{cpu2transfer.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{pad}cpu2logic: # ConfigMemMapCPU2");
            sb.AppendLine($"{cpu2logic.PrettyPrint(indent + 2, hex)}");
            sb.AppendFormat((pad + "random_val_1kHz:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{random_val_1kHz:X8}" : (object)random_val_1kHz);
            sb.AppendLine($"{pad}sms: # StateMachines");
            sb.AppendLine($"{sms.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{pad}alconst: # AlmostConstant");
            sb.AppendLine($"{alconst.PrettyPrint(indent + 2, hex)}");
            // Newline characters are trimmed from both ends because each caller wraps this text in
            // its own AppendLine.
            return sb.ToString().Trim('\n');
        }
    }
}
