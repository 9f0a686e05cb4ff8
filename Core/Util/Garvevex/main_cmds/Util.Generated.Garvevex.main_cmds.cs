/*
 * Each class gives typed get/set access to a fixed-size binary record held in a shared
 * Memory<byte>. The constructor takes the buffer and a bit index, and the StructWrapper base keeps
 * both. Scalar fields are read and written at BytePtr plus a byte offset. Array fields are
 * ArrayWrapper views whose start is given in bits, so bitIdx is added to them. The parameterless
 * constructors allocate a zero-filled buffer of exactly SizeBytes. PrettyPrint renders one aligned
 * line per field and nests array output two spaces deeper.
 */
using System;
using System.Text;

#nullable enable

namespace Util.Garvevex.main_cmds;

/// <summary>
/// 32-byte layout: bl_flags at bytes 0–3, cmd at 4–7 and reserved0 at 8–11. args_from_fw takes
/// 12–19, the four single bytes take 20–23, and reserved2 takes 24–31, ending exactly at SizeBytes.
/// </summary>
public class BootloaderInterface : StructWrapper
{
    public const int SizeBits = 256;
    public const int SizeBytes = 32;
    protected override int SizeBytesLocal => SizeBytes;
    /// <summary>
    /// The stored uint is cast straight to the enum and back, so a value that matches no member
    /// passes through unchanged rather than being rejected.
    /// </summary>
    public BL_IFACE_FLAGS bl_flags
    {
        get => (BL_IFACE_FLAGS)Underlying.Get<uint>(BytePtr + 0);        // Array has 0 elements. Scalar size is 4.
        set => Underlying.Set(BytePtr + 0, (uint)value);
    }
    public uint cmd
    {
        get => Underlying.Get<uint>(BytePtr + 4);        // Array has 0 elements. Scalar size is 4.
        set => Underlying.Set(BytePtr + 4, value);
    }
    public uint reserved0
    {
        get => Underlying.Get<uint>(BytePtr + 8);        // Array has 0 elements. Scalar size is 4.
        set => Underlying.Set(BytePtr + 8, value);
    }
    /// <summary>
    /// Built with bit offset 96, which is byte 12, right after reserved0. Its two 4-byte elements
    /// cover bytes 12–19, so iface_idx follows at byte 20.
    /// </summary>
    private readonly ArrayWrapper<uint> argsFromFw;
    public ArrayWrapper<uint> args_from_fw => argsFromFw!;        // Array has 2 elements. Scalar size is 4.
    public byte iface_idx
    {
        get => Underlying.Span[BytePtr + 20];        // Array has 0 elements. Scalar size is 1.
        set => Underlying.Span[BytePtr + 20] = value;
    }
    public byte start_reason
    {
        get => Underlying.Span[BytePtr + 21];        // Array has 0 elements. Scalar size is 1.
        set => Underlying.Span[BytePtr + 21] = value;
    }
    public byte iface_speed
    {
        get => Underlying.Span[BytePtr + 22];        // Array has 0 elements. Scalar size is 1.
        set => Underlying.Span[BytePtr + 22] = value;
    }
    public byte iface_channel
    {
        get => Underlying.Span[BytePtr + 23];        // Array has 0 elements. Scalar size is 1.
        set => Underlying.Span[BytePtr + 23] = value;
    }
    /// <summary>
    /// Built with bit offset 192, which is byte 24. Its two uints fill bytes 24–31, the last of the
    /// 32 bytes.
    /// </summary>
    private readonly ArrayWrapper<uint> reservedWords2;
    public ArrayWrapper<uint> reserved2 => reservedWords2!;        // Array has 2 elements. Scalar size is 4.
    /// <summary>
    /// Array offsets are in bits and get bitIdx added, so the record can sit at any bit position
    /// inside a larger buffer. The scalar properties locate themselves through BytePtr instead.
    /// </summary>
    public BootloaderInterface(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        argsFromFw = new ArrayWrapper<uint>(96 + bitIdx, underlying, [2]);       // Array has 2 elements. Scalar size is 4.
        reservedWords2 = new ArrayWrapper<uint>(192 + bitIdx, underlying, [2]);      // Array has 2 elements. Scalar size is 4.
    }

