/*
 * Gives typed access to a 1276-byte logic header: a common header at bit 0, configuration
 * parameters at bit 640, a CPU1-specific parameter block at bit 5952, then 32-bit memmap and crc
 * values. The nested views are built once in the constructor relative to bitIdx. memmap and crc
 * are read and written at byte offsets 1268 and 1272 on every access. Its first two members match
 * LogicHeaderCPU2's offsets, but the CPU1 block starts at byte 744, where that header stores
 * memmap instead.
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



public class LogicHeaderCPU1 : StructWrapper
{
    public const int SizeBits = 10208;
    public const int SizeBytes = 1276;
    
    protected override int SizeBytesLocal => SizeBytes;


    public LogicHeaderCommon common_header { get; }
    public LogicConfigParameters cfg_params { get; }
    public LogicConfigParametersCPU1 cfg_params_cpu1 { get; }
    /// <summary>
    /// memmap is stored as a signed int but tagged ptr32 when printed. With hex on, X8 shows a
    /// negative value's two's-complement bits, so -1 prints as 0xFFFFFFFF.
    /// </summary>
    public int memmap { get => global::Util.ByteArrayExtensions.Get<int>(Underlying, BytePtr + 1268); set => global::Util.ByteArrayExtensions.Set<int>(Underlying, BytePtr + 1268, value); }
    public uint crc { get => global::Util.ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 1272); set => global::Util.ByteArrayExtensions.Set<uint>(Underlying, BytePtr + 1272, value); }

    public LogicHeaderCPU1(Memory<byte> underlying, int bitIdx)
        : base(underlying, bitIdx)
    {
        common_header = new LogicHeaderCommon(underlying, bitIdx);
        cfg_params = new LogicConfigParameters(underlying, 640 + bitIdx);
        // Bit 5952 is byte 744, and memmap sits at byte 1268, leaving 524 bytes between this
        // block's start and memmap.
        cfg_params_cpu1 = new LogicConfigParametersCPU1(underlying, 5952 + bitIdx);
    }
    
    public LogicHeaderCPU1(byte[] data) : this(data, 0) { }
    public LogicHeaderCPU1() : this(new byte[SizeBytes], 0) { }

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        string ind = new string(' ', indent);
        var sb = new System.Text.StringBuilder();
        sb.AppendLine($"{ind}common_header: # LogicHeaderCommon");
        sb.AppendLine($"{common_header.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{ind}cfg_params: # LogicConfigParameters");
        sb.AppendLine($"{cfg_params.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{ind}cfg_params_cpu1: # LogicConfigParametersCPU1");
        sb.AppendLine($"{cfg_params_cpu1.PrettyPrint(indent + 2, hex)}");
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
