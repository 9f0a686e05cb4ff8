/*
 * Typed views over fixed-size binary records for CAN configuration, peripheral state, firmware
 * info, command headers, a ring buffer and probe constants. Each class wraps a caller-supplied
 * Memory<byte> at a bit index and reads or writes fields at fixed byte offsets through the shared
 * StructWrapper accessors, so a setter changes the caller's buffer directly. Array members are
 * ArrayWrapper views over the same memory, built once in the constructor from a bit offset added
 * to bitIdx. Every class has a parameterless constructor that allocates a zeroed buffer of exactly
 * SizeBytes. PrettyPrint renders one aligned line per field, in decimal or hex, and nests the
 * array dumps.
 */
using System;
using System.Text;

namespace Util.Garvevex.main_cmds
{
    /// <summary>
    /// A 16-byte record: three u32 fields at bytes 0, 4 and 8, then single bytes at 12 and 13.
    /// Bytes 14 and 15 have no accessor, so they are only read or written as part of the whole
    /// buffer.
    /// </summary>
    public class CAN_Cfg_OutXferState : StructWrapper
    {
        /// <summary>
        /// SizeBits is always eight times SizeBytes (128 = 16 × 8). Keep the two in step when the
        /// layout changes.
        /// </summary>
        public const int SizeBits = 128;
        public const int SizeBytes = 16;
        /// <summary>
        /// Gives the shared base this record's byte count through the virtual property.
        /// </summary>
        protected override int SizeBytesLocal {get { return SizeBytes; }}
        public uint arg {
            get { return Underlying.Get<uint>(BytePtr); }
            set { Underlying.Set<uint>(BytePtr, value); }
        }

        public uint rxed {
            get { return Underlying.Get<uint>((BytePtr + 4)); }
            set { Underlying.Set<uint>((BytePtr + 4), value); }
        }

        public uint crc32 {
            get { return Underlying.Get<uint>((BytePtr + 8)); }
            set { Underlying.Set<uint>((BytePtr + 8), value); }
        }

        /// <summary>
        /// A plain byte, read straight from the span, whereas flags below goes through
        /// Get&lt;byte&gt; so it can be cast to the enum.
        /// </summary>
        public byte current_xfer_type {
            get { return Underlying.Span[(BytePtr + 12)]; }
            set { Underlying.Span[(BytePtr + 12)] = value; }
        }
        public CAN_XFER_FLAGS flags {
            get { return (CAN_XFER_FLAGS)Underlying.Get<byte>((BytePtr + 13)); }
            set { Underlying.Set<byte>((BytePtr + 13), (byte)value); }
        }

