/*
 * Maps a 32-byte record in a shared buffer: three 32-bit words, a two-element array of 32-bit
 * values, four single bytes, and a second two-element array. Scalar properties read and write in
 * place at BytePtr plus fixed offsets. The two arrays are ArrayWrapper views built once in the
 * constructor over the same memory, so all views see the same bytes. PrettyPrint prints the
 * scalars inline and hands each array to its own PrettyPrint, indented two more spaces.
 */
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;
using System;

namespace ELROLIA.Common.Dsg.Generated._main;

public class BootloaderInterface : StructWrapper
{
    public new const int SizeBits = 256;
    public new const int SizeBytes = 32;
    protected override int SizeBytesLocal => SizeBytes;

    public BL_IFACE_FLAGS bl_flags
    {
        // Stored as a raw 32-bit word and cast to the enum without any check. Bits that match no
        // named member are kept and round-trip unchanged.
        get { return (BL_IFACE_FLAGS)Underlying.Get<uint>(BytePtr); }
        set { Underlying.Set<uint>(BytePtr, (uint)value); }
    }
    public uint cmd
    {
        get { return Underlying.Get<uint>(BytePtr + 4); }
        set { Underlying.Set<uint>(BytePtr + 4, value); }
    }
    public uint reserved0
    {
        get { return Underlying.Get<uint>(BytePtr + 8); }
        set { Underlying.Set<uint>(BytePtr + 8, value); }
    }
    /// <summary>
    /// Has only a getter, so the wrapper object is fixed once the constructor has run.
    /// </summary>
    public ArrayWrapper<uint> args_from_fw
    {
        get;
    }
    public byte iface_idx
    {
        get { return Underlying.Span[BytePtr + 20]; }
        set { Underlying.Span[BytePtr + 20] = value; }
    }
    public byte start_reason
    {
        get { return Underlying.Span[BytePtr + 21]; }
        set { Underlying.Span[BytePtr + 21] = value; }
    }
    public byte iface_speed
    {
        get { return Underlying.Span[BytePtr + 22]; }
        set { Underlying.Span[BytePtr + 22] = value; }
    }
    public byte iface_channel
    {
        get { return Underlying.Span[BytePtr + 23]; }
        set { Underlying.Span[BytePtr + 23] = value; }
    }
    public ArrayWrapper<uint> reserved2
    {
        get;
    }

    public BootloaderInterface(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        // The first argument is a bit offset. 32 * 3 puts args_from_fw at byte 12, after bl_flags,
        // cmd and reserved0, and its two 32-bit elements fill bytes 12 to 19, just before
        // iface_idx at 20. reserved2 starts at bit 192, which is byte 24, and ends at byte 31.
        // Adding bitIdx keeps both arrays in line with the record when it is embedded at a nonzero
        // position.
        args_from_fw = new(32 * 3 + bitIdx, underlying, 2);
        reserved2 = new(32 * 6 + bitIdx, underlying, 2);
    }

    public BootloaderInterface(byte[] data) : this(new Memory<byte>(data), 0)
    {
    }

    public BootloaderInterface() : this(new Memory<byte>(new byte[SizeBytes]), 0)
    {
    }


    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        var pad = new string(' ', indent);
        var sb = new System.Text.StringBuilder();
        // In hex mode bl_flags is cast to uint so that X8 formats the number. In decimal mode the
        // enum is passed unchanged and prints through its ToString, using member names where they
        // match.
        sb.AppendFormat((pad + "bl_flags:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{(uint)this.bl_flags:X8}" : this.bl_flags);
        sb.AppendFormat((pad + "cmd:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{this.cmd:X8}" : this.cmd);
        sb.AppendFormat((pad + "reserved0:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{this.reserved0:X8}" : this.reserved0);
        sb.AppendLine($"{pad}args_from_fw: # uint");
        sb.AppendLine($"{this.args_from_fw.PrettyPrint(indent + 2, hex)}");
        sb.AppendFormat((pad + "iface_idx:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{this.iface_idx:X2}" : this.iface_idx);
        sb.AppendFormat((pad + "start_reason:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{this.start_reason:X2}" : this.start_reason);
        sb.AppendFormat((pad + "iface_speed:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{this.iface_speed:X2}" : this.iface_speed);
        sb.AppendFormat((pad + "iface_channel:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{this.iface_channel:X2}" : this.iface_channel);
        sb.AppendLine($"{pad}reserved2: # uint");
        sb.AppendLine($"{this.reserved2.PrettyPrint(indent + 2, hex)}");
        return sb.ToString().Trim('\n');
    }
}
