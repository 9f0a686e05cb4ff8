namespace ELROLIA.Common.Dsg.Generated._main;

using System;
using System.Text;
using Common.Util;
using static global::Util.ByteArrayExtensions;
using System.Buffers.Binary;


public class Setting_FatalErrorLog : StructWrapper
{
    public const int SizeBits = Setting_FatalErrorLog.SizeBytes * 8;
    public const int SizeBytes = 84;
    protected override int SizeBytesLocal => SizeBytes;
    public CompoundArrayWrapper<FatalErrorInfo> errors { get; }
    /// <summary>
    /// Byte 80 plus four bytes reaches exactly SizeBytes, 84.
    /// </summary>
    public uint crc32 { get => Underlying.Get<uint>(BytePtr+80); set => Underlying.Set(BytePtr+80, value); }
    public Setting_FatalErrorLog(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        // Passes FatalErrorInfo.SizeBits as the element width and 4 as the count, starting at the
        // struct's own bit index.
        errors = new CompoundArrayWrapper<FatalErrorInfo>(0x0 + bitIdx, FatalErrorInfo.SizeBits, underlying, 0x4);
    }
    public Setting_FatalErrorLog(byte[] data)
        : this(new Memory<byte>(data), 0)
    {
        
    }
    public Setting_FatalErrorLog()
        : this(new Memory<byte>(new byte[SizeBytes]), 0)
    {
        
    }
    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        string prefix = new string(' ', indent);
        var sb = new StringBuilder();
        sb.AppendLine($"{prefix}errors: # FatalErrorInfo");
        sb.AppendLine($"{errors.PrettyPrint(indent+2, hex)}");
        // With hex set, the checksum is zero-padded to eight hex digits.
        sb.AppendFormat((prefix + "crc32:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{crc32:X8}" : crc32);
        return sb.ToString().Trim('\n');
    }
}
