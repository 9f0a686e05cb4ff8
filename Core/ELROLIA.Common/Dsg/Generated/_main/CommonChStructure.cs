/*
 * Exposes two firmware channel-state layouts as typed views over a byte buffer. Each property
 * reads or writes its bytes in place at a fixed offset from BytePtr, so nothing is cached and
 * edits land directly in the caller's Memory<byte>. The constructor builds each nested layout at a
 * bit index offset from the parent and hands it the same memory, so parent and child address one
 * buffer. PrettyPrint walks the fields in layout order, writing one padded line per scalar and
 * recursing two spaces deeper for each nested struct.
 */
namespace ELROLIA.Common.Dsg.Generated._main;

// Generated from structs.yaml. Do not modify directly.
using System;
using System.Linq;
using System.Text;
using ELROLIA.Common.Util;
using ByteArrayExtensions = global::Util.ByteArrayExtensions;

/// <summary>
/// Channel Private Variables
/// One for each direction
/// </summary>
public class GBC_ChannelVars_CPU1 : StructWrapper
{
    /// <summary>
    /// SizeBits is SizeBytes * 8 (88 * 8 = 704). Both must change together with the field offsets
    /// below, and SizeBytesLocal reports the byte count to StructWrapper.
    /// </summary>
    public const int SizeBits = 704;
    public const int SizeBytes = 88;
    protected override int SizeBytesLocal => SizeBytes;

