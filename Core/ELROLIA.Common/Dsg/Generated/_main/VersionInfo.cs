namespace ELROLIA.Common.Dsg.Generated._main;

using System;
using System.Text;
using Common.Util;
using static global::Util.ByteArrayExtensions;
using System.Buffers.Binary;


public class VersionInfo : StructWrapper
{
    public const int SizeBits = VersionInfo.SizeBytes * 8;
    /// <summary>
    /// Byte 5 is not covered by any property, though SizeBytes counts it, so a default-constructed
    /// record leaves it zero.
    /// </summary>
    public const int SizeBytes = 6;
    protected override int SizeBytesLocal => SizeBytes;
    public ushort majorID { get => Underlying.Get<ushort>(BytePtr); set => Underlying.Set(BytePtr, value); }
    /// <summary>
    /// Single bytes use Underlying.Span indexing; only the 16-bit field goes through Get and Set.
    /// </summary>
    public byte minorID { get => Underlying.Span[BytePtr + 2]; set => Underlying.Span[BytePtr + 2] = value; }
    public byte majorVersion { get => Underlying.Span[BytePtr + 3]; set => Underlying.Span[BytePtr + 3] = value; }
    public byte preVersion { get => Underlying.Span[BytePtr + 4]; set => Underlying.Span[BytePtr + 4] = value; }
    public VersionInfo(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        
    }
    public VersionInfo(byte[] data)
        : this(new Memory<byte>(data), 0)
    {
        
    }
    public VersionInfo()
        : this(new Memory<byte>(new byte[SizeBytes]), 0)
    {
        
    }
    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        string prefix = new string(' ', indent);
        var sb = new StringBuilder();
        // With hex set, majorID pads to four digits (258 prints as 0x0102), while the byte fields
        // pad to two.
        sb.AppendFormat((prefix + "majorID:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{majorID:X4}" : majorID);
        sb.AppendFormat((prefix + "minorID:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{minorID:X2}" : minorID);
        sb.AppendFormat((prefix + "majorVersion:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{majorVersion:X2}" : majorVersion);
        sb.AppendFormat((prefix + "preVersion:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{preVersion:X2}" : preVersion);
        return sb.ToString().Trim('\n');
    }
}
