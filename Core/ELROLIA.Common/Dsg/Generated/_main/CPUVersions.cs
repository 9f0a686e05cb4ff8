/*
 * Maps a 24-byte block as four VersionInfo entries laid 48 bits apart from bitIdx. Since 4 × 48 =
 * 192 bits, the array fills the whole struct. PrettyPrint prints one header line and then the
 * array's own dump indented two spaces.
 */
using System;
using System.Text;
using ELROLIA.Common.Util;

namespace ELROLIA.Common.Dsg.Generated._main
{
public class CPUVersions : StructWrapper
{
    public const int SizeBits = 192;
    public const int SizeBytes = 24;
    
    protected override int SizeBytesLocal => SizeBytes;
    

    public CompoundArrayWrapper<VersionInfo> versionInfo { get; }

    public CPUVersions(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        versionInfo = new CompoundArrayWrapper<VersionInfo>(bitIdx, 48, underlying, [4]);
    }
    /// <summary>
    /// Wraps data without copying, so writes through the entries change the caller's array.
    /// </summary>
    public CPUVersions(byte[] data) : this(new Memory<byte>(data), 0) { }
    public CPUVersions() : this(new Memory<byte>(new byte[SizeBytes]), 0) { }

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        string indentStr = new string(' ', indent);
        var sb = new StringBuilder();
        sb.AppendLine($"{indentStr}versionInfo: # VersionInfo");
        sb.AppendLine($"{versionInfo.PrettyPrint(indent + 2, hex)}");
        return sb.ToString().Trim('\n');
    }
}
}