    /// <summary>
    /// bumped up every time we receive 'send again' so responder waits its turn
    /// </summary>
    public byte send_again_prio
    {
        // Single-byte fields index the span directly, while the wider fields below go through
        // ByteArrayExtensions, so their byte order is whatever that helper uses.
        get => Underlying.Span[BytePtr + 0];
        set => Underlying.Span[BytePtr + 0] = value;
    }
    public byte _pad
    {
        get => Underlying.Span[BytePtr + 1];
        set => Underlying.Span[BytePtr + 1] = value;
    }
    public ushort dtz_allowed_to_send_again
    {
        get => ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 2);
        set => ByteArrayExtensions.Set<ushort>(Underlying, BytePtr + 2, value);
    }
    public ushort dtz_send_again
    {
        get => ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 4);
        set => ByteArrayExtensions.Set<ushort>(Underlying, BytePtr + 4, value);
    }
    /// <summary>
    /// copy of from_a/to_b_mem that were used to build a current/recent packet
    /// </summary>
    public ushort last_safe_mem
    {
        get => ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 6);
        set => ByteArrayExtensions.Set<ushort>(Underlying, BytePtr + 6, value);
    }
    /// <summary>
    /// computed based on it's length
    /// </summary>
    public ushort dtz_rx_tmo
    {
        get => ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 8);
        set => ByteArrayExtensions.Set<ushort>(Underlying, BytePtr + 8, value);
    }
    public ushort uart_busy_dly
    {
        get => ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 10);
        set => ByteArrayExtensions.Set<ushort>(Underlying, BytePtr + 10, value);
    }
    /// <summary>
    /// Covers bytes 12 through 67. The scalar before it ends at byte 12 and others_id_code starts
    /// at byte 68, which leaves a 56-byte span for this nested layout.
    /// </summary>
    public GBC_ChannelVarsU_CPU1 u { get; }
    public uint others_id_code
    {
        get => ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 68);
        set => ByteArrayExtensions.Set<uint>(Underlying, BytePtr + 68, value);
    }
    public uint crc24seed
    {
        get => ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 72);
        set => ByteArrayExtensions.Set<uint>(Underlying, BytePtr + 72, value);
    }
    /// <summary>
    /// one random number to differentiate back to backs
    /// </summary>
    public uint my_rnd
    {
        get => ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 76);
        set => ByteArrayExtensions.Set<uint>(Underlying, BytePtr + 76, value);
    }
    public uint others_rnd
    {
        get => ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 80);
        set => ByteArrayExtensions.Set<uint>(Underlying, BytePtr + 80, value);
    }
    public ushort dbg_max_between_tx
    {
        get => ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 84);
        set => ByteArrayExtensions.Set<ushort>(Underlying, BytePtr + 84, value);
    }

    /// <summary>
    /// bitIdx + 96 places u 12 bytes (96 bits) past this struct's start. Because it receives the
    /// same underlying memory, writes through u and through this wrapper touch one buffer.
    /// </summary>
    public GBC_ChannelVars_CPU1(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        // Chained sub-structs
        u = new GBC_ChannelVarsU_CPU1(underlying, bitIdx + 96);
    }
    /// <summary>
    /// Wraps data at bit 0 without copying, so later edits to the array show through the
    /// properties. A shorter array fails when a field past its end is read through Span indexing.
    /// </summary>
    public GBC_ChannelVars_CPU1(byte[] data) : this(new Memory<byte>(data), 0) { }
    /// <summary>
    /// Allocates a fresh zero-filled 88-byte buffer, so every field reads 0 until it is set.
    /// </summary>
    public GBC_ChannelVars_CPU1() : this(new Memory<byte>(new byte[SizeBytes]), 0) { }

    /// <summary>
    /// Each scalar line is the indented name padded to 40 columns, then the value left-aligned in
    /// 30 columns, then '# ' and its wire type. In hex mode the digit count follows the type, e.g.
    /// send_again_prio 5 prints 0x05 and a u16 of 300 prints 0x012C.
    /// </summary>
    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        var pad = new string(' ', indent);
        var sb = new StringBuilder();
        sb.AppendFormat((pad + "send_again_prio:").PadRight(40) + "{0,-30} # {1}\n", hex ? $"0x{send_again_prio:X2}" : send_again_prio, "u8");
        sb.AppendFormat((pad + "_pad:").PadRight(40) + "{0,-30} # {1}\n", hex ? $"0x{_pad:X2}" : _pad, "u8");
        sb.AppendFormat((pad + "dtz_allowed_to_send_again:").PadRight(40) + "{0,-30} # {1}\n", hex ? $"0x{dtz_allowed_to_send_again:X4}" : dtz_allowed_to_send_again, "u16");
        sb.AppendFormat((pad + "dtz_send_again:").PadRight(40) + "{0,-30} # {1}\n", hex ? $"0x{dtz_send_again:X4}" : dtz_send_again, "u16");
        sb.AppendFormat((pad + "last_safe_mem:").PadRight(40) + "{0,-30} # {1}\n", hex ? $"0x{last_safe_mem:X4}" : last_safe_mem, "u16");
        sb.AppendFormat((pad + "dtz_rx_tmo:").PadRight(40) + "{0,-30} # {1}\n", hex ? $"0x{dtz_rx_tmo:X4}" : dtz_rx_tmo, "u16");
        sb.AppendFormat((pad + "uart_busy_dly:").PadRight(40) + "{0,-30} # {1}\n", hex ? $"0x{uart_busy_dly:X4}" : uart_busy_dly, "u16");
        // A nested struct prints a header line and then its own PrettyPrint at indent + 2, so its
        // fields sit under that header.
        sb.AppendLine($"{pad}u: # GBC_ChannelVarsU_CPU1");
        sb.AppendLine($"{u.PrettyPrint(indent + 2, hex)}");
        sb.AppendFormat((pad + "others_id_code:").PadRight(40) + "{0,-30} # {1}\n", hex ? $"0x{others_id_code:X8}" : others_id_code, "u32");
        sb.AppendFormat((pad + "crc24seed:").PadRight(40) + "{0,-30} # {1}\n", hex ? $"0x{crc24seed:X8}" : crc24seed, "u32");
        sb.AppendFormat((pad + "my_rnd:").PadRight(40) + "{0,-30} # {1}\n", hex ? $"0x{my_rnd:X8}" : my_rnd, "u32");
        sb.AppendFormat((pad + "others_rnd:").PadRight(40) + "{0,-30} # {1}\n", hex ? $"0x{others_rnd:X8}" : others_rnd, "u32");
        sb.AppendFormat((pad + "dbg_max_between_tx:").PadRight(40) + "{0,-30} # {1}\n", hex ? $"0x{dbg_max_between_tx:X4}" : dbg_max_between_tx, "u16");
        // Trimming the trailing newline lets a parent's AppendLine add exactly one line break
        // after this block.
        return sb.ToString().Trim('\n');
    }
}

/// <summary>
/// Channel Structure Layout
/// </summary>
public class GBC_Channel_CPU2 : StructWrapper
{
    /// <summary>
    /// This wrapper declares no accessors of its own, so its 8 bytes are reached only through the
    /// vars view, which starts at bit 0.
    /// </summary>
    public const int SizeBits = 64;
    public const int SizeBytes = 8;
    /// <summary>
    /// Returns the literal 8 rather than SizeBytes, so the two must be kept equal by hand.
    /// </summary>
    protected override int SizeBytesLocal => 8;

    public GBC_ChannelVars_CPU2 vars { get; }

    public GBC_Channel_CPU2(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        // Chained sub-structs
        vars = new GBC_ChannelVars_CPU2(underlying, bitIdx + 0);
    }
    public GBC_Channel_CPU2(byte[] data) : this(new Memory<byte>(data), 0) { }
    public GBC_Channel_CPU2() : this(new Memory<byte>(new byte[SizeBytes]), 0) { }

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        var pad = new string(' ', indent);
        var sb = new StringBuilder();
        sb.AppendLine($"{pad}vars: # GBC_ChannelVars_CPU2");
        sb.AppendLine($"{vars.PrettyPrint(indent + 2, hex)}");
        return sb.ToString().Trim('\n');
    }
}
