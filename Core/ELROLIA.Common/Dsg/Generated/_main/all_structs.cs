/*
 * Typed read and write views over a set of fixed-size binary records. Each class places named
 * fields at fixed byte offsets inside a Memory<byte> that it does not copy. Scalar properties read
 * and write straight through Underlying at BytePtr plus a constant offset, so a setter changes the
 * caller's buffer, and every other view over it, at once. Array fields are ArrayWrapper instances
 * built once in the constructor from a bit offset, an element count and the same memory.
 * PrettyPrint renders the fields as indented, column-aligned text, nests each array two spaces
 * deeper, and can show values in hexadecimal.
 */
using System;
using System.Text;
using System.Runtime.CompilerServices;
using System.Reactive.Disposables;
using System.Reactive.Linq;

using ReactiveUI;

using ELROLIA.Common;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;
using ELROLIA.Common.Dsg;

namespace ELROLIA.Common.Dsg.Generated._main
{
    /// <summary>
    /// Sixteen-byte record: three u32 values at offsets 0, 4 and 8, then single bytes at 12 and 13.
    /// Bytes 14 and 15 have no property, so they are neither exposed nor printed. SizeBits is
    /// SizeBytes times 8 (16 × 8 = 128).
    /// </summary>
    public class CAN_Cfg_OutXferState : StructWrapper
    {
        public const int SizeBits = 128;
        public const int SizeBytes = 16;
        protected override int SizeBytesLocal => SizeBytes;
        public uint arg
        {
            // Offsets are relative to BytePtr, so the same class can view a record placed anywhere
            // in a larger buffer; moving a field means changing both the getter and the setter
            // offset.
            get => Underlying.Get<uint>(BytePtr);
            set => Underlying.Set(BytePtr, value);
        }
        public uint rxed
        {
            get => Underlying.Get<uint>(BytePtr + 4);
            set => Underlying.Set(BytePtr + 4, value);
        }
        public uint crc32
        {
            get => Underlying.Get<uint>(BytePtr + 8);
            set => Underlying.Set(BytePtr + 8, value);
        }
        public byte current_xfer_type
        {
            // This byte is indexed directly through the span with no enum conversion, so it prints
            // as a plain number.
            get => Underlying.Span[BytePtr + 12];
            set => Underlying.Span[BytePtr + 12] = value;
        }
        public CAN_XFER_FLAGS flags
        {
            // The enum is stored in one byte: the getter widens that byte into CAN_XFER_FLAGS, and
            // the setter narrows with a byte cast, so only the low 8 bits of a flag value are
            // written.
            get => (CAN_XFER_FLAGS)Underlying.Get<byte>(BytePtr + 13);
            set => Underlying.Set(BytePtr + 13, ((byte)value));
        }
        /// <summary>
        /// Views existing memory starting at bitIdx; nothing is allocated, and the record shares
        /// the buffer with whoever passed it in.
        /// </summary>
        public CAN_Cfg_OutXferState(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
        }

        /// <summary>
        /// Wraps the whole array from index 0 without copying, so setters write into data itself.
        /// </summary>
        public CAN_Cfg_OutXferState(byte[] data) : this(new Memory<byte>(data), 0) { }
        /// <summary>
        /// Allocates a fresh zero-filled 16-byte buffer, so every field starts at 0.
        /// </summary>
        public CAN_Cfg_OutXferState() : this(new Memory<byte>(new byte[SizeBytes]), 0) { }

