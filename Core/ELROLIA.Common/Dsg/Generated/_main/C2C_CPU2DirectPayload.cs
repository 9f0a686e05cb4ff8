/*
 * Lays out a 44-byte record over a shared buffer. Scalar fields are read at fixed byte offsets
 * from BytePtr, and array fields are ArrayWrapper views created once in the constructor. The
 * scalars hold a 32-bit flags enum, a CRC seed, several single-byte counters and status values,
 * and a signed init-stage enum. The arrays cover two groups of ushort readings, a uint log and
 * trailing padding. The wrapper and its array views share one buffer, and PrettyPrint nests each
 * array's own output two spaces deeper than the scalar lines.
 */
using System;
using System.Text;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;

namespace ELROLIA.Common.Dsg.Generated._main
{
    public class C2C_CPU2DirectPayload : StructWrapper
    {
        /************ Size ************/

        public const int SizeBits = sizeof(byte) * 8 * 44;
        /// <summary>
        /// 44 bytes: 4 for flags, 4 + 4 for the ADC arrays, 4 for the seed, 4 single bytes, 2 for
        /// rfClk, 2 more bytes, 16 for qlog, 1 for the init state and 3 of padding.
        /// </summary>
        public const int SizeBytes = sizeof(byte) * 44;
        protected override int SizeBytesLocal => C2C_CPU2DirectPayload.SizeBytes;

        /************ Fields ************/


        public C2C_FLAGS2TO1 cpu2_flags
        {
            // The field is read as a uint and cast to C2C_FLAGS2TO1. The setter stores the enum's
            // value back as a uint at offset 0.
            get => (C2C_FLAGS2TO1) Underlying.Get<uint>(BytePtr + 0);
            set => Underlying.Set<uint>(BytePtr + 0, (uint) value);
        }

        /// <summary>
        /// Assigned only in the constructor and with no setter, so this view stays fixed on bytes
        /// 4–7 of the buffer.
        /// </summary>
        public ArrayWrapper<ushort> raw_adc0_07 { get; }

        public ArrayWrapper<ushort> raw_adc8_15 { get; }

        /// <summary>
        /// Byte offset 12 follows the two 4-byte ADC arrays at offsets 4 and 8.
        /// </summary>
        public uint simplecan_crc_seed
        {
            get => Underlying.Get<uint>(BytePtr + 12);
            set => Underlying.Set<uint>(BytePtr + 12, value);
        }

        public byte simplecan_flags
        {
            get => Underlying.Span[BytePtr + 16];
            set => Underlying.Span[BytePtr + 16] = value;
        }

        public byte tick_counter_cpu2_low8
        {
            get => Underlying.Span[BytePtr + 17];
            set => Underlying.Span[BytePtr + 17] = value;
        }

        public byte ioVoltageType
        {
            get => Underlying.Span[BytePtr + 18];
            set => Underlying.Span[BytePtr + 18] = value;
        }

        public byte packCnt
        {
            get => Underlying.Span[BytePtr + 19];
            set => Underlying.Span[BytePtr + 19] = value;
        }

        /// <summary>
        /// Offset 20 is the first 2-byte field after the four single bytes at 16–19.
        /// </summary>
        public ushort rfClk
        {
            get => Underlying.Get<ushort>(BytePtr + 20);
            set => Underlying.Set<ushort>(BytePtr + 20, value);
        }

        public byte returnedTimeStamp
        {
            get => Underlying.Span[BytePtr + 22];
            set => Underlying.Span[BytePtr + 22] = value;
        }

        public byte fatal_error
        {
            get => Underlying.Span[BytePtr + 23];
            set => Underlying.Span[BytePtr + 23] = value;
        }

        /// <summary>
        /// Covers bytes 24–39, filling the gap between fatal_error at 23 and logic_init_state at
        /// 40.
        /// </summary>
        public ArrayWrapper<uint> qlog { get; }

        public INIT_STAGE_C2C_LOGIC logic_init_state
        {
            // Stored as a signed byte, so the enum read back can be negative. The setter keeps
            // only the low 8 bits of the enum value.
            get => (INIT_STAGE_C2C_LOGIC) Underlying.Get<sbyte>(BytePtr + 40);
            set => Underlying.Set<sbyte>(BytePtr + 40, (sbyte) value);
        }