        /// <summary>
        /// Memory&lt;byte&gt; is a view, so this wraps the caller's bytes rather than copying them.
        /// Every getter and setter then works on that same storage at the position given by bitIdx.
        /// </summary>
        public CAN_Cfg_OutXferState(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) {}
        /// <summary>
        /// Allocates a new zeroed 16-byte buffer at bit 0, so every field reads 0 until it is set.
        /// </summary>
        public CAN_Cfg_OutXferState() : this(new byte[SizeBytes], 0) {}
        /// \copydoc Util::IStruct::PrettyPrint
        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            // The indent is applied to the label column only, so nested records line up under
            // their parent's name.
            string indentStr = new string(' ', indent);
            var sb = new StringBuilder();
            // {0,-40} left-aligns the label in 40 characters and {1,-30} pads the value to 30,
            // then the type tag follows. The (object) cast gives both branches of the conditional
            // one type. Example: arg = 255 prints "0x000000FF" in hex mode and "255" otherwise.
            sb.AppendFormat("{0,-40}{1,-30} # u32\n", (indentStr + "arg:"), (hex ? $"0x{arg:X8}" : (object)arg));
            sb.AppendFormat("{0,-40}{1,-30} # u32\n", (indentStr + "rxed:"), (hex ? $"0x{rxed:X8}" : (object)rxed));
            sb.AppendFormat("{0,-40}{1,-30} # u32\n", (indentStr + "crc32:"), (hex ? $"0x{crc32:X8}" : (object)crc32));
            sb.AppendFormat("{0,-40}{1,-30} # u8\n", (indentStr + "current_xfer_type:"), (hex ? $"0x{current_xfer_type:X2}" : (object)current_xfer_type));
            // In hex mode the enum's byte value prints as two hex digits, not its name. Decimal
            // mode prints the enum's name, or the number if no name matches.
            sb.AppendFormat("{0,-40}{1,-30} # u8\n", (indentStr + "flags:"), (hex ? $"0x{(byte)flags:X2}" : (object)flags));
            // Strips the newline left by the last AppendFormat, so a caller can embed the block
            // and add its own line break without getting an empty line.
            return sb.ToString().Trim('\n');
        }
    }

    /// <summary>
    /// A zero-length record with no fields, so it carries no payload bytes.
    /// </summary>
    public class CAN_Cfg_PingAns : StructWrapper
    {
        public const int SizeBits = 0;
        public const int SizeBytes = 0;
        protected override int SizeBytesLocal {get { return SizeBytes; }}
    
        /// <summary>
        /// With SizeBytes 0, the wrapped memory is never indexed by this class.
        /// </summary>
        public CAN_Cfg_PingAns(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) {}
        public CAN_Cfg_PingAns() : this(new byte[SizeBytes], 0) {}
        /// \copydoc Util::IStruct::PrettyPrint
        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            string indentStr = new string(' ', indent);
            var sb = new StringBuilder();
            // No field lines are appended, so this always returns an empty string.
            return sb.ToString().Trim('\n');
        }
    }

    /// <summary>
    /// An 8-byte record: a byte at 0, an enum byte at 1, and six reserved bytes at 2 through 7.
    /// </summary>
    public class CAN_Cfg_PingReq : StructWrapper
    {
        public const int SizeBits = 64;
        public const int SizeBytes = 8;
        protected override int SizeBytesLocal {get { return SizeBytes; }}
        public byte dst_node_session_id {
            get { return Underlying.Span[(BytePtr)]; }
            set { Underlying.Span[(BytePtr)] = value; }
        }
        public CAN_CFG_CMD_ID cmd_id {
            get { return (CAN_CFG_CMD_ID)Underlying.Get<byte>((BytePtr + 1)); }
            set { Underlying.Set<byte>((BytePtr + 1), (byte)value); }
        }
        /// <summary>
        /// Created once in the constructor and never replaced, so every read of reserved returns
        /// the same view.
        /// </summary>
        private readonly ArrayWrapper<byte> reservedArray;
        /// <summary>
        /// Throws InvalidOperationException if the backing field is null. Otherwise it returns the
        /// view built by the constructor.
        /// </summary>
        public ArrayWrapper<byte> reserved => reservedArray ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.Byte> Util.Garvevex.main_cmds.CAN_Cfg_PingReq::reserved()' is null.");
        public CAN_Cfg_PingReq(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) {
            // The array offset is in bits and is added to bitIdx, unlike the byte offsets the
            // scalar properties add to BytePtr. Bit 16 is byte 2, right after cmd_id, and 2 + 6
            // bytes fills the 8-byte record.
            reservedArray = new ArrayWrapper<byte>(16+bitIdx, underlying, 6);
        }
        public CAN_Cfg_PingReq() : this(new byte[SizeBytes], 0) {}
        /// \copydoc Util::IStruct::PrettyPrint
        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            string indentStr = new string(' ', indent);
            var sb = new StringBuilder();
            sb.AppendFormat("{0,-40}{1,-30} # u8\n", (indentStr + "dst_node_session_id:"), (hex ? $"0x{dst_node_session_id:X2}" : (object)dst_node_session_id));
            // The enum is cast back to byte for hex output, so an unnamed value such as 0x7F still
            // prints as two digits.
            sb.AppendFormat("{0,-40}{1,-30} # u8\n", (indentStr + "cmd_id:"), (hex ? $"0x{(byte)cmd_id:X2}" : (object)cmd_id));
            // Arrays print as a header line followed by the wrapper's own dump, indented two
            // spaces deeper than the parent's fields.
            sb.AppendLine($"{indentStr}reserved: # byte");
            sb.AppendLine($"{reserved.PrettyPrint(indent+2, hex)}");
            return sb.ToString().Trim('\n');
        }
    }

    /// <summary>
    /// A 1-byte record holding only the command ID enum at byte 0.
    /// </summary>
    public class CAN_Cfg_PollInXferAns : StructWrapper
    {
        public const int SizeBits = 8;
        public const int SizeBytes = 1;
        protected override int SizeBytesLocal {get { return SizeBytes; }}
        public CAN_CFG_CMD_ID cmd_id {
            get { return (CAN_CFG_CMD_ID)Underlying.Get<byte>((BytePtr)); }
            set { Underlying.Set<byte>((BytePtr), (byte)value); }
        }

        public CAN_Cfg_PollInXferAns(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) {}
        public CAN_Cfg_PollInXferAns() : this(new byte[SizeBytes], 0) {}
        /// \copydoc Util::IStruct::PrettyPrint
        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            string indentStr = new string(' ', indent);
            var sb = new StringBuilder();
            sb.AppendFormat("{0,-40}{1,-30} # u8\n", (indentStr + "cmd_id:"), (hex ? $"0x{(byte)cmd_id:X2}" : (object)cmd_id));
            return sb.ToString().Trim('\n');
        }
    }

    /// <summary>
    /// An 8-byte record: four single bytes at 0 to 3 and a u32 at byte 4, with no gaps.
    /// </summary>
    public class CAN_Cfg_PollInXferReq : StructWrapper
    {
        public const int SizeBits = 64;
        public const int SizeBytes = 8;
        protected override int SizeBytesLocal {get { return SizeBytes; }}
        public byte dst_node_session_id {
            get { return Underlying.Span[(BytePtr)]; }
            set { Underlying.Span[(BytePtr)] = value; }
        }
        public CAN_CFG_CMD_ID cmd_id {
            get { return (CAN_CFG_CMD_ID)Underlying.Get<byte>((BytePtr + 1)); }
            set { Underlying.Set<byte>((BytePtr + 1), (byte)value); }
        }

        public CAN_XFER_TYPE xfer_type {
            get { return (CAN_XFER_TYPE)Underlying.Get<byte>((BytePtr + 2)); }
            set { Underlying.Set<byte>((BytePtr + 2), (byte)value); }
        }
        /// <summary>
        /// Unlike flags in CAN_Cfg_OutXferState, this one is a raw byte, so it prints as a number
        /// in both modes rather than as enum names.
        /// </summary>
        public byte flags {
            get { return Underlying.Span[(BytePtr + 3)]; }
            set { Underlying.Span[(BytePtr + 3)] = value; }
        }
        public uint max_length {
            get { return Underlying.Get<uint>((BytePtr + 4)); }
            set { Underlying.Set<uint>((BytePtr + 4), value); }
        }

        public CAN_Cfg_PollInXferReq(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) {}
        public CAN_Cfg_PollInXferReq() : this(new byte[SizeBytes], 0) {}
        /// \copydoc Util::IStruct::PrettyPrint
        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            string indentStr = new string(' ', indent);
            var sb = new StringBuilder();
            sb.AppendFormat("{0,-40}{1,-30} # u8\n", (indentStr + "dst_node_session_id:"), (hex ? $"0x{dst_node_session_id:X2}" : (object)dst_node_session_id));
            sb.AppendFormat("{0,-40}{1,-30} # u8\n", (indentStr + "cmd_id:"), (hex ? $"0x{(byte)cmd_id:X2}" : (object)cmd_id));
            sb.AppendFormat("{0,-40}{1,-30} # u8\n", (indentStr + "xfer_type:"), (hex ? $"0x{(byte)xfer_type:X2}" : (object)xfer_type));
            sb.AppendFormat("{0,-40}{1,-30} # u8\n", (indentStr + "flags:"), (hex ? $"0x{flags:X2}" : (object)flags));
            sb.AppendFormat("{0,-40}{1,-30} # u32\n", (indentStr + "max_length:"), (hex ? $"0x{max_length:X8}" : (object)max_length));
            return sb.ToString().Trim('\n');
        }
    }

    /// <summary>
    /// A 28-byte record: five u32 fields (bytes 0 to 19), three u16 fields (20 to 25) and one enum
    /// byte at 26. Byte 27 has no accessor.
    /// </summary>
    public class CAN_PeripheralState : StructWrapper
    {
        public const int SizeBits = 224;
        public const int SizeBytes = 28;
        protected override int SizeBytesLocal {get { return SizeBytes; }}
        public uint reg_err {
            get { return Underlying.Get<uint>(BytePtr); }
            set { Underlying.Set<uint>(BytePtr, value); }
        }

        public uint reg_stat {
            get { return Underlying.Get<uint>((BytePtr + 4)); }
            set { Underlying.Set<uint>((BytePtr + 4), value); }
        }

        public uint reg_tstat {
            get { return Underlying.Get<uint>((BytePtr + 8)); }
            set { Underlying.Set<uint>((BytePtr + 8), value); }
        }

        public uint scanning_timeout {
            get { return Underlying.Get<uint>((BytePtr + 12)); }
            set { Underlying.Set<uint>((BytePtr + 12), value); }
        }

        public uint scanning_timeout_current_baud {
            get { return Underlying.Get<uint>((BytePtr + 16)); }
            set { Underlying.Set<uint>((BytePtr + 16), value); }
        }

        public ushort baud_kbits {
            get { return Underlying.Get<ushort>((BytePtr + 20)); }
            set { Underlying.Set<ushort>((BytePtr + 20), value); }
        }

        public ushort scanning_mode_backup_baud {
            get { return Underlying.Get<ushort>((BytePtr + 22)); }
            set { Underlying.Set<ushort>((BytePtr + 22), value); }
        }

        /// <summary>
        /// Stored as a u16, so the cast in each direction keeps the enum's full 16-bit value. A
        /// setter value outside 0 to 65535 cannot occur because the enum's value is cast to ushort
        /// first.
        /// </summary>
        public CAN_CONFIG_OPTIONS option_flags {
            get { return (CAN_CONFIG_OPTIONS)Underlying.Get<ushort>((BytePtr + 24)); }
            set { Underlying.Set<ushort>((BytePtr + 24), (ushort)value); }
        }

        public CAN_PERIPHERAL_MODE mode {
            get { return (CAN_PERIPHERAL_MODE)Underlying.Get<byte>((BytePtr + 26)); }
            set { Underlying.Set<byte>((BytePtr + 26), (byte)value); }
        }
        public CAN_PeripheralState(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) {}
        public CAN_PeripheralState() : this(new byte[SizeBytes], 0) {}
        /// \copydoc Util::IStruct::PrettyPrint
        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            string indentStr = new string(' ', indent);
            var sb = new StringBuilder();
            sb.AppendFormat("{0,-40}{1,-30} # u32\n", (indentStr + "reg_err:"), (hex ? $"0x{reg_err:X8}" : (object)reg_err));
            sb.AppendFormat("{0,-40}{1,-30} # u32\n", (indentStr + "reg_stat:"), (hex ? $"0x{reg_stat:X8}" : (object)reg_stat));
            sb.AppendFormat("{0,-40}{1,-30} # u32\n", (indentStr + "reg_tstat:"), (hex ? $"0x{reg_tstat:X8}" : (object)reg_tstat));
            sb.AppendFormat("{0,-40}{1,-30} # u32\n", (indentStr + "scanning_timeout:"), (hex ? $"0x{scanning_timeout:X8}" : (object)scanning_timeout));
            sb.AppendFormat("{0,-40}{1,-30} # u32\n", (indentStr + "scanning_timeout_current_baud:"), (hex ? $"0x{scanning_timeout_current_baud:X8}" : (object)scanning_timeout_current_baud));
            sb.AppendFormat("{0,-40}{1,-30} # u16\n", (indentStr + "baud_kbits:"), (hex ? $"0x{baud_kbits:X4}" : (object)baud_kbits));
            sb.AppendFormat("{0,-40}{1,-30} # u16\n", (indentStr + "scanning_mode_backup_baud:"), (hex ? $"0x{scanning_mode_backup_baud:X4}" : (object)scanning_mode_backup_baud));
            // Casting to ushort before formatting with X4 keeps the output at four hex digits.
            // Decimal mode prints the enum's name text instead.
            sb.AppendFormat("{0,-40}{1,-30} # u16\n", (indentStr + "option_flags:"), (hex ? $"0x{(ushort)option_flags:X4}" : (object)option_flags));
            sb.AppendFormat("{0,-40}{1,-30} # u8\n", (indentStr + "mode:"), (hex ? $"0x{(byte)mode:X2}" : (object)mode));
            return sb.ToString().Trim('\n');
        }
    }

    /// <summary>
    /// A 44-byte record. The scalar bytes 0 to 7 hold magic, three version or type bytes and pad.
    /// Three arrays and fw_size follow: commit_hash at bytes 8–15, fw_hash as two u32 at 16–23,
    /// fw_size at 24–27, and swd_hash at 28–43.
    /// </summary>
    public class FirmwareInfo : StructWrapper
    {
        public const int SizeBits = 352;
        public const int SizeBytes = 44;
        protected override int SizeBytesLocal {get { return SizeBytes; }}
        public uint magic {
            get { return Underlying.Get<uint>(BytePtr); }
            set { Underlying.Set<uint>(BytePtr, value); }
        }

        public byte fw_info_type {
            get { return Underlying.Span[(BytePtr + 4)]; }
            set { Underlying.Span[(BytePtr + 4)] = value; }
        }
        public byte version_major {
            get { return Underlying.Span[(BytePtr + 5)]; }
            set { Underlying.Span[(BytePtr + 5)] = value; }
        }
        public byte version_pre {
            get { return Underlying.Span[(BytePtr + 6)]; }
            set { Underlying.Span[(BytePtr + 6)] = value; }
        }
        public byte pad {
            get { return Underlying.Span[(BytePtr + 7)]; }
            set { Underlying.Span[(BytePtr + 7)] = value; }
        }
        private readonly ArrayWrapper<byte> commitHashArray;
        /// <summary>
        /// Like the other array properties here, this returns the constructor-built view and throws
        /// only if that field is null.
        /// </summary>
        public ArrayWrapper<byte> commit_hash => commitHashArray ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.Byte> Util.Garvevex.main_cmds.FirmwareInfo::commit_hash()' is null.");
        private readonly ArrayWrapper<uint> fwHashArray;
        public ArrayWrapper<uint> fw_hash => fwHashArray ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt32> Util.Garvevex.main_cmds.FirmwareInfo::fw_hash()' is null.");
        /// <summary>
        /// Sits at byte 24, directly after fw_hash (byte 16 + 2 × 4). Moving fw_hash or changing
        /// its count would overlap this field.
        /// </summary>
        public uint fw_size {
            get { return Underlying.Get<uint>((BytePtr + 24)); }
            set { Underlying.Set<uint>((BytePtr + 24), value); }
        }

        private readonly ArrayWrapper<byte> swdHashArray;
        public ArrayWrapper<byte> swd_hash => swdHashArray ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.Byte> Util.Garvevex.main_cmds.FirmwareInfo::swd_hash()' is null.");
        /// <summary>
        /// All three wrappers share the same underlying memory as the scalar fields, so writing
        /// through commit_hash changes the bytes seen by any other view of the buffer.
        /// </summary>
        public FirmwareInfo(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) {
            // 64 bits is byte 8, the first byte after pad.
            commitHashArray = new ArrayWrapper<byte>(64+bitIdx, underlying, 8);
            // 128 bits is byte 16. The count is 2 elements of uint, so it covers 8 bytes, not 2.
            fwHashArray = new ArrayWrapper<uint>(128+bitIdx, underlying, 2);
            // 224 bits is byte 28, just after fw_size. 16 bytes here ends at byte 44, which equals
            // SizeBytes.
            swdHashArray = new ArrayWrapper<byte>(224+bitIdx, underlying, 16);
        }
        public FirmwareInfo() : this(new byte[SizeBytes], 0) {}
        /// \copydoc Util::IStruct::PrettyPrint
        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            string indentStr = new string(' ', indent);
            var sb = new StringBuilder();
            sb.AppendFormat("{0,-40}{1,-30} # u32\n", (indentStr + "magic:"), (hex ? $"0x{magic:X8}" : (object)magic));
            sb.AppendFormat("{0,-40}{1,-30} # u8\n", (indentStr + "fw_info_type:"), (hex ? $"0x{fw_info_type:X2}" : (object)fw_info_type));
            sb.AppendFormat("{0,-40}{1,-30} # u8\n", (indentStr + "version_major:"), (hex ? $"0x{version_major:X2}" : (object)version_major));
            sb.AppendFormat("{0,-40}{1,-30} # u8\n", (indentStr + "version_pre:"), (hex ? $"0x{version_pre:X2}" : (object)version_pre));
            sb.AppendFormat("{0,-40}{1,-30} # u8\n", (indentStr + "pad:"), (hex ? $"0x{pad:X2}" : (object)pad));
            sb.AppendLine($"{indentStr}commit_hash: # byte");
            sb.AppendLine($"{commit_hash.PrettyPrint(indent+2, hex)}");
            // The header is tagged uint rather than byte because fw_hash has uint elements. Each
            // element's hex width then comes from the array wrapper's own formatting.
            sb.AppendLine($"{indentStr}fw_hash: # uint");
            sb.AppendLine($"{fw_hash.PrettyPrint(indent+2, hex)}");
            // fw_size is printed between the fw_hash and swd_hash dumps, which matches its place
            // in memory.
            sb.AppendFormat("{0,-40}{1,-30} # u32\n", (indentStr + "fw_size:"), (hex ? $"0x{fw_size:X8}" : (object)fw_size));
            sb.AppendLine($"{indentStr}swd_hash: # byte");
            sb.AppendLine($"{swd_hash.PrettyPrint(indent+2, hex)}");
            return sb.ToString().Trim('\n');
        }
    }

    /// <summary>
    /// A 4-byte header: destination byte, length byte and a u16 command at byte 2.
    /// </summary>
    public class CynotoHeader : StructWrapper
    {
        public const int SizeBits = 32;
        public const int SizeBytes = 4;
        protected override int SizeBytesLocal {get { return SizeBytes; }}
        public byte dst {
            get { return Underlying.Span[(BytePtr)]; }
            set { Underlying.Span[(BytePtr)] = value; }
        }
        public byte length {
            get { return Underlying.Span[(BytePtr + 1)]; }
            set { Underlying.Span[(BytePtr + 1)] = value; }
        }
        public ushort cmd {
            get { return Underlying.Get<ushort>((BytePtr + 2)); }
            set { Underlying.Set<ushort>((BytePtr + 2), value); }
        }

        public CynotoHeader(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) {}
        public CynotoHeader() : this(new byte[SizeBytes], 0) {}
        /// \copydoc Util::IStruct::PrettyPrint
        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            string indentStr = new string(' ', indent);
            var sb = new StringBuilder();
            sb.AppendFormat("{0,-40}{1,-30} # u8\n", (indentStr + "dst:"), (hex ? $"0x{dst:X2}" : (object)dst));
            sb.AppendFormat("{0,-40}{1,-30} # u8\n", (indentStr + "length:"), (hex ? $"0x{length:X2}" : (object)length));
            sb.AppendFormat("{0,-40}{1,-30} # u16\n", (indentStr + "cmd:"), (hex ? $"0x{cmd:X4}" : (object)cmd));
            return sb.ToString().Trim('\n');
        }
    }

    /// <summary>
    /// The same first 4 bytes as CynotoHeader, with a u32 ext_length appended at byte 4, for 8
    /// bytes in all.
    /// </summary>
    public class CynotoHeaderAnsExtended : StructWrapper
    {
        public const int SizeBits = 64;
        public const int SizeBytes = 8;
        protected override int SizeBytesLocal {get { return SizeBytes; }}
        public byte dst {
            get { return Underlying.Span[(BytePtr)]; }
            set { Underlying.Span[(BytePtr)] = value; }
        }
        public byte length {
            get { return Underlying.Span[(BytePtr + 1)]; }
            set { Underlying.Span[(BytePtr + 1)] = value; }
        }
        public ushort cmd {
            get { return Underlying.Get<ushort>((BytePtr + 2)); }
            set { Underlying.Set<ushort>((BytePtr + 2), value); }
        }

        public uint ext_length {
            get { return Underlying.Get<uint>((BytePtr + 4)); }
            set { Underlying.Set<uint>((BytePtr + 4), value); }
        }

        public CynotoHeaderAnsExtended(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) {}
        public CynotoHeaderAnsExtended() : this(new byte[SizeBytes], 0) {}
        /// \copydoc Util::IStruct::PrettyPrint
        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            string indentStr = new string(' ', indent);
            var sb = new StringBuilder();
            sb.AppendFormat("{0,-40}{1,-30} # u8\n", (indentStr + "dst:"), (hex ? $"0x{dst:X2}" : (object)dst));
            sb.AppendFormat("{0,-40}{1,-30} # u8\n", (indentStr + "length:"), (hex ? $"0x{length:X2}" : (object)length));
            sb.AppendFormat("{0,-40}{1,-30} # u16\n", (indentStr + "cmd:"), (hex ? $"0x{cmd:X4}" : (object)cmd));
            sb.AppendFormat("{0,-40}{1,-30} # u32\n", (indentStr + "ext_length:"), (hex ? $"0x{ext_length:X8}" : (object)ext_length));
            return sb.ToString().Trim('\n');
        }
    }

    /// <summary>
    /// Extends the answer form with a u32 ext_address at byte 8, for 12 bytes. The first 8 bytes
    /// match CynotoHeaderAnsExtended field for field.
    /// </summary>
    public class CynotoHeaderReqExtended : StructWrapper
    {
        public const int SizeBits = 96;
        public const int SizeBytes = 12;
        protected override int SizeBytesLocal {get { return SizeBytes; }}
        public byte dst {
            get { return Underlying.Span[(BytePtr)]; }
            set { Underlying.Span[(BytePtr)] = value; }
        }
        public byte length {
            get { return Underlying.Span[(BytePtr + 1)]; }
            set { Underlying.Span[(BytePtr + 1)] = value; }
        }
        public ushort cmd {
            get { return Underlying.Get<ushort>((BytePtr + 2)); }
            set { Underlying.Set<ushort>((BytePtr + 2), value); }
        }

        public uint ext_length {
            get { return Underlying.Get<uint>((BytePtr + 4)); }
            set { Underlying.Set<uint>((BytePtr + 4), value); }
        }

        public uint ext_address {
            get { return Underlying.Get<uint>((BytePtr + 8)); }
            set { Underlying.Set<uint>((BytePtr + 8), value); }
        }

        public CynotoHeaderReqExtended(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) {}
        public CynotoHeaderReqExtended() : this(new byte[SizeBytes], 0) {}
        /// \copydoc Util::IStruct::PrettyPrint
        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            string indentStr = new string(' ', indent);
            var sb = new StringBuilder();
            sb.AppendFormat("{0,-40}{1,-30} # u8\n", (indentStr + "dst:"), (hex ? $"0x{dst:X2}" : (object)dst));
            sb.AppendFormat("{0,-40}{1,-30} # u8\n", (indentStr + "length:"), (hex ? $"0x{length:X2}" : (object)length));
            sb.AppendFormat("{0,-40}{1,-30} # u16\n", (indentStr + "cmd:"), (hex ? $"0x{cmd:X4}" : (object)cmd));
            sb.AppendFormat("{0,-40}{1,-30} # u32\n", (indentStr + "ext_length:"), (hex ? $"0x{ext_length:X8}" : (object)ext_length));
            sb.AppendFormat("{0,-40}{1,-30} # u32\n", (indentStr + "ext_address:"), (hex ? $"0x{ext_address:X8}" : (object)ext_address));
            return sb.ToString().Trim('\n');
        }
    }

    /// <summary>
    /// A 260-byte record: u16 head at byte 0, u16 tail at byte 2, then a 256-byte buffer from byte
    /// 4.
    /// </summary>
    public class Cynoto_General_Ringbuffer : StructWrapper
    {
        public const int SizeBits = 2080;
        public const int SizeBytes = 260;
        protected override int SizeBytesLocal {get { return SizeBytes; }}
        /// <summary>
        /// Holds whatever index value is stored. Nothing here wraps it into the 0–255 range of
        /// buffer.
        /// </summary>
        public ushort head {
            get { return Underlying.Get<ushort>(BytePtr); }
            set { Underlying.Set<ushort>(BytePtr, value); }
        }

        public ushort tail {
            get { return Underlying.Get<ushort>((BytePtr + 2)); }
            set { Underlying.Set<ushort>((BytePtr + 2), value); }
        }

        private readonly ArrayWrapper<byte> bufferArray;
        public ArrayWrapper<byte> buffer => bufferArray ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.Byte> Util.Garvevex.main_cmds.Cynoto_General_Ringbuffer::buffer()' is null.");
        public Cynoto_General_Ringbuffer(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) {
            // 32 bits is byte 4, after head and tail. 4 + 256 = 260 bytes, which matches
            // SizeBytes.
            bufferArray = new ArrayWrapper<byte>(32+bitIdx, underlying, 256);
        }
        public Cynoto_General_Ringbuffer() : this(new byte[SizeBytes], 0) {}
        /// \copydoc Util::IStruct::PrettyPrint
        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            string indentStr = new string(' ', indent);
            var sb = new StringBuilder();
            sb.AppendFormat("{0,-40}{1,-30} # u16\n", (indentStr + "head:"), (hex ? $"0x{head:X4}" : (object)head));
            sb.AppendFormat("{0,-40}{1,-30} # u16\n", (indentStr + "tail:"), (hex ? $"0x{tail:X4}" : (object)tail));
            sb.AppendLine($"{indentStr}buffer: # byte");
            // Dumps all 256 buffer bytes whatever head and tail hold. No slicing between them is
            // done.
            sb.AppendLine($"{buffer.PrettyPrint(indent+2, hex)}");
            return sb.ToString().Trim('\n');
        }
    }

    /// <summary>
    /// A packed 9-byte record. The u32 at byte 1 and the u16 fields at bytes 5 and 7 start at odd
    /// or unaligned offsets, so no padding sits between fields.
    /// </summary>
    public class ProbeConstantData : StructWrapper
    {
        public const int SizeBits = 72;
        public const int SizeBytes = 9;
        protected override int SizeBytesLocal {get { return SizeBytes; }}
        public byte cynoto_hw_type {
            get { return Underlying.Span[(BytePtr)]; }
            set { Underlying.Span[(BytePtr)] = value; }
        }
        /// <summary>
        /// Starts at byte 1 and covers bytes 1 to 4, directly after the one-byte cynoto_hw_type.
        /// </summary>
        public uint product_table_ptr {
            get { return Underlying.Get<uint>((BytePtr + 1)); }
            set { Underlying.Set<uint>((BytePtr + 1), value); }
        }

        public ushort product_table_size {
            get { return Underlying.Get<ushort>((BytePtr + 5)); }
            set { Underlying.Set<ushort>((BytePtr + 5), value); }
        }

        /// <summary>
        /// Ends at byte 8, the last byte of the 9-byte record, so an offset or size change here
        /// would run past SizeBytes.
        /// </summary>
        public ushort protocol_product_specific_type {
            get { return Underlying.Get<ushort>((BytePtr + 7)); }
            set { Underlying.Set<ushort>((BytePtr + 7), value); }
        }

        public ProbeConstantData(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) {}
        /// <summary>
        /// Allocates 9 zeroed bytes, enough for every field including the trailing u16 at bytes 7
        /// and 8.
        /// </summary>
        public ProbeConstantData() : this(new byte[SizeBytes], 0) {}
        /// \copydoc Util::IStruct::PrettyPrint
        public override string PrettyPrint(int indent = 0, bool hex = false)
        {
            string indentStr = new string(' ', indent);
            var sb = new StringBuilder();
            sb.AppendFormat("{0,-40}{1,-30} # u8\n", (indentStr + "cynoto_hw_type:"), (hex ? $"0x{cynoto_hw_type:X2}" : (object)cynoto_hw_type));
            sb.AppendFormat("{0,-40}{1,-30} # u32\n", (indentStr + "product_table_ptr:"), (hex ? $"0x{product_table_ptr:X8}" : (object)product_table_ptr));
            sb.AppendFormat("{0,-40}{1,-30} # u16\n", (indentStr + "product_table_size:"), (hex ? $"0x{product_table_size:X4}" : (object)product_table_size));
            sb.AppendFormat("{0,-40}{1,-30} # u16\n", (indentStr + "protocol_product_specific_type:"), (hex ? $"0x{protocol_product_specific_type:X4}" : (object)protocol_product_specific_type));
            return sb.ToString().Trim('\n');
        }
    }
}