        /// <summary>
        /// Builds one line per field: the indented label padded to 40 characters, the value
        /// left-aligned in a 30-character column, then a type tag such as "# u32". For example,
        /// indent 2 turns "arg:" into "  arg:" followed by 34 spaces. With hex set, arg = 255
        /// prints as 0x000000FF; the digit count follows the field width, and the byte fields get
        /// two digits.
        /// </summary>
        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            string pad = new string(' ', indent);
            var text = new StringBuilder();
            text.AppendFormat((pad + "arg:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{arg:X8}" : arg);
            text.AppendFormat((pad + "rxed:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{rxed:X8}" : rxed);
            text.AppendFormat((pad + "crc32:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{crc32:X8}" : crc32);
            text.AppendFormat((pad + "current_xfer_type:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{current_xfer_type:X2}" : current_xfer_type);
            // The enum is cast back to byte in hex mode so the X2 format applies to a number;
            // otherwise AppendFormat prints the enum's ToString text.
            text.AppendFormat((pad + "flags:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{(byte)flags:X2}" : flags);
            // The trailing newline is trimmed so a caller that nests this text with AppendLine
            // does not get an empty line.
            return text.ToString().Trim('\n');
        }
    }

    /// <summary>
    /// Eight-byte record: a byte at offset 0, an enum byte at offset 1, and a six-byte reserved
    /// array filling bytes 2 to 7.
    /// </summary>
    public class CAN_Cfg_PingReq : StructWrapper
    {
        public const int SizeBits = 64;
        public const int SizeBytes = 8;
        /// <summary>
        /// The literal 8 matches SizeBytes; both must change together if the layout grows.
        /// </summary>
        protected override int SizeBytesLocal => 8;
        public byte dst_node_session_id
        {
            get => Underlying.Span[BytePtr];
            set => Underlying.Span[BytePtr] = value;
        }
        public CAN_CFG_CMD_ID cmd_id
        {
            get => (CAN_CFG_CMD_ID)Underlying.Get<byte>(BytePtr + 1);
            set => Underlying.Set(BytePtr + 1, ((byte)value));
        }
        /// <summary>
        /// Built once in the constructor and kept for the object's lifetime; it views the same
        /// memory, so its elements are live rather than copied.
        /// </summary>
        public ArrayWrapper<byte> reserved { get; }
        public CAN_Cfg_PingReq(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            // The first argument is a bit position: 16 bits is byte 2, directly after cmd_id, and
            // adding bitIdx keeps the array with the record wherever it sits. Six elements cover
            // bytes 2 to 7, which ends exactly at SizeBytes.
            reserved = new ArrayWrapper<byte>(16 + bitIdx, underlying, 6);
        }

        public CAN_Cfg_PingReq(byte[] data) : this(new Memory<byte>(data), 0) { }
        public CAN_Cfg_PingReq() : this(new Memory<byte>(new byte[SizeBytes]), 0) { }

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            string pad = new string(' ', indent);
            var text = new StringBuilder();
            text.AppendFormat((pad + "dst_node_session_id:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{dst_node_session_id:X2}" : dst_node_session_id);
            text.AppendFormat((pad + "cmd_id:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{(byte)cmd_id:X2}" : cmd_id);
            // An array gets a header line naming the field and its element type, followed by the
            // array's own rendering two spaces deeper.
            text.AppendLine($"{pad}reserved: # byte");
            text.AppendLine($"{reserved.PrettyPrint(indent + 2, hex)}");
            return text.ToString().Trim('\n');
        }
    }

    /// <summary>
    /// One-byte record that holds only a command id stored as an enum byte.
    /// </summary>
    public class CAN_Cfg_PollInXferAns : StructWrapper
    {
        public const int SizeBits = 8;
        public const int SizeBytes = 1;
        protected override int SizeBytesLocal => 1;
        public CAN_CFG_CMD_ID cmd_id
        {
            get => (CAN_CFG_CMD_ID)Underlying.Get<byte>(BytePtr);
            set => Underlying.Set(BytePtr, ((byte)value));
        }
        public CAN_Cfg_PollInXferAns(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
        }

        public CAN_Cfg_PollInXferAns(byte[] data) : this(new Memory<byte>(data), 0) { }
        /// <summary>
        /// A one-byte zeroed buffer, so cmd_id reads back as (CAN_CFG_CMD_ID)0.
        /// </summary>
        public CAN_Cfg_PollInXferAns() : this(new Memory<byte>(new byte[SizeBytes]), 0) { }

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            string pad = new string(' ', indent);
            var text = new StringBuilder();
            text.AppendFormat((pad + "cmd_id:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{(byte)cmd_id:X2}" : cmd_id);
            return text.ToString().Trim('\n');
        }
    }

    /// <summary>
    /// Eight-byte record: four single bytes at offsets 0 to 3, two of them typed as enums, then a
    /// u32 max_length at offset 4 that fills bytes 4 to 7.
    /// </summary>
    public class CAN_Cfg_PollInXferReq : StructWrapper
    {
        public const int SizeBits = 64;
        public const int SizeBytes = 8;
        protected override int SizeBytesLocal => 8;
        public byte dst_node_session_id
        {
            get => Underlying.Span[BytePtr];
            set => Underlying.Span[BytePtr] = value;
        }
        public CAN_CFG_CMD_ID cmd_id
        {
            get => (CAN_CFG_CMD_ID)Underlying.Get<byte>(BytePtr + 1);
            set => Underlying.Set(BytePtr + 1, ((byte)value));
        }
        public CAN_XFER_TYPE xfer_type
        {
            get => (CAN_XFER_TYPE)Underlying.Get<byte>(BytePtr + 2);
            set => Underlying.Set(BytePtr + 2, ((byte)value));
        }
        /// <summary>
        /// Unlike flags in CAN_Cfg_OutXferState, this flags field is a plain byte, so PrettyPrint
        /// shows its number rather than enum text.
        /// </summary>
        public byte flags
        {
            get => Underlying.Span[BytePtr + 3];
            set => Underlying.Span[BytePtr + 3] = value;
        }
        public uint max_length
        {
            get => Underlying.Get<uint>(BytePtr + 4);
            set => Underlying.Set(BytePtr + 4, value);
        }
        /// <summary>
        /// No array fields, so the constructor only passes the memory and bit position to the base.
        /// </summary>
        public CAN_Cfg_PollInXferReq(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
        }

        public CAN_Cfg_PollInXferReq(byte[] data) : this(new Memory<byte>(data), 0) { }
        public CAN_Cfg_PollInXferReq() : this(new Memory<byte>(new byte[SizeBytes]), 0) { }

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            string pad = new string(' ', indent);
            var text = new StringBuilder();
            text.AppendFormat((pad + "dst_node_session_id:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{dst_node_session_id:X2}" : dst_node_session_id);
            text.AppendFormat((pad + "cmd_id:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{(byte)cmd_id:X2}" : cmd_id);
            text.AppendFormat((pad + "xfer_type:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{(byte)xfer_type:X2}" : xfer_type);
            text.AppendFormat((pad + "flags:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{flags:X2}" : flags);
            // max_length is printed with eight hex digits, for example 4096 becomes 0x00001000.
            text.AppendFormat((pad + "max_length:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{max_length:X8}" : max_length);
            return text.ToString().Trim('\n');
        }
    }

    /// <summary>
    /// Twenty-eight-byte record: five u32 values at offsets 0 to 16, three u16 values at 20, 22 and
    /// 24, and an enum byte at 26. Byte 27 has no property. The size in bits is 28 × 8 = 224.
    /// </summary>
    public class CAN_PeripheralState : StructWrapper
    {
        public const int SizeBits = 224;
        public const int SizeBytes = 28;
        protected override int SizeBytesLocal => SizeBytes;
        public uint reg_err
        {
            get => Underlying.Get<uint>(BytePtr);
            set => Underlying.Set(BytePtr, value);
        }
        public uint reg_stat
        {
            get => Underlying.Get<uint>(BytePtr + 4);
            set => Underlying.Set(BytePtr + 4, value);
        }
        public uint reg_tstat
        {
            get => Underlying.Get<uint>(BytePtr + 8);
            set => Underlying.Set(BytePtr + 8, value);
        }
        public uint scanning_timeout
        {
            get => Underlying.Get<uint>(BytePtr + 12);
            set => Underlying.Set(BytePtr + 12, value);
        }
        public uint scanning_timeout_current_baud
        {
            get => Underlying.Get<uint>(BytePtr + 16);
            set => Underlying.Set(BytePtr + 16, value);
        }
        /// <summary>
        /// The u16 fields start at offset 20, directly after the fifth u32 (16 + 4), so any change
        /// to the u32 block shifts every offset below.
        /// </summary>
        public ushort baud_kbits
        {
            get => Underlying.Get<ushort>(BytePtr + 20);
            set => Underlying.Set(BytePtr + 20, value);
        }
        public ushort scanning_mode_backup_baud
        {
            get => Underlying.Get<ushort>(BytePtr + 22);
            set => Underlying.Set(BytePtr + 22, value);
        }
        public CAN_CONFIG_OPTIONS option_flags
        {
            // option_flags is stored as 16 bits, so the cast is to ushort rather than byte; only
            // the low 16 bits of a flag value are kept on write.
            get => (CAN_CONFIG_OPTIONS)Underlying.Get<ushort>(BytePtr + 24);
            set => Underlying.Set(BytePtr + 24, ((ushort)value));
        }
        public CAN_PERIPHERAL_MODE mode
        {
            get => (CAN_PERIPHERAL_MODE)Underlying.Get<byte>(BytePtr + 26);
            set => Underlying.Set(BytePtr + 26, ((byte)value));
        }
        public CAN_PeripheralState(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
        }

        public CAN_PeripheralState(byte[] data) : this(new Memory<byte>(data), 0) { }
        public CAN_PeripheralState() : this(new Memory<byte>(new byte[SizeBytes]), 0) { }

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            string pad = new string(' ', indent);
            var text = new StringBuilder();
            text.AppendFormat((pad + "reg_err:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{reg_err:X8}" : reg_err);
            text.AppendFormat((pad + "reg_stat:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{reg_stat:X8}" : reg_stat);
            text.AppendFormat((pad + "reg_tstat:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{reg_tstat:X8}" : reg_tstat);
            text.AppendFormat((pad + "scanning_timeout:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{scanning_timeout:X8}" : scanning_timeout);
            text.AppendFormat((pad + "scanning_timeout_current_baud:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{scanning_timeout_current_baud:X8}" : scanning_timeout_current_baud);
            text.AppendFormat((pad + "baud_kbits:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{baud_kbits:X4}" : baud_kbits);
            text.AppendFormat((pad + "scanning_mode_backup_baud:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{scanning_mode_backup_baud:X4}" : scanning_mode_backup_baud);
            // Sixteen-bit values print with four hex digits, and the enum is cast to ushort first
            // so the X4 format applies.
            text.AppendFormat((pad + "option_flags:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{(ushort)option_flags:X4}" : option_flags);
            text.AppendFormat((pad + "mode:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{(byte)mode:X2}" : mode);
            return text.ToString().Trim('\n');
        }
    }

    /// <summary>
    /// Eighty-byte record made only of arrays laid end to end by bit offset: 16 bytes from bit 0,
    /// 16 ushorts from bit 128 (16 × 8), and 16 more ushorts from bit 384 (128 + 16 × 16). The last
    /// array ends at bit 640, which equals SizeBits.
    /// </summary>
    public class CPU1CommDebugInfoGBC : StructWrapper
    {
        public const int SizeBits = 640;
        public const int SizeBytes = 80;
        protected override int SizeBytesLocal => SizeBytes;
        public ArrayWrapper<byte> tmo_counter { get; }
        public ArrayWrapper<ushort> max_hold_rx_age { get; }
        public ArrayWrapper<ushort> max_hold_tx_age { get; }
        public CPU1CommDebugInfoGBC(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            // Each offset adds bitIdx, so the three arrays move together with the record when it
            // is embedded at a non-zero position.
            tmo_counter = new ArrayWrapper<byte>(0 + bitIdx, underlying, 16);
            max_hold_rx_age = new ArrayWrapper<ushort>(128 + bitIdx, underlying, 16);
            max_hold_tx_age = new ArrayWrapper<ushort>(384 + bitIdx, underlying, 16);
        }

        public CPU1CommDebugInfoGBC(byte[] data) : this(new Memory<byte>(data), 0) { }
        public CPU1CommDebugInfoGBC() : this(new Memory<byte>(new byte[SizeBytes]), 0) { }

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            string pad = new string(' ', indent);
            var text = new StringBuilder();
            // Array fields have no single value to align, so each one prints as a header plus its
            // element lines instead of a 40/30-column row.
            text.AppendLine($"{pad}tmo_counter: # byte");
            text.AppendLine($"{tmo_counter.PrettyPrint(indent + 2, hex)}");
            text.AppendLine($"{pad}max_hold_rx_age: # ushort");
            text.AppendLine($"{max_hold_rx_age.PrettyPrint(indent + 2, hex)}");
            text.AppendLine($"{pad}max_hold_tx_age: # ushort");
            text.AppendLine($"{max_hold_tx_age.PrettyPrint(indent + 2, hex)}");
            return text.ToString().Trim('\n');
        }
    }

    /// <summary>
    /// Record of 224 bytes made of four ushort arrays: three of 16 elements at bits 0, 256 and 512
    /// (each 16 × 16 bits long), then 64 elements from bit 768. It ends at 768 + 64 × 16 = 1792
    /// bits.
    /// </summary>
    public class CPU1CommDebugInfoMaxHoldTempVars : StructWrapper
    {
        public const int SizeBits = 1792;
        public const int SizeBytes = 224;
        protected override int SizeBytesLocal => SizeBytes;
        public ArrayWrapper<ushort> gbc_rx_age { get; }
        public ArrayWrapper<ushort> gbc_tx_age { get; }
        public ArrayWrapper<ushort> rf_mem_age { get; }
        public ArrayWrapper<ushort> simplecan_mem_age { get; }
        public CPU1CommDebugInfoMaxHoldTempVars(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            gbc_rx_age = new ArrayWrapper<ushort>(0 + bitIdx, underlying, 16);
            gbc_tx_age = new ArrayWrapper<ushort>(256 + bitIdx, underlying, 16);
            rf_mem_age = new ArrayWrapper<ushort>(512 + bitIdx, underlying, 16);
            // The last array is four times longer than the others; changing any count means
            // shifting every later offset and updating SizeBits and SizeBytes to match.
            simplecan_mem_age = new ArrayWrapper<ushort>(768 + bitIdx, underlying, 64);
        }

        public CPU1CommDebugInfoMaxHoldTempVars(byte[] data) : this(new Memory<byte>(data), 0) { }
        public CPU1CommDebugInfoMaxHoldTempVars() : this(new Memory<byte>(new byte[SizeBytes]), 0) { }

        /// <summary>
        /// Arrays are printed in layout order, each under its own header line.
        /// </summary>
        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            string pad = new string(' ', indent);
            var text = new StringBuilder();
            text.AppendLine($"{pad}gbc_rx_age: # ushort");
            text.AppendLine($"{gbc_rx_age.PrettyPrint(indent + 2, hex)}");
            text.AppendLine($"{pad}gbc_tx_age: # ushort");
            text.AppendLine($"{gbc_tx_age.PrettyPrint(indent + 2, hex)}");
            text.AppendLine($"{pad}rf_mem_age: # ushort");
            text.AppendLine($"{rf_mem_age.PrettyPrint(indent + 2, hex)}");
            text.AppendLine($"{pad}simplecan_mem_age: # ushort");
            text.AppendLine($"{simplecan_mem_age.PrettyPrint(indent + 2, hex)}");
            return text.ToString().Trim('\n');
        }
    }

    /// <summary>
    /// Record of 240 bytes: ushort arrays of 16, 16, 64 and 16 elements at bits 0, 256, 512 and
    /// 1536 (512 + 64 × 16), then 16 bytes from bit 1792. It ends at 1792 + 128 = 1920 bits.
    /// </summary>
    public class CPU1CommDebugInfoMaxValuesRadioDbg : StructWrapper
    {
        public const int SizeBits = 1920;
        public const int SizeBytes = 240;
        protected override int SizeBytesLocal => SizeBytes;
        public ArrayWrapper<ushort> gbc_max_hold_rx_age { get; }
        public ArrayWrapper<ushort> gbc_max_hold_tx_age { get; }
        public ArrayWrapper<ushort> simplecan_max_hold_age { get; }
        public ArrayWrapper<ushort> radio_max_hold_age { get; }
        public ArrayWrapper<byte> mcl { get; }
        public CPU1CommDebugInfoMaxValuesRadioDbg(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            gbc_max_hold_rx_age = new ArrayWrapper<ushort>(0 + bitIdx, underlying, 16);
            gbc_max_hold_tx_age = new ArrayWrapper<ushort>(256 + bitIdx, underlying, 16);
            simplecan_max_hold_age = new ArrayWrapper<ushort>(512 + bitIdx, underlying, 64);
            radio_max_hold_age = new ArrayWrapper<ushort>(1536 + bitIdx, underlying, 16);
            // This byte array comes after all the ushort arrays, so its offset sums every earlier
            // array: 256 + 256 + 1024 + 256 = 1792.
            mcl = new ArrayWrapper<byte>(1792 + bitIdx, underlying, 16);
        }

        public CPU1CommDebugInfoMaxValuesRadioDbg(byte[] data) : this(new Memory<byte>(data), 0) { }
        public CPU1CommDebugInfoMaxValuesRadioDbg() : this(new Memory<byte>(new byte[SizeBytes]), 0) { }

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            string pad = new string(' ', indent);
            var text = new StringBuilder();
            text.AppendLine($"{pad}gbc_max_hold_rx_age: # ushort");
            text.AppendLine($"{gbc_max_hold_rx_age.PrettyPrint(indent + 2, hex)}");
            text.AppendLine($"{pad}gbc_max_hold_tx_age: # ushort");
            text.AppendLine($"{gbc_max_hold_tx_age.PrettyPrint(indent + 2, hex)}");
            text.AppendLine($"{pad}simplecan_max_hold_age: # ushort");
            text.AppendLine($"{simplecan_max_hold_age.PrettyPrint(indent + 2, hex)}");
            text.AppendLine($"{pad}radio_max_hold_age: # ushort");
            text.AppendLine($"{radio_max_hold_age.PrettyPrint(indent + 2, hex)}");
            text.AppendLine($"{pad}mcl: # byte");
            text.AppendLine($"{mcl.PrettyPrint(indent + 2, hex)}");
            return text.ToString().Trim('\n');
        }
    }

    /// <summary>
    /// Sixty-four-byte record: two 16-byte arrays at bits 0 and 128, then 16 ushorts from bit 256.
    /// It ends at 256 + 256 = 512 bits.
    /// </summary>
    public class CPU1CommDebugInfoRadio : StructWrapper
    {
        public const int SizeBits = 512;
        public const int SizeBytes = 64;
        protected override int SizeBytesLocal => SizeBytes;
        public ArrayWrapper<byte> tmo_counter { get; }
        public ArrayWrapper<byte> mcl { get; }
        public ArrayWrapper<ushort> max_hold_age { get; }
        public CPU1CommDebugInfoRadio(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            tmo_counter = new ArrayWrapper<byte>(0 + bitIdx, underlying, 16);
            mcl = new ArrayWrapper<byte>(128 + bitIdx, underlying, 16);
            max_hold_age = new ArrayWrapper<ushort>(256 + bitIdx, underlying, 16);
        }

        public CPU1CommDebugInfoRadio(byte[] data) : this(new Memory<byte>(data), 0) { }
        public CPU1CommDebugInfoRadio() : this(new Memory<byte>(new byte[SizeBytes]), 0) { }

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            string pad = new string(' ', indent);
            var text = new StringBuilder();
            text.AppendLine($"{pad}tmo_counter: # byte");
            text.AppendLine($"{tmo_counter.PrettyPrint(indent + 2, hex)}");
            text.AppendLine($"{pad}mcl: # byte");
            text.AppendLine($"{mcl.PrettyPrint(indent + 2, hex)}");
            text.AppendLine($"{pad}max_hold_age: # ushort");
            text.AppendLine($"{max_hold_age.PrettyPrint(indent + 2, hex)}");
            return text.ToString().Trim('\n');
        }
    }

    /// <summary>
    /// Record of 192 bytes: 64 bytes from bit 0, then 64 ushorts from bit 512 (64 × 8). It ends at
    /// 512 + 64 × 16 = 1536 bits.
    /// </summary>
    public class CPU1CommDebugInfoRadioSimpleCan : StructWrapper
    {
        public const int SizeBits = 1536;
        public const int SizeBytes = 192;
        protected override int SizeBytesLocal => SizeBytes;
        public ArrayWrapper<byte> tmo_counter { get; }
        public ArrayWrapper<ushort> max_hold_age { get; }
        public CPU1CommDebugInfoRadioSimpleCan(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            tmo_counter = new ArrayWrapper<byte>(0 + bitIdx, underlying, 64);
            max_hold_age = new ArrayWrapper<ushort>(512 + bitIdx, underlying, 64);
        }

        public CPU1CommDebugInfoRadioSimpleCan(byte[] data) : this(new Memory<byte>(data), 0) { }
        public CPU1CommDebugInfoRadioSimpleCan() : this(new Memory<byte>(new byte[SizeBytes]), 0) { }

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            string pad = new string(' ', indent);
            var text = new StringBuilder();
            text.AppendLine($"{pad}tmo_counter: # byte");
            text.AppendLine($"{tmo_counter.PrettyPrint(indent + 2, hex)}");
            text.AppendLine($"{pad}max_hold_age: # ushort");
            text.AppendLine($"{max_hold_age.PrettyPrint(indent + 2, hex)}");
            return text.ToString().Trim('\n');
        }
    }

    /// <summary>
    /// Eight-byte record of four u16 values at offsets 0, 2, 4 and 6; the last one is named pad.
    /// </summary>
    public class CPU1ErrorInfo : StructWrapper
    {
        public const int SizeBits = 64;
        public const int SizeBytes = 8;
        protected override int SizeBytesLocal => 8;
        public ushort gblch_mem_xor_mismatch
        {
            get => Underlying.Get<ushort>(BytePtr);
            set => Underlying.Set(BytePtr, value);
        }
        public ushort global_mem_xor_mismatch
        {
            get => Underlying.Get<ushort>(BytePtr + 2);
            set => Underlying.Set(BytePtr + 2, value);
        }
        public ushort simplecan_mem_xor_mismatch
        {
            get => Underlying.Get<ushort>(BytePtr + 4);
            set => Underlying.Set(BytePtr + 4, value);
        }
        public ushort pad
        {
            get => Underlying.Get<ushort>(BytePtr + 6);
            set => Underlying.Set(BytePtr + 6, value);
        }
        /// <summary>
        /// Only scalar fields, so nothing beyond the base setup happens here.
        /// </summary>
        public CPU1ErrorInfo(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
        }

        public CPU1ErrorInfo(byte[] data) : this(new Memory<byte>(data), 0) { }
        public CPU1ErrorInfo() : this(new Memory<byte>(new byte[SizeBytes]), 0) { }

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            // The local is named indentPad rather than pad because a local called pad would hide
            // the pad property. The last line would then format the indent string instead of the
            // field's value.
            string indentPad = new string(' ', indent);
            var text = new StringBuilder();
            text.AppendFormat((indentPad + "gblch_mem_xor_mismatch:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{gblch_mem_xor_mismatch:X4}" : gblch_mem_xor_mismatch);
            text.AppendFormat((indentPad + "global_mem_xor_mismatch:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{global_mem_xor_mismatch:X4}" : global_mem_xor_mismatch);
            text.AppendFormat((indentPad + "simplecan_mem_xor_mismatch:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{simplecan_mem_xor_mismatch:X4}" : simplecan_mem_xor_mismatch);
            text.AppendFormat((indentPad + "pad:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{pad:X4}" : pad);
            return text.ToString().Trim('\n');
        }
    }

    /// <summary>
    /// Four-byte record holding a single u32 at offset 0.
    /// </summary>
    public class CPU2DebugInfo : StructWrapper
    {
        public const int SizeBits = 32;
        public const int SizeBytes = 4;
        protected override int SizeBytesLocal => 4;
        public uint dummy
        {
            get => Underlying.Get<uint>(BytePtr);
            set => Underlying.Set(BytePtr, value);
        }
        public CPU2DebugInfo(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
        }

        public CPU2DebugInfo(byte[] data) : this(new Memory<byte>(data), 0) { }
        public CPU2DebugInfo() : this(new Memory<byte>(new byte[SizeBytes]), 0) { }

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            string pad = new string(' ', indent);
            var text = new StringBuilder();
            text.AppendFormat((pad + "dummy:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{dummy:X8}" : dummy);
            return text.ToString().Trim('\n');
        }
    }

    /// <summary>
    /// Four-byte record: a u16 at offset 0 and a u16 named pad at offset 2.
    /// </summary>
    public class CPU2ErrorInfo : StructWrapper
    {
        public const int SizeBits = 32;
        public const int SizeBytes = 4;
        protected override int SizeBytesLocal => 4;
        public ushort gen_bl_ch_bad_chaskey
        {
            get => Underlying.Get<ushort>(BytePtr);
            set => Underlying.Set(BytePtr, value);
        }
        public ushort pad
        {
            get => Underlying.Get<ushort>(BytePtr + 2);
            set => Underlying.Set(BytePtr + 2, value);
        }
        public CPU2ErrorInfo(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
        }

        public CPU2ErrorInfo(byte[] data) : this(new Memory<byte>(data), 0) { }
        public CPU2ErrorInfo() : this(new Memory<byte>(new byte[SizeBytes]), 0) { }

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            // Named indentPad so the pad property, not an indent string, is what the last line
            // formats.
            string indentPad = new string(' ', indent);
            var text = new StringBuilder();
            text.AppendFormat((indentPad + "gen_bl_ch_bad_chaskey:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{gen_bl_ch_bad_chaskey:X4}" : gen_bl_ch_bad_chaskey);
            text.AppendFormat((indentPad + "pad:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{pad:X4}" : pad);
            return text.ToString().Trim('\n');
        }
    }

    /// <summary>
    /// Record of 128 bytes consisting of a single array of 32 uint elements from bit 0 (32 × 32 =
    /// 1024 bits).
    /// </summary>
    public class CPU2LogicMemmap : StructWrapper
    {
        public const int SizeBits = 1024;
        public const int SizeBytes = 128;
        protected override int SizeBytesLocal => SizeBytes;
        public ArrayWrapper<uint> variables { get; }
        public CPU2LogicMemmap(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
        {
            // The array starts at bitIdx with no further offset because it is the record's only
            // field and spans all of it.
            variables = new ArrayWrapper<uint>(0 + bitIdx, underlying, 32);
        }

        public CPU2LogicMemmap(byte[] data) : this(new Memory<byte>(data), 0) { }
        public CPU2LogicMemmap() : this(new Memory<byte>(new byte[SizeBytes]), 0) { }

        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            string pad = new string(' ', indent);
            var text = new StringBuilder();
            // The whole record prints as one header, followed by ArrayWrapper's rendering of the
            // 32 elements at indent + 2.
            text.AppendLine($"{pad}variables: # uint");
            text.AppendLine($"{variables.PrettyPrint(indent + 2, hex)}");
            return text.ToString().Trim('\n');
        }
    }

}
