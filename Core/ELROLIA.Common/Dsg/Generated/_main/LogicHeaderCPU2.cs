/*
 * Gives typed access to a 752-byte logic header: a common header at bit 0, configuration
 * parameters at bit 640 (byte 80), then memmap and crc as 32-bit values at bytes 744 and 748.
 * Nested views are built once in the constructor relative to bitIdx, while memmap and crc go
 * straight through Underlying on every access. It has no CPU1-specific block, and its trailing
 * fields sit 524 bytes earlier than in LogicHeaderCPU1, at 744 versus 1268.
 */
#nullable enable
using System.Buffers.Binary;
using ELROLIA.Common.Util;

namespace ELROLIA.Common.Dsg.Generated._main;

// ReSharper disable InconsistentNaming
// ReSharper disable NotAccessedField.Local
// ReSharper disable RedundantUsingDirective
// ReSharper disable ArrangeDefaultValueWhenTypeNotEvident
#pragma warning disable CA1822
// ReSharper disable PartialTypeWithSinglePart



public class LogicHeaderCPU2 : StructWrapper
{
    public const int SizeBits = 6016;
    public const int SizeBytes = 752;
    
    protected override int SizeBytesLocal => SizeBytes;


    public LogicHeaderCommon common_header { get; }
    public LogicConfigParameters cfg_params { get; }
    public int memmap { get => global::Util.ByteArrayExtensions.Get<int>(Underlying, BytePtr + 744); set => global::Util.ByteArrayExtensions.Set<int>(Underlying, BytePtr + 744, value); }
    /// <summary>
    /// crc takes bytes 748–751 and ends exactly at the 752-byte SizeBytes.
    /// </summary>
    public uint crc { get => global::Util.ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 748); set => global::Util.ByteArrayExtensions.Set<uint>(Underlying, BytePtr + 748, value); }

    public LogicHeaderCPU2(Memory<byte> underlying, int bitIdx)
        : base(underlying, bitIdx)
    {
        common_header = new LogicHeaderCommon(underlying, bitIdx);
        cfg_params = new LogicConfigParameters(underlying, 640 + bitIdx);
    }
    
    public LogicHeaderCPU2(byte[] data) : this(data, 0) { }
    /// <summary>
    /// The parameterless constructor allocates a zeroed 752-byte array, so memmap and crc read as 0
    /// until set.
    /// </summary>
    public LogicHeaderCPU2() : this(new byte[SizeBytes], 0) { }

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        string ind = new string(' ', indent);
        var sb = new System.Text.StringBuilder();
        sb.AppendLine($"{ind}common_header: # LogicHeaderCommon");
        sb.AppendLine($"{common_header.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{ind}cfg_params: # LogicConfigParameters");
        sb.AppendLine($"{cfg_params.PrettyPrint(indent + 2, hex)}");
        sb.AppendFormat((ind + "memmap:").PadRight(40) + "{0,-30} # ptr32\n", hex ? $"0x{memmap:X8}" : memmap);
        sb.AppendFormat((ind + "crc:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{crc:X8}" : crc);
        return sb.ToString().Trim('\n');
    }
    #region Standard Methods

    #endregion
}

#pragma warning restore CA1822
// ReSharper restore PartialTypeWithSinglePart
// ReSharper restore RedundantUsingDirective
// ReSharper restore ArrangeDefaultValueWhenTypeNotEvident
// ReSharper restore NotAccessedField.Local
// ReSharper restore InconsistentNaming
