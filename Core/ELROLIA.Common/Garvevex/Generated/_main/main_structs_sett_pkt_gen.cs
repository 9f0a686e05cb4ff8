/*
 * Maps fixed-size binary records, seven settings blocks and one further record, onto a shared byte
 * buffer through typed properties. Each class takes a Memory<byte> and a starting bit index.
 * Scalar properties read or write Underlying at BytePtr plus a fixed byte offset on every access,
 * and array members are ArrayWrapper instances built once in the constructor at bitIdx plus a bit
 * offset. No class keeps field values of its own, so two wrappers over the same memory read the
 * same bytes. Every settings record ends in a four-byte crc32 field. PrettyPrint turns a record
 * into aligned name, value and type-tag lines, nesting arrays two spaces deeper.
 */
using System;
using System.Buffers.Binary;
using System.Text;
using ELROLIA.Common.Dsg;
using ELROLIA.Common.Dsg.Generated._main;
using System.Runtime.CompilerServices;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;

namespace ELROLIA.Common.Garvevex.Generated._main {
    /// <summary>
    /// Forty-byte record whose fields are packed back to back from byte 0 to byte 39 with no gaps:
    /// scalars and four byte arrays interleaved, then crc32 last.
    /// </summary>
    public class Setting_General : StructWrapper {
        /// <summary>
        /// SizeBits and SizeBytes describe the same length: 0x140 bits / 8 = 40 = 0x28 bytes. A
        /// layout change needs both updated, together with the field offsets.
        /// </summary>
        public const int SizeBits = 0x140;
        public const int SizeBytes = 0x28;

        /// <summary>
        /// Reports the same SizeBytes constant to the base class, so the two lengths stay in step.
        /// </summary>
        protected override int SizeBytesLocal => SizeBytes;

        /// <summary>
        /// Signed
        /// </summary>
        public short tx_power_pa {
            // Each get and set goes to Underlying at the moment of the call; the class holds no
            // copy of the value, so a set is visible to any other view of the same bytes.
            get => Underlying.Get<short>(BytePtr + 0);
            set => Underlying.Set<short>(BytePtr + 0, value);
        }

        /// <summary>
        /// Signed
        /// </summary>
        public short tx_power_no_pa {
            get => Underlying.Get<short>(BytePtr + 2);
            set => Underlying.Set<short>(BytePtr + 2, value);
        }

        /// <summary>
        /// Unsigned 16 bit
        /// </summary>
        public COMM_FLAGS comm_flags {
            // The flags enum is stored as its raw ushort, and the casts in both directions let
            // combined or unnamed bit values round-trip unchanged.
            get => (COMM_FLAGS)Underlying.Get<ushort>(BytePtr + 4);
            set => Underlying.Set<ushort>(BytePtr + 4, (ushort)value);
        }

        /// <summary>
        /// Four-byte array view placed by the constructor at bytes 6 to 9, between comm_flags and
        /// antenna_mode.
        /// </summary>
        public ArrayWrapper<byte> channels { get; }

        /// <summary>
        /// Unsigned 8 bit
        /// </summary>
        public ANTENNA_SELECT antenna_mode {
            get => (ANTENNA_SELECT)Underlying.Get<byte>(BytePtr + 10);
            set => Underlying.Set<byte>(BytePtr + 10, (byte)value);
        }

        /// <summary>
        /// Unsigned 8 bit
        /// </summary>
        public RADIO_FRQ_AGILITY_MODE frq_agility_mode {
            get => (RADIO_FRQ_AGILITY_MODE)Underlying.Get<byte>(BytePtr + 11);
            set => Underlying.Set<byte>(BytePtr + 11, (byte)value);
        }

        /// <summary>
        /// Unsigned 8 bit
        /// </summary>
        public byte system_sync_index {
            // Plain byte fields index Underlying.Span directly, while the enum-typed byte fields
            // above go through Get<byte>. Both address BytePtr plus the same kind of byte offset.
            get => Underlying.Span[BytePtr + 12];
            set => Underlying.Span[BytePtr + 12] = value;
        }

        /// <summary>
        /// Unsigned 8 bit
        /// </summary>
        public byte system_sync_offset_ms {
            get => Underlying.Span[BytePtr + 13];
            set => Underlying.Span[BytePtr + 13] = value;
        }

