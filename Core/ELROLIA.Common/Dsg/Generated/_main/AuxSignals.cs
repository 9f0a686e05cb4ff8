/*
 * Maps an 8-byte record of two 16-bit unsigned fields and one 32-bit unsigned field onto a shared
 * byte buffer. Each value is read and written in place at BytePtr plus a fixed offset, and the
 * record can be formatted as aligned text.
 */
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;
using System;

namespace ELROLIA.Common.Dsg.Generated._main;

public class AuxSignals : StructWrapper
{
    public new const int SizeBits = 64;
    public new const int SizeBytes = 8;
    /// <summary>
    /// Returns the literal 8, which equals SizeBytes. Both must change together if the layout
    /// changes.
    /// </summary>
    protected override int SizeBytesLocal => 8;

    public ushort inSignalsTMO
    {
        get { return Underlying.Get<ushort>(BytePtr); }
        set { Underlying.Set<ushort>(BytePtr, value); }
    }
    public ushort inSignalsPermanent
    {
        get { return Underlying.Get<ushort>(BytePtr + 2); }
        set { Underlying.Set<ushort>(BytePtr + 2, value); }
    }
    /// <summary>
    /// Starts at offset 4, right after the two 16-bit fields, and fills bytes 4 to 7, the last
    /// bytes of the record.
    /// </summary>
    public uint tmo
    {
        get { return Underlying.Get<uint>(BytePtr + 4); }
        set { Underlying.Set<uint>(BytePtr + 4, value); }
    }

    public AuxSignals(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
    }

    public AuxSignals(byte[] data) : this(new Memory<byte>(data), 0)
    {
    }

    public AuxSignals() : this(new Memory<byte>(new byte[SizeBytes]), 0)
    {
    }


    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        var pad = new string(' ', indent);
        var sb = new System.Text.StringBuilder();
        sb.AppendFormat((pad + "inSignalsTMO:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{this.inSignalsTMO:X4}" : this.inSignalsTMO);
        sb.AppendFormat((pad + "inSignalsPermanent:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{this.inSignalsPermanent:X4}" : this.inSignalsPermanent);
        sb.AppendFormat((pad + "tmo:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{this.tmo:X8}" : this.tmo);
        return sb.ToString().Trim('\n');
    }
}
