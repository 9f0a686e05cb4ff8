/*
 * Views a 4-byte region as one unsigned 32-bit value under two names, ftick and tick, which share
 * the same bytes. PrettyPrint renders both as aligned text.
 */
namespace ELROLIA.Common.Dsg.Generated._main;

using System;
using System.Text;
using Common.Util;
using static global::Util.ByteArrayExtensions;
using System.Buffers.Binary;


public class C2C_UnionTimersToBeSynced : StructWrapper
{
    public const int SizeBits = C2C_UnionTimersToBeSynced.SizeBytes * 8;
    public const int SizeBytes = 4;
    protected override int SizeBytesLocal => SizeBytes;
    /// <summary>
    /// Reads and writes the same bytes as tick, so setting one changes what the other returns.
    /// </summary>
    public uint ftick { get => Underlying.Get<uint>(BytePtr); set => Underlying.Set(BytePtr, value); }
    public uint tick { get => Underlying.Get<uint>(BytePtr); set => Underlying.Set(BytePtr, value); }
    public C2C_UnionTimersToBeSynced(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        
    }
    /// <summary>
    /// Memory&lt;byte&gt; wraps the array without copying it, so writes through the properties land
    /// in the caller's array.
    /// </summary>
    public C2C_UnionTimersToBeSynced(byte[] data)
        : this(new Memory<byte>(data), 0)
    {
        
    }
    public C2C_UnionTimersToBeSynced()
        : this(new Memory<byte>(new byte[SizeBytes]), 0)
    {
        
    }
    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        string prefix = new string(' ', indent);
        var sb = new StringBuilder();
        // The label is padded to 40 columns and the value to 30; with hex set, 255 prints as
        // 0x000000FF.
        sb.AppendFormat((prefix + "ftick:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{ftick:X8}" : ftick);
        sb.AppendFormat((prefix + "tick:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{tick:X8}" : tick);
        return sb.ToString().Trim('\n');
    }
}