        /// <summary>
        /// Six bytes at offsets 14 to 19, filling the space between system_sync_offset_ms and
        /// can0_mode.
        /// </summary>
        public ArrayWrapper<byte> radio_extra_reserve { get; }

        /// <summary>
        /// Unsigned 8 bit
        /// </summary>
        public CAN_INTERFACE_MODE can0_mode {
            get => (CAN_INTERFACE_MODE)Underlying.Get<byte>(BytePtr + 20);
            set => Underlying.Set<byte>(BytePtr + 20, (byte)value);
        }

        /// <summary>
        /// Unsigned 8 bit
        /// </summary>
        public CAN_INTERFACE_MODE can1_mode {
            get => (CAN_INTERFACE_MODE)Underlying.Get<byte>(BytePtr + 21);
            set => Underlying.Set<byte>(BytePtr + 21, (byte)value);
        }

        /// <summary>
        /// Six bytes at offsets 22 to 27, between can1_mode and warn_low_voltage.
        /// </summary>
        public ArrayWrapper<byte> can_extra_reserve { get; }

        /// <summary>
        /// Unsigned 8 bit
        /// </summary>
        public byte warn_low_voltage {
            get => Underlying.Span[BytePtr + 28];
            set => Underlying.Span[BytePtr + 28] = value;
        }

        /// <summary>
        /// Unsigned 8 bit
        /// </summary>
        public byte min_voltage {
            get => Underlying.Span[BytePtr + 29];
            set => Underlying.Span[BytePtr + 29] = value;
        }

        /// <summary>
        /// Unsigned 8 bit
        /// </summary>
        public byte warn_high_voltage {
            get => Underlying.Span[BytePtr + 30];
            set => Underlying.Span[BytePtr + 30] = value;
        }

        /// <summary>
        /// Unsigned 8 bit
        /// </summary>
        public byte max_voltage {
            get => Underlying.Span[BytePtr + 31];
            set => Underlying.Span[BytePtr + 31] = value;
        }

        /// <summary>
        /// Four bytes at offsets 32 to 35, directly before crc32.
        /// </summary>
        public ArrayWrapper<byte> voltage_reserve { get; }

        /// <summary>
        /// Unsigned 32 bit
        /// </summary>
        public uint crc32 {
            // Last four bytes of the record, offsets 36 to 39. Nothing in this class computes or
            // checks the value; it is read and written like any other field.
            get => Underlying.Get<uint>(BytePtr + 36);
            set => Underlying.Set<uint>(BytePtr + 36, value);
        }

        /// <summary>
        /// Array members are placed with bit offsets from bitIdx, while scalars use byte offsets
        /// from BytePtr. Each bit offset here is eight times the matching byte position: 0x30 bits
        /// is byte 6, just after comm_flags at bytes 4 to 5.
        /// </summary>
        public Setting_General(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) {
            channels = new ArrayWrapper<byte>(bitIdx + 0x30, underlying, 4);
            // 0x70 bits is byte 14, 0xb0 is byte 22 and 0x100 is byte 32; each starts right after
            // the last scalar before it.
            radio_extra_reserve = new ArrayWrapper<byte>(bitIdx + 0x70, underlying, 6);
            can_extra_reserve = new ArrayWrapper<byte>(bitIdx + 0xb0, underlying, 6);
            voltage_reserve = new ArrayWrapper<byte>(bitIdx + 0x100, underlying, 4);
        }

        /// <summary>
        /// new Memory&lt;byte&gt;(data) refers to the caller's array without copying it. Setters
        /// therefore change that array, and outside changes to it show up through the getters.
        /// </summary>
        public Setting_General(byte[] data) : this(new Memory<byte>(data), 0) {}
        /// <summary>
        /// Starts from a zero-filled 40-byte buffer owned by this instance, so every field reads as
        /// 0 until it is set.
        /// </summary>
        public Setting_General() : this(new Memory<byte>(new byte[SizeBytes]), 0) {}

        /// <summary>
        /// Emits one line per scalar field: the indented name padded to 40 characters, the value
        /// left-aligned in 30 characters, then a # tag naming the stored type. hex switches numbers
        /// to fixed-width uppercase hexadecimal.
        /// </summary>
        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            var i = new string(' ', indent);
            var sb = new StringBuilder();
            