    /// <summary>
    /// Standalone instance: a fresh 32-byte array starting at bit 0, so every field reads as zero
    /// until set.
    /// </summary>
    public BootloaderInterface() : this(new Memory<byte>(new byte[32]), 0)
    {
    }
    /// <summary>
    /// The label, with its indent, is padded to 40 columns, the value is left-aligned in 30
    /// columns, and a trailing "# type" tag gives the wire width. With hex set, u32 prints as X8,
    /// u16 as X4 and u8 as X2.
    /// </summary>
    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        var i = new string(' ', indent);
        var sb = new StringBuilder();
        // The non-hex branch boxes the value to object so that both arms of the conditional share
        // a type with the hex string. Enums then print through their own formatting rather than as
        // a number.
        sb.AppendFormat((i + "bl_flags:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{(uint)bl_flags:X8}" : (object)bl_flags);
        sb.AppendFormat((i + "cmd:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{cmd:X8}" : (object)cmd);
        sb.AppendFormat((i + "reserved0:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{reserved0:X8}" : (object)reserved0);
        // Arrays get a header line, and their elements come from the wrapper's own PrettyPrint at
        // indent + 2.
        sb.AppendLine($"{i}args_from_fw: # uint");
        sb.AppendLine($"{args_from_fw.PrettyPrint(indent + 2, hex)}");
        sb.AppendFormat((i + "iface_idx:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{iface_idx:X2}" : (object)iface_idx);
        sb.AppendFormat((i + "start_reason:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{start_reason:X2}" : (object)start_reason);
        sb.AppendFormat((i + "iface_speed:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{iface_speed:X2}" : (object)iface_speed);
        sb.AppendFormat((i + "iface_channel:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{iface_channel:X2}" : (object)iface_channel);
        sb.AppendLine($"{i}reserved2: # uint");
        sb.AppendLine($"{reserved2.PrettyPrint(indent + 2, hex)}");
        // Trimming newlines from both ends drops the trailing "\n" of the last field. A caller
        // that nests this output with AppendLine therefore gets no blank line.
        return sb.ToString().Trim('\n');
    }
}
/// <summary>
/// 8-byte layout: node_real_id at bytes 0–3, new_session_id at 4, dst_device_type at 5, then two
/// reserved bytes at 6–7.
/// </summary>
public class CAN_Cfg_AssignAddressReq : StructWrapper
{
    public const int SizeBits = 64;
    public const int SizeBytes = 8;
    protected override int SizeBytesLocal => 8;
    public uint node_real_id
    {
        get => Underlying.Get<uint>(BytePtr + 0);        // Array has 0 elements. Scalar size is 4.
        set => Underlying.Set(BytePtr + 0, value);
    }
    public byte new_session_id
    {
        get => Underlying.Span[BytePtr + 4];        // Array has 0 elements. Scalar size is 1.
        set => Underlying.Span[BytePtr + 4] = value;
    }
    /// <summary>
    /// The enum is stored in a single byte. Setting a member whose numeric value exceeds 255 keeps
    /// only its low byte because of the cast.
    /// </summary>
    public CAN_CFG_DEVICE_TYPE dst_device_type
    {
        get => (CAN_CFG_DEVICE_TYPE)Underlying.Get<byte>(BytePtr + 5);        // Array has 0 elements. Scalar size is 1.
        set => Underlying.Set(BytePtr + 5, (byte)value);
    }
    private readonly ArrayWrapper<byte> reservedBytes;
    public ArrayWrapper<byte> reserved => reservedBytes!;        // Array has 2 elements. Scalar size is 1.
    public CAN_Cfg_AssignAddressReq(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        // Bit offset 48 is byte 6. Two 1-byte elements fill bytes 6–7, completing the 8 bytes.
        reservedBytes = new ArrayWrapper<byte>(48 + bitIdx, underlying, [2]);       // Array has 2 elements. Scalar size is 1.
    }

    public CAN_Cfg_AssignAddressReq() : this(new Memory<byte>(new byte[8]), 0)
    {
    }
    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        var i = new string(' ', indent);
        var sb = new StringBuilder();
        sb.AppendFormat((i + "node_real_id:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{node_real_id:X8}" : (object)node_real_id);
        sb.AppendFormat((i + "new_session_id:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{new_session_id:X2}" : (object)new_session_id);
        // In hex mode the enum is cast to byte first, because X2 needs the numeric value.
        sb.AppendFormat((i + "dst_device_type:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{(byte)dst_device_type:X2}" : (object)dst_device_type);
        sb.AppendLine($"{i}reserved: # byte");
        sb.AppendLine($"{reserved.PrettyPrint(indent + 2, hex)}");
        return sb.ToString().Trim('\n');
    }
}
/// <summary>
/// 8-byte layout: baud_kbits at bytes 0–1, timeout_ms at 2–3, mode at 4, and three reserved bytes
/// at 5–7.
/// </summary>
public class CAN_Cfg_EnterCfgModeReq : StructWrapper
{
    public const int SizeBits = 64;
    public const int SizeBytes = 8;
    protected override int SizeBytesLocal => 8;
    public ushort baud_kbits
    {
        get => Underlying.Get<ushort>(BytePtr + 0);        // Array has 0 elements. Scalar size is 2.
        set => Underlying.Set(BytePtr + 0, value);
    }
    public ushort timeout_ms
    {
        get => Underlying.Get<ushort>(BytePtr + 2);        // Array has 0 elements. Scalar size is 2.
        set => Underlying.Set(BytePtr + 2, value);
    }
    public byte mode
    {
        get => Underlying.Span[BytePtr + 4];        // Array has 0 elements. Scalar size is 1.
        set => Underlying.Span[BytePtr + 4] = value;
    }
    private readonly ArrayWrapper<byte> reservedBytes;
    public ArrayWrapper<byte> reserved => reservedBytes!;        // Array has 3 elements. Scalar size is 1.
    public CAN_Cfg_EnterCfgModeReq(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        // Bit offset 40 is byte 5. Three bytes cover 5–7.
        reservedBytes = new ArrayWrapper<byte>(40 + bitIdx, underlying, [3]);       // Array has 3 elements. Scalar size is 1.
    }

    public CAN_Cfg_EnterCfgModeReq() : this(new Memory<byte>(new byte[8]), 0)
    {
    }
    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        var i = new string(' ', indent);
        var sb = new StringBuilder();
        sb.AppendFormat((i + "baud_kbits:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{baud_kbits:X4}" : (object)baud_kbits);
        sb.AppendFormat((i + "timeout_ms:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{timeout_ms:X4}" : (object)timeout_ms);
        sb.AppendFormat((i + "mode:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{mode:X2}" : (object)mode);
        sb.AppendLine($"{i}reserved: # byte");
        sb.AppendLine($"{reserved.PrettyPrint(indent + 2, hex)}");
        return sb.ToString().Trim('\n');
    }
}
/// <summary>
/// Two-byte record: the session id at byte 0 and the command id enum at byte 1.
/// </summary>
public class CAN_Cfg_Header : StructWrapper
{
    public const int SizeBits = 16;
    public const int SizeBytes = 2;
    protected override int SizeBytesLocal => 2;
    public byte dst_node_session_id
    {
        get => Underlying.Span[BytePtr + 0];        // Array has 0 elements. Scalar size is 1.
        set => Underlying.Span[BytePtr + 0] = value;
    }
    public CAN_CFG_CMD_ID cmd_id
    {
        get => (CAN_CFG_CMD_ID)Underlying.Get<byte>(BytePtr + 1);        // Array has 0 elements. Scalar size is 1.
        set => Underlying.Set(BytePtr + 1, (byte)value);
    }
    public CAN_Cfg_Header(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
    }

    public CAN_Cfg_Header() : this(new Memory<byte>(new byte[2]), 0)
    {
    }
    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        var i = new string(' ', indent);
        var sb = new StringBuilder();
        sb.AppendFormat((i + "dst_node_session_id:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{dst_node_session_id:X2}" : (object)dst_node_session_id);
        sb.AppendFormat((i + "cmd_id:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{(byte)cmd_id:X2}" : (object)cmd_id);
        return sb.ToString().Trim('\n');
    }
}
/// <summary>
/// 16-byte layout: three uints at bytes 0–11, current_xfer_type at 12 and flags at 13. SizeBytes
/// counts bytes 14–15, but no property reads or writes them.
/// </summary>
public class CAN_Cfg_InXferState : StructWrapper
{
    public const int SizeBits = 128;
    public const int SizeBytes = 16;
    protected override int SizeBytesLocal => SizeBytes;
    public uint requested_length
    {
        get => Underlying.Get<uint>(BytePtr + 0);        // Array has 0 elements. Scalar size is 4.
        set => Underlying.Set(BytePtr + 0, value);
    }
    public uint txed
    {
        get => Underlying.Get<uint>(BytePtr + 4);        // Array has 0 elements. Scalar size is 4.
        set => Underlying.Set(BytePtr + 4, value);
    }
    public uint crc32
    {
        get => Underlying.Get<uint>(BytePtr + 8);        // Array has 0 elements. Scalar size is 4.
        set => Underlying.Set(BytePtr + 8, value);
    }
    public byte current_xfer_type
    {
        get => Underlying.Span[BytePtr + 12];        // Array has 0 elements. Scalar size is 1.
        set => Underlying.Span[BytePtr + 12] = value;
    }
    /// <summary>
    /// Stored as one byte and cast unchecked to and from CAN_XFER_FLAGS.
    /// </summary>
    public CAN_XFER_FLAGS flags
    {
        get => (CAN_XFER_FLAGS)Underlying.Get<byte>(BytePtr + 13);        // Array has 0 elements. Scalar size is 1.
        set => Underlying.Set(BytePtr + 13, (byte)value);
    }
    public CAN_Cfg_InXferState(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
    }

    public CAN_Cfg_InXferState() : this(new Memory<byte>(new byte[16]), 0)
    {
    }
    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        var i = new string(' ', indent);
        var sb = new StringBuilder();
        sb.AppendFormat((i + "requested_length:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{requested_length:X8}" : (object)requested_length);
        sb.AppendFormat((i + "txed:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{txed:X8}" : (object)txed);
        sb.AppendFormat((i + "crc32:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{crc32:X8}" : (object)crc32);
        sb.AppendFormat((i + "current_xfer_type:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{current_xfer_type:X2}" : (object)current_xfer_type);
        sb.AppendFormat((i + "flags:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{(byte)flags:X2}" : (object)flags);
        return sb.ToString().Trim('\n');
    }
}
/// <summary>
/// 4-byte record: cmd_id at byte 0, which is a plain byte here and not the CAN_CFG_CMD_ID enum,
/// reserved at 1, and a u16 count at 2–3.
/// </summary>
public class CAN_Cfg_OutXferAns : StructWrapper
{
    public const int SizeBits = 32;
    public const int SizeBytes = 4;
    protected override int SizeBytesLocal => 4;
    public byte cmd_id
    {
        get => Underlying.Span[BytePtr + 0];        // Array has 0 elements. Scalar size is 1.
        set => Underlying.Span[BytePtr + 0] = value;
    }
    public byte reserved
    {
        get => Underlying.Span[BytePtr + 1];        // Array has 0 elements. Scalar size is 1.
        set => Underlying.Span[BytePtr + 1] = value;
    }
    public ushort buffer_bytes_available
    {
        get => Underlying.Get<ushort>(BytePtr + 2);        // Array has 0 elements. Scalar size is 2.
        set => Underlying.Set(BytePtr + 2, value);
    }
    public CAN_Cfg_OutXferAns(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
    }

    public CAN_Cfg_OutXferAns() : this(new Memory<byte>(new byte[4]), 0)
    {
    }
    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        var i = new string(' ', indent);
        var sb = new StringBuilder();
        sb.AppendFormat((i + "cmd_id:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{cmd_id:X2}" : (object)cmd_id);
        sb.AppendFormat((i + "reserved:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{reserved:X2}" : (object)reserved);
        sb.AppendFormat((i + "buffer_bytes_available:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{buffer_bytes_available:X4}" : (object)buffer_bytes_available);
        return sb.ToString().Trim('\n');
    }
}
/// <summary>
/// Bytes 0–1 use the same layout as CAN_Cfg_Header, session id then command enum. xfer_type and
/// flags follow at bytes 2 and 3, and a u32 arg fills bytes 4–7.
/// </summary>
public class CAN_Cfg_OutXferReq : StructWrapper
{
    public const int SizeBits = 64;
    public const int SizeBytes = 8;
    protected override int SizeBytesLocal => 8;
    public byte dst_node_session_id
    {
        get => Underlying.Span[BytePtr + 0];        // Array has 0 elements. Scalar size is 1.
        set => Underlying.Span[BytePtr + 0] = value;
    }
    public CAN_CFG_CMD_ID cmd_id
    {
        get => (CAN_CFG_CMD_ID)Underlying.Get<byte>(BytePtr + 1);        // Array has 0 elements. Scalar size is 1.
        set => Underlying.Set(BytePtr + 1, (byte)value);
    }
    public CAN_XFER_TYPE xfer_type
    {
        get => (CAN_XFER_TYPE)Underlying.Get<byte>(BytePtr + 2);        // Array has 0 elements. Scalar size is 1.
        set => Underlying.Set(BytePtr + 2, (byte)value);
    }
    public CAN_XFER_FLAGS flags
    {
        get => (CAN_XFER_FLAGS)Underlying.Get<byte>(BytePtr + 3);        // Array has 0 elements. Scalar size is 1.
        set => Underlying.Set(BytePtr + 3, (byte)value);
    }
    public uint arg
    {
        get => Underlying.Get<uint>(BytePtr + 4);        // Array has 0 elements. Scalar size is 4.
        set => Underlying.Set(BytePtr + 4, value);
    }
    public CAN_Cfg_OutXferReq(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
    }

    /// <summary>
    /// Allocates a zero-filled 8-byte buffer at bit 0.
    /// </summary>
    public CAN_Cfg_OutXferReq() : this(new Memory<byte>(new byte[8]), 0)
    {
    }
    /// <summary>
    /// With hex set, enum fields are cast to their byte, so X2 prints their numeric value.
    /// </summary>
    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        var i = new string(' ', indent);
        var sb = new StringBuilder();
        sb.AppendFormat((i + "dst_node_session_id:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{dst_node_session_id:X2}" : (object)dst_node_session_id);
        sb.AppendFormat((i + "cmd_id:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{(byte)cmd_id:X2}" : (object)cmd_id);
        sb.AppendFormat((i + "xfer_type:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{(byte)xfer_type:X2}" : (object)xfer_type);
        sb.AppendFormat((i + "flags:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{(byte)flags:X2}" : (object)flags);
        // arg is the only u32 here, so it alone prints with eight hex digits.
        sb.AppendFormat((i + "arg:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{arg:X8}" : (object)arg);
        return sb.ToString().Trim('\n');
    }
}
