/*
 * Declares header layouts for CPU1 and CPU2 logic images. The two classes have identical fields
 * and offsets but stay distinct types, so a member typed for one CPU won't accept the other. Each
 * is 632 bytes: a common header from bit 0, configuration parameters from bit 1024 (byte 128),
 * then a 64-bit memmap value and a 32-bit crc.
 */
using System;

namespace Util.c3.EmulInterface;
public class LogicHeaderCPU1 : StructWrapper
{
    public new const int SizeBits = 5056;
    public new const int SizeBytes = 632;
    protected override int SizeBytesLocal => SizeBytes;

    private readonly LogicHeaderCommon _commonHeader;
    public LogicHeaderCommon common_header => _commonHeader ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.c3.EmulInterface.LogicHeaderCommon Util.c3.EmulInterface.LogicHeaderCPU1::common_header()' is null.");
    private readonly LogicConfigParameters _cfgParams;
    public LogicConfigParameters cfg_params => _cfgParams ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.c3.EmulInterface.LogicConfigParameters Util.c3.EmulInterface.LogicHeaderCPU1::cfg_params()' is null.");
    /// <summary>
    /// memmap is read as a signed 64-bit value at byte 616, directly ahead of crc at 624; crc ends
    /// at byte 628, so the last 4 of the 632 bytes have no member.
    /// </summary>
    public long memmap { get => this.Underlying.Get<long>(this.BytePtr + 616); set => this.Underlying.Set<long>(this.BytePtr + 616, value); }
    public uint crc { get => this.Underlying.Get<uint>(this.BytePtr + 624); set => this.Underlying.Set<uint>(this.BytePtr + 624, value); }

    public LogicHeaderCPU1(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        this._commonHeader = new LogicHeaderCommon(underlying, bitIdx);
        // Bit 1024 is byte 128, so common_header has everything before byte 128 to itself.
        this._cfgParams = new LogicConfigParameters(underlying, 1024 + bitIdx);
    }

    public LogicHeaderCPU1() : this(new byte[SizeBytes], 0) { }
}

public class LogicHeaderCPU2 : StructWrapper
{
    public new const int SizeBits = 5056;
    public new const int SizeBytes = 632;
    protected override int SizeBytesLocal => SizeBytes;

    private readonly LogicHeaderCommon _commonHeader;
    public LogicHeaderCommon common_header => _commonHeader ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.c3.EmulInterface.LogicHeaderCommon Util.c3.EmulInterface.LogicHeaderCPU2::common_header()' is null.");
    private readonly LogicConfigParameters _cfgParams;
    public LogicConfigParameters cfg_params => _cfgParams ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Util.c3.EmulInterface.LogicConfigParameters Util.c3.EmulInterface.LogicHeaderCPU2::cfg_params()' is null.");
    /// <summary>
    /// These offsets match LogicHeaderCPU1, so bytes written through one header class read back the
    /// same through the other.
    /// </summary>
    public long memmap { get => this.Underlying.Get<long>(this.BytePtr + 616); set => this.Underlying.Set<long>(this.BytePtr + 616, value); }
    public uint crc { get => this.Underlying.Get<uint>(this.BytePtr + 624); set => this.Underlying.Set<uint>(this.BytePtr + 624, value); }

    public LogicHeaderCPU2(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        this._commonHeader = new LogicHeaderCommon(underlying, bitIdx);
        this._cfgParams = new LogicConfigParameters(underlying, 1024 + bitIdx);
    }

    public LogicHeaderCPU2() : this(new byte[SizeBytes], 0) { }
}