        /// <summary>
        /// Bytes 41–43 bring the total to SizeBytes, 44.
        /// </summary>
        public ArrayWrapper<byte> pad { get; }

        /************ Struct Decoding ************/

        public C2C_CPU2DirectPayload(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            // Arrays are placed by bit offset plus this wrapper's bitIdx, while scalars use
            // BytePtr. 32 bits is byte 4, 64 is byte 8, 192 is byte 24 and 328 is byte 41. The
            // last argument matches the layout as an element count: two ushorts fill bytes 4–7
            // before the next array at byte 8.
            raw_adc0_07 = new ArrayWrapper<ushort>(32 + bitIdx, underlying, 2);
            raw_adc8_15 = new ArrayWrapper<ushort>(64 + bitIdx, underlying, 2);
            qlog = new ArrayWrapper<uint>(192 + bitIdx, underlying, 4);
            pad = new ArrayWrapper<byte>(328 + bitIdx, underlying, 3);
        }

        /// <summary>
        /// Wraps the caller's array at bit 0 without copying. The array views built by the chained
        /// constructor point into that same array.
        /// </summary>
        public C2C_CPU2DirectPayload(byte[] data) : this(new Memory<byte>(data), 0)
        {
        }

        public C2C_CPU2DirectPayload() : this(new byte[C2C_CPU2DirectPayload.SizeBytes])
        {
        }

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            var prefix = new string(' ', indent);
            var sb = new StringBuilder();
            // The enum is cast to uint for eight-digit hex; otherwise it prints through its own
            // ToString.
            sb.AppendFormat((prefix + "cpu2_flags:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{(uint)this.cpu2_flags:X8}" : (object)this.cpu2_flags);
            // Each array field gets a header line naming its element type, followed by the array's
            // own PrettyPrint two spaces deeper.
            sb.AppendLine($"{prefix}{("raw_adc0_07")}: # {("ushort")}");
            sb.AppendLine($"{this.raw_adc0_07.PrettyPrint(indent + 2, hex)}");
            sb.AppendLine($"{prefix}{("raw_adc8_15")}: # {("ushort")}");
            sb.AppendLine($"{this.raw_adc8_15.PrettyPrint(indent + 2, hex)}");
            sb.AppendFormat((prefix + "simplecan_crc_seed:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{this.simplecan_crc_seed:X8}" : (object)this.simplecan_crc_seed);
            sb.AppendFormat((prefix + "simplecan_flags:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{this.simplecan_flags:X2}" : (object)this.simplecan_flags);
            sb.AppendFormat((prefix + "tick_counter_cpu2_low8:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{this.tick_counter_cpu2_low8:X2}" : (object)this.tick_counter_cpu2_low8);
            sb.AppendFormat((prefix + "ioVoltageType:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{this.ioVoltageType:X2}" : (object)this.ioVoltageType);
            sb.AppendFormat((prefix + "packCnt:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{this.packCnt:X2}" : (object)this.packCnt);
            sb.AppendFormat((prefix + "rfClk:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{this.rfClk:X4}" : (object)this.rfClk);
            sb.AppendFormat((prefix + "returnedTimeStamp:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{this.returnedTimeStamp:X2}" : (object)this.returnedTimeStamp);
            sb.AppendFormat((prefix + "fatal_error:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{this.fatal_error:X2}" : (object)this.fatal_error);
            sb.AppendLine($"{prefix}{("qlog")}: # {("uint")}");
            sb.AppendLine($"{this.qlog.PrettyPrint(indent + 2, hex)}");
            // The sbyte cast keeps the hex form at two digits, so an init state of −1 prints as
            // 0xFF.
            sb.AppendFormat((prefix + "logic_init_state:").PadRight(40) + "{0,-30} # i8\n", hex ? $"0x{(sbyte)this.logic_init_state:X2}" : (object)this.logic_init_state);
            sb.AppendLine($"{prefix}{("pad")}: # {("byte")}");
            sb.AppendLine($"{this.pad.PrettyPrint(indent + 2, hex)}");
            return sb.ToString().Trim('\n');

        }

    }

}