            // The pad width here is SizeBytes, which is 40, the same width the other records use.
            // PadRight never truncates, so an indent that pushes a long label past 40 shifts that
            // line's value column right.
            sb.AppendFormat((i + "tx_power_pa:").PadRight(SizeBytes) + "{0,-30} # i16" + "\n", hex ? $"0x{tx_power_pa:X4}" : tx_power_pa);
            // A negative short prints as its two's-complement bits in hex mode: -1 gives 0xFFFF,
            // while decimal mode gives -1.
            sb.AppendFormat((i + "tx_power_no_pa:").PadRight(SizeBytes) + "{0,-30} # i16" + "\n", hex ? $"0x{tx_power_no_pa:X4}" : tx_power_no_pa);
            // For hex, enums are cast to their stored integer type so the raw number is shown. In
            // decimal mode the enum object itself is passed, which prints its member name, or the
            // number when no member matches.
            sb.AppendFormat((i + "comm_flags:").PadRight(SizeBytes) + "{0,-30} # u16" + "\n", hex ? $"0x{(ushort)comm_flags:X4}" : comm_flags);
            // An array gets a header line of its own, then ArrayWrapper.PrettyPrint output at
            // indent + 2 on the following lines.
            sb.AppendLine($"{i}channels: # byte");
            sb.AppendLine($"{channels.PrettyPrint(indent+2, hex)}");
            sb.AppendFormat((i + "antenna_mode:").PadRight(SizeBytes) + "{0,-30} # u8" + "\n", hex ? $"0x{(byte)antenna_mode:X2}" : antenna_mode);
            sb.AppendFormat((i + "frq_agility_mode:").PadRight(SizeBytes) + "{0,-30} # u8" + "\n", hex ? $"0x{(byte)frq_agility_mode:X2}" : frq_agility_mode);
            sb.AppendFormat((i + "system_sync_index:").PadRight(SizeBytes) + "{0,-30} # u8" + "\n", hex ? $"0x{system_sync_index:X2}" : system_sync_index);
            sb.AppendFormat((i + "system_sync_offset_ms:").PadRight(SizeBytes) + "{0,-30} # u8" + "\n", hex ? $"0x{system_sync_offset_ms:X2}" : system_sync_offset_ms);
            sb.AppendLine($"{i}radio_extra_reserve: # byte");
            sb.AppendLine($"{radio_extra_reserve.PrettyPrint(indent+2, hex)}");
            sb.AppendFormat((i + "can0_mode:").PadRight(SizeBytes) + "{0,-30} # u8" + "\n", hex ? $"0x{(byte)can0_mode:X2}" : can0_mode);
            sb.AppendFormat((i + "can1_mode:").PadRight(SizeBytes) + "{0,-30} # u8" + "\n", hex ? $"0x{(byte)can1_mode:X2}" : can1_mode);
            sb.AppendLine($"{i}can_extra_reserve: # byte");
            sb.AppendLine($"{can_extra_reserve.PrettyPrint(indent+2, hex)}");
            sb.AppendFormat((i + "warn_low_voltage:").PadRight(SizeBytes) + "{0,-30} # u8" + "\n", hex ? $"0x{warn_low_voltage:X2}" : warn_low_voltage);
            sb.AppendFormat((i + "min_voltage:").PadRight(SizeBytes) + "{0,-30} # u8" + "\n", hex ? $"0x{min_voltage:X2}" : min_voltage);
            sb.AppendFormat((i + "warn_high_voltage:").PadRight(SizeBytes) + "{0,-30} # u8" + "\n", hex ? $"0x{warn_high_voltage:X2}" : warn_high_voltage);
            sb.AppendFormat((i + "max_voltage:").PadRight(SizeBytes) + "{0,-30} # u8" + "\n", hex ? $"0x{max_voltage:X2}" : max_voltage);
            sb.AppendLine($"{i}voltage_reserve: # byte");
            sb.AppendLine($"{voltage_reserve.PrettyPrint(indent+2, hex)}");
            sb.AppendFormat((i + "crc32:").PadRight(SizeBytes) + "{0,-30} # u32" + "\n", hex ? $"0x{crc32:X8}" : crc32);
            // Trim('\n') strips the newline after the crc32 line, so the text ends on its last
            // field.
            return sb.ToString().Trim('\n');
        }
    }

    /// <summary>
    /// Eight-byte record with three one-byte fields at offsets 0 to 2 and crc32 at 4 to 7. Byte 3
    /// has no accessor and is not printed.
    /// </summary>
    public class Setting_MemCardAndLogging : StructWrapper {
        public const int SizeBits = 0x40;
        public const int SizeBytes = 0x8;

        /// <summary>
        /// Written as the literal 0x8 rather than SizeBytes, so both must be changed together if
        /// the layout grows.
        /// </summary>
        protected override int SizeBytesLocal => 0x8;

        /// <summary>
        /// Unsigned 8 bit
        /// </summary>
        public MEM_CARD_FLAGS mem_card_flags {
            get => (MEM_CARD_FLAGS)Underlying.Get<byte>(BytePtr + 0);
            set => Underlying.Set<byte>(BytePtr + 0, (byte)value);
        }

        /// <summary>
        /// Unsigned 8 bit
        /// </summary>
        public LOG_LEVEL log_threshold_mem_card {
            // Both log thresholds use the LOG_LEVEL enum but are independent bytes, at offsets 1
            // and 2.
            get => (LOG_LEVEL)Underlying.Get<byte>(BytePtr + 1);
            set => Underlying.Set<byte>(BytePtr + 1, (byte)value);
        }

        /// <summary>
        /// Unsigned 8 bit
        /// </summary>
        public LOG_LEVEL log_threshold_ram {
            get => (LOG_LEVEL)Underlying.Get<byte>(BytePtr + 2);
            set => Underlying.Set<byte>(BytePtr + 2, (byte)value);
        }

        /// <summary>
        /// Unsigned 32 bit
        /// </summary>
        public uint crc32 {
            get => Underlying.Get<uint>(BytePtr + 4);
            set => Underlying.Set<uint>(BytePtr + 4, value);
        }

        public Setting_MemCardAndLogging(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) {}

        public Setting_MemCardAndLogging(byte[] data) : this(new Memory<byte>(data), 0) {}
        public Setting_MemCardAndLogging() : this(new Memory<byte>(new byte[SizeBytes]), 0) {}

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            var i = new string(' ', indent);
            var sb = new StringBuilder();
            
            // 64 / 8 * 5 is integer arithmetic giving 40, the same label width the other records
            // use.
            sb.AppendFormat((i + "mem_card_flags:").PadRight(64 / 8 * 5) + "{0,-30} # u8" + "\n", hex ? $"0x{(byte)mem_card_flags:X2}" : mem_card_flags);
            sb.AppendFormat((i + "log_threshold_mem_card:").PadRight(64 / 8 * 5) + "{0,-30} # u8" + "\n", hex ? $"0x{(byte)log_threshold_mem_card:X2}" : log_threshold_mem_card);
            sb.AppendFormat((i + "log_threshold_ram:").PadRight(64 / 8 * 5) + "{0,-30} # u8" + "\n", hex ? $"0x{(byte)log_threshold_ram:X2}" : log_threshold_ram);
            sb.AppendFormat((i + "crc32:").PadRight(64 / 8 * 5) + "{0,-30} # u32" + "\n", hex ? $"0x{crc32:X8}" : crc32);
            return sb.ToString().Trim('\n');
        }
    }

    /// <summary>
    /// Twelve-byte record: two 32-bit values at offsets 0 and 4, then crc32 at 8.
    /// </summary>
    public class Setting_Passwords : StructWrapper {
        public const int SizeBits = 0x60;
        public const int SizeBytes = 0xc;

        protected override int SizeBytesLocal => SizeBytes;

        /// <summary>
        /// Unsigned 32 bit
        /// </summary>
        public uint write_password {
            get => Underlying.Get<uint>(BytePtr + 0);
            set => Underlying.Set<uint>(BytePtr + 0, value);
        }

        /// <summary>
        /// Unsigned 32 bit
        /// </summary>
        public uint read_password {
            get => Underlying.Get<uint>(BytePtr + 4);
            set => Underlying.Set<uint>(BytePtr + 4, value);
        }

        /// <summary>
        /// Unsigned 32 bit
        /// </summary>
        public uint crc32 {
            get => Underlying.Get<uint>(BytePtr + 8);
            set => Underlying.Set<uint>(BytePtr + 8, value);
        }

        public Setting_Passwords(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) {}

        public Setting_Passwords(byte[] data) : this(new Memory<byte>(data), 0) {}
        public Setting_Passwords() : this(new Memory<byte>(new byte[SizeBytes]), 0) {}


        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            var i = new string(' ', indent);
            var sb = new StringBuilder();
            
            // Both values print as unsigned decimals, or as eight hex digits in hex mode, so 255
            // shows as 0x000000FF.
            sb.AppendFormat((i + "write_password:").PadRight(40) + "{0,-30} # u32" + "\n", hex ? $"0x{write_password:X8}" : write_password);
            sb.AppendFormat((i + "read_password:").PadRight(40) + "{0,-30} # u32" + "\n", hex ? $"0x{read_password:X8}" : read_password);
            sb.AppendFormat((i + "crc32:").PadRight(40) + "{0,-30} # u32" + "\n", hex ? $"0x{crc32:X8}" : crc32);
            return sb.ToString().Trim('\n');
        }
    }

    /// <summary>
    /// Twelve-byte record: mode at bytes 0 to 1, single bytes at 2 and 3, sessionCookie at 4 to 5,
    /// bytes 6 and 7 without an accessor, then crc32 at 8 to 11.
    /// </summary>
    public class Setting_RadioCETest : StructWrapper {
        public const int SizeBits = 0x60;
        public const int SizeBytes = 0xc;

        protected override int SizeBytesLocal => SizeBytes;

        /// <summary>
        /// Unsigned 16 bit
        /// </summary>
        public CETESTMODE mode {
            // Held as a ushort, so any 16-bit value can be stored, including values CETESTMODE has
            // no member for.
            get => (CETESTMODE)Underlying.Get<ushort>(BytePtr + 0);
            set => Underlying.Set<ushort>(BytePtr + 0, (ushort)value);
        }

        /// <summary>
        /// Unsigned 8 bit
        /// </summary>
        public byte appendBytes {
            get => Underlying.Span[BytePtr + 2];
            set => Underlying.Span[BytePtr + 2] = value;
        }

        /// <summary>
        /// Unsigned 8 bit
        /// </summary>
        public byte interval {
            get => Underlying.Span[BytePtr + 3];
            set => Underlying.Span[BytePtr + 3] = value;
        }

        /// <summary>
        /// Unsigned 16 bit
        /// </summary>
        public ushort sessionCookie {
            get => Underlying.Get<ushort>(BytePtr + 4);
            set => Underlying.Set<ushort>(BytePtr + 4, value);
        }

        /// <summary>
        /// Unsigned 32 bit
        /// </summary>
        public uint crc32 {
            get => Underlying.Get<uint>(BytePtr + 8);
            set => Underlying.Set<uint>(BytePtr + 8, value);
        }

        public Setting_RadioCETest(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) {}

        public Setting_RadioCETest(byte[] data) : this(new Memory<byte>(data), 0) {}
        public Setting_RadioCETest() : this(new Memory<byte>(new byte[SizeBytes]), 0) {}


        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            var i = new string(' ', indent);
            var sb = new StringBuilder();
            
            // mode is cast to ushort to get four hex digits; decimal mode prints the enum name
            // instead.
            sb.AppendFormat((i + "mode:").PadRight(40) + "{0,-30} # u16" + "\n", hex ? $"0x{(ushort)mode:X4}" : mode);
            sb.AppendFormat((i + "appendBytes:").PadRight(40) + "{0,-30} # u8" + "\n", hex ? $"0x{appendBytes:X2}" : appendBytes);
            sb.AppendFormat((i + "interval:").PadRight(40) + "{0,-30} # u8" + "\n", hex ? $"0x{interval:X2}" : interval);
            sb.AppendFormat((i + "sessionCookie:").PadRight(40) + "{0,-30} # u16" + "\n", hex ? $"0x{sessionCookie:X4}" : sessionCookie);
            sb.AppendFormat((i + "crc32:").PadRight(40) + "{0,-30} # u32" + "\n", hex ? $"0x{crc32:X8}" : crc32);
            return sb.ToString().Trim('\n');
        }
    }

    /// <summary>
    /// Sixty-eight-byte record: sixteen uint entries filling bytes 0 to 63, then crc32 at 0x40 to
    /// 0x43.
    /// </summary>
    public class Setting_SerialNumbers : StructWrapper {
        public const int SizeBits = 0x220;
        public const int SizeBytes = 0x44;

        protected override int SizeBytesLocal => SizeBytes;

        /// <summary>
        /// Created in the constructor at bitIdx itself, the record's first byte, with 16 elements.
        /// </summary>
        public ArrayWrapper<uint> serial_numbers { get; }

        /// <summary>
        /// Unsigned 32 bit
        /// </summary>
        public uint crc32 {
            // 0x40 = 16 entries × 4 bytes, the first byte after serial_numbers.
            get => Underlying.Get<uint>(BytePtr + 0x40);
            set => Underlying.Set<uint>(BytePtr + 0x40, value);
        }

        public Setting_SerialNumbers(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) {
            serial_numbers = new ArrayWrapper<uint>(bitIdx, underlying, 16);
        }

        public Setting_SerialNumbers(byte[] data) : this(new Memory<byte>(data), 0) {}
        public Setting_SerialNumbers() : this(new Memory<byte>(new byte[SizeBytes]), 0) {}

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            var i = new string(' ', indent);
            var sb = new StringBuilder();
            
            // Only crc32 gets an aligned name/value line; the array is printed as a header
            // followed by a nested block.
            sb.AppendLine($"{i}serial_numbers: # uint");
            sb.AppendLine($"{serial_numbers.PrettyPrint(indent+2, hex)}");
            sb.AppendFormat((i + "crc32:").PadRight(40) + "{0,-30} # u32" + "\n", hex ? $"0x{crc32:X8}" : crc32);
            return sb.ToString().Trim('\n');
        }
    }

    /// <summary>
    /// Twenty-four-byte record: three ushorts at 0 to 5, ushorts at 6 and 8, a uint at 0xc, a
    /// ushort at 0x10 and crc32 at 0x14. Bytes 10 to 11 and 0x12 to 0x13 have no accessor.
    /// </summary>
    public class Setting_SioSettings : StructWrapper {
        public const int SizeBits = 0xc0;
        public const int SizeBytes = 0x18;

        protected override int SizeBytesLocal => SizeBytes;

        /// <summary>
        /// Three-element ushort array at the start of the record, bytes 0 to 5, built at bitIdx
        /// with no added offset.
        /// </summary>
        public ArrayWrapper<ushort> currentMax { get; }

        /// <summary>
        /// Unsigned 16 bit
        /// </summary>
        public ushort detectedShortCircuitCounterLimit {
            get => Underlying.Get<ushort>(BytePtr + 6);
            set => Underlying.Set<ushort>(BytePtr + 6, value);
        }

        /// <summary>
        /// Unsigned 16 bit
        /// </summary>
        public ushort currentImmediatelyOff {
            get => Underlying.Get<ushort>(BytePtr + 8);
            set => Underlying.Set<ushort>(BytePtr + 8, value);
        }

        /// <summary>
        /// Unsigned 32 bit
        /// </summary>
        public uint currentEnergeMax {
            // Four-byte value at 0xc to 0xf. Its offset is a multiple of four, and the bytes 10 to
            // 11 before it are not exposed.
            get => Underlying.Get<uint>(BytePtr + 0xc);
            set => Underlying.Set<uint>(BytePtr + 0xc, value);
        }

        /// <summary>
        /// Unsigned 16 bit
        /// </summary>
        public ushort enableOverTimeMaxMs {
            get => Underlying.Get<ushort>(BytePtr + 0x10);
            set => Underlying.Set<ushort>(BytePtr + 0x10, value);
        }

        /// <summary>
        /// Unsigned 32 bit
        /// </summary>
        public uint crc32 {
            get => Underlying.Get<uint>(BytePtr + 0x14);
            set => Underlying.Set<uint>(BytePtr + 0x14, value);
        }

        public Setting_SioSettings(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) {
            currentMax = new ArrayWrapper<ushort>(bitIdx, underlying, 3);
        }

        public Setting_SioSettings(byte[] data) : this(new Memory<byte>(data), 0) {}
        public Setting_SioSettings() : this(new Memory<byte>(new byte[SizeBytes]), 0) {}

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            var i = new string(' ', indent);
            var sb = new StringBuilder();
            
            sb.AppendLine($"{i}currentMax: # ushort");
            sb.AppendLine($"{currentMax.PrettyPrint(indent+2, hex)}");
            // "detectedShortCircuitCounterLimit:" is 33 characters, so with an indent above 7 it
            // overflows the 40-column pad and its value moves right.
            sb.AppendFormat((i + "detectedShortCircuitCounterLimit:").PadRight(40) + "{0,-30} # u16" + "\n", hex ? $"0x{detectedShortCircuitCounterLimit:X4}" : detectedShortCircuitCounterLimit);
            sb.AppendFormat((i + "currentImmediatelyOff:").PadRight(40) + "{0,-30} # u16" + "\n", hex ? $"0x{currentImmediatelyOff:X4}" : currentImmediatelyOff);
            sb.AppendFormat((i + "currentEnergeMax:").PadRight(40) + "{0,-30} # u32" + "\n", hex ? $"0x{currentEnergeMax:X8}" : currentEnergeMax);
            sb.AppendFormat((i + "enableOverTimeMaxMs:").PadRight(40) + "{0,-30} # u16" + "\n", hex ? $"0x{enableOverTimeMaxMs:X4}" : enableOverTimeMaxMs);
            sb.AppendFormat((i + "crc32:").PadRight(40) + "{0,-30} # u32" + "\n", hex ? $"0x{crc32:X8}" : crc32);
            return sb.ToString().Trim('\n');
        }
    }

    /// <summary>
    /// Seventy-six-byte record: an enum byte at 0, bytes 1 to 3 without an accessor, three
    /// fixed-point ints at 4, 8 and 0xc, fourteen more ints at 0x10 to 0x47, and crc32 at 0x48.
    /// </summary>
    public class Setting_VrefSettings : StructWrapper {
        public const int SizeBits = 0x260;
        public const int SizeBytes = 0x4c;

        protected override int SizeBytesLocal => SizeBytes;

        /// <summary>
        /// Unsigned 8 bit
        /// </summary>
        public REFERENCESRC cpuReferencesSrc {
            get => (REFERENCESRC)Underlying.Get<byte>(BytePtr + 0);
            set => Underlying.Set<byte>(BytePtr + 0, (byte)value);
        }

        /// <summary>
        /// Signed fixedpoint 8.24
        /// </summary>
        public int cpu1FixVol {
            // Stored raw as a 32-bit int in 8.24 form, where the real value is the int divided by
            // 2^24. So 1.0 is 16777216 (0x01000000) and -0.5 is -8388608; no conversion happens
            // here.
            get => Underlying.Get<int>(BytePtr + 4);
            set => Underlying.Set<int>(BytePtr + 4, value);
        }

        /// <summary>
        /// Signed fixedpoint 8.24
        /// </summary>
        public int sioPowerComFactor {
            get => Underlying.Get<int>(BytePtr + 8);
            set => Underlying.Set<int>(BytePtr + 8, value);
        }

        /// <summary>
        /// Signed fixedpoint 8.24
        /// </summary>
        public int plus12VComFactor {
            get => Underlying.Get<int>(BytePtr + 0xc);
            set => Underlying.Set<int>(BytePtr + 0xc, value);
        }

        /// <summary>
        /// Fourteen ints, 56 bytes, from byte 0x10 to 0x47, directly after plus12VComFactor.
        /// </summary>
        public ArrayWrapper<int> sioComFactor { get; }

        /// <summary>
        /// Unsigned 32 bit
        /// </summary>
        public uint crc32 {
            // 0x48 = 16 + 14 × 4 = 72, the first byte past sioComFactor.
            get => Underlying.Get<uint>(BytePtr + 0x48);
            set => Underlying.Set<uint>(BytePtr + 0x48, value);
        }

        public Setting_VrefSettings(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) {
            // 0x80 bits is byte 16 (0x10), right after plus12VComFactor at 0xc to 0xf.
            sioComFactor = new ArrayWrapper<int>(bitIdx + 0x80, underlying, 14);
        }

        public Setting_VrefSettings(byte[] data) : this(new Memory<byte>(data), 0) {}
        public Setting_VrefSettings() : this(new Memory<byte>(new byte[SizeBytes]), 0) {}

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            var i = new string(' ', indent);
            var sb = new StringBuilder();
            
            sb.AppendFormat((i + "cpuReferencesSrc:").PadRight(40) + "{0,-30} # u8" + "\n", hex ? $"0x{(byte)cpuReferencesSrc:X2}" : cpuReferencesSrc);
            // Fixed-point fields print as their raw int, not as a fraction. Hex mode shows all 32
            // bits, so -1 becomes 0xFFFFFFFF.
            sb.AppendFormat((i + "cpu1FixVol:").PadRight(40) + "{0,-30} # fp0824" + "\n", hex ? $"0x{cpu1FixVol:X8}" : cpu1FixVol);
            sb.AppendFormat((i + "sioPowerComFactor:").PadRight(40) + "{0,-30} # fp0824" + "\n", hex ? $"0x{sioPowerComFactor:X8}" : sioPowerComFactor);
            sb.AppendFormat((i + "plus12VComFactor:").PadRight(40) + "{0,-30} # fp0824" + "\n", hex ? $"0x{plus12VComFactor:X8}" : plus12VComFactor);
            sb.AppendLine($"{i}sioComFactor: # int");
            sb.AppendLine($"{sioComFactor.PrettyPrint(indent+2, hex)}");
            sb.AppendFormat((i + "crc32:").PadRight(40) + "{0,-30} # u32" + "\n", hex ? $"0x{crc32:X8}" : crc32);
            return sb.ToString().Trim('\n');
        }
    }

    /// <summary>
    /// Twelve-byte record: four single bytes at 0 to 3 and two uints at 4 and 8. Unlike the
    /// settings records above, it has no crc32 field.
    /// </summary>
    public class AnlgErrorCPU1 : StructWrapper {
        public const int SizeBits = 0x60;
        public const int SizeBytes = 0xc;

        protected override int SizeBytesLocal => SizeBytes;

        /// <summary>
        /// Unsigned 8 bit
        /// </summary>
        public byte pin {
            get => Underlying.Span[BytePtr + 0];
            set => Underlying.Span[BytePtr + 0] = value;
        }

        /// <summary>
        /// Unsigned 8 bit
        /// </summary>
        public byte src {
            get => Underlying.Span[BytePtr + 1];
            set => Underlying.Span[BytePtr + 1] = value;
        }

        /// <summary>
        /// Unsigned 8 bit
        /// </summary>
        public byte extra1 {
            get => Underlying.Span[BytePtr + 2];
            set => Underlying.Span[BytePtr + 2] = value;
        }

        /// <summary>
        /// Unsigned 8 bit
        /// </summary>
        public byte extra2 {
            get => Underlying.Span[BytePtr + 3];
            set => Underlying.Span[BytePtr + 3] = value;
        }

        /// <summary>
        /// Unsigned 32 bit
        /// </summary>
        public uint info1 {
            get => Underlying.Get<uint>(BytePtr + 4);
            set => Underlying.Set<uint>(BytePtr + 4, value);
        }

        /// <summary>
        /// Unsigned 32 bit
        /// </summary>
        public uint info2 {
            get => Underlying.Get<uint>(BytePtr + 8);
            set => Underlying.Set<uint>(BytePtr + 8, value);
        }

        /// <summary>
        /// Scalar-only record, so the constructor passes straight to the base with nothing else to
        /// build; the other records without arrays do the same.
        /// </summary>
        public AnlgErrorCPU1(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) {}

        public AnlgErrorCPU1(byte[] data) : this(new Memory<byte>(data), 0) {}
        public AnlgErrorCPU1() : this(new Memory<byte>(new byte[SizeBytes]), 0) {}


        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            var i = new string(' ', indent);
            var sb = new StringBuilder();
            
            // Same 40/30 column layout as the settings records. All six fields are plain numbers,
            // so hex mode uses two digits for the bytes and eight for the uints.
            sb.AppendFormat((i + "pin:").PadRight(40) + "{0,-30} # u8" + "\n", hex ? $"0x{pin:X2}" : pin);
            sb.AppendFormat((i + "src:").PadRight(40) + "{0,-30} # u8" + "\n", hex ? $"0x{src:X2}" : src);
            sb.AppendFormat((i + "extra1:").PadRight(40) + "{0,-30} # u8" + "\n", hex ? $"0x{extra1:X2}" : extra1);
            sb.AppendFormat((i + "extra2:").PadRight(40) + "{0,-30} # u8" + "\n", hex ? $"0x{extra2:X2}" : extra2);
            sb.AppendFormat((i + "info1:").PadRight(40) + "{0,-30} # u32" + "\n", hex ? $"0x{info1:X8}" : info1);
            sb.AppendFormat((i + "info2:").PadRight(40) + "{0,-30} # u32" + "\n", hex ? $"0x{info2:X8}" : info2);
            return sb.ToString().Trim('\n');
        }
    }
}
