/*
 * Lays out a 108-byte packet body over shared memory: a channel byte, a ushort slot, two ushort
 * arrays, a 2-byte padding array, a uint cfg_id and 16 uint serial numbers. Scalars are read in
 * place at BytePtr offsets, and the arrays are views fixed in the constructor.
 */
using System;
using System.Diagnostics;
using Util.C2.Protos;

namespace Util.c2
{
    public class PreRadioPacket : StructWrapper
    {
    public const int SizeBits = 864;
    public const int SizeBytes = 108;

    protected override int SizeBytesLocal => SizeBytes;
    public byte radio_channel { get => this.Underlying.Span[this.BytePtr]; set => Underlying.Span[BytePtr] = value; }
    public byte _pad1 { get => this.Underlying.Span[this.BytePtr + 1]; set => Underlying.Span[BytePtr + 1] = value; }
    public ushort my_slot { get => this.Underlying.Get<ushort>(this.BytePtr + 2); set => Underlying.Set<ushort>(BytePtr + 2, value); }
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly ArrayWrapper<ushort> invMems;
    public ArrayWrapper<ushort> inv_mems => this.invMems!;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly ArrayWrapper<ushort> invRptMems;
    public ArrayWrapper<ushort> inv_rpt_mems => this.invRptMems!;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly ArrayWrapper<byte> pad2;
    public ArrayWrapper<byte> _pad2 => this.pad2!;
    /// <summary>
    /// Sits at byte 40 because the padding array fills bytes 38–39 after inv_rpt_mems.
    /// </summary>
    public uint cfg_id { get => this.Underlying.Get<uint>(this.BytePtr + 40); set => Underlying.Set<uint>(BytePtr + 40, value); }
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly ArrayWrapper<uint> serialNrs;
    public ArrayWrapper<uint> serial_nrs => this.serialNrs!;
    /// <summary>
    /// Offsets are in bits, worked here from bitIdx 0. inv_mems starts at bit 32 (byte 4; 2 ushorts
    /// reach byte 8). inv_rpt_mems starts at bit 64 (byte 8; 15 ushorts reach byte 38). _pad2
    /// starts at bit 304 (byte 38). serial_nrs starts at bit 352 (byte 44; 16 uints reach byte 108,
    /// which is SizeBytes).
    /// </summary>
    public PreRadioPacket(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx) { this.invMems = new ArrayWrapper<ushort>(16 * 2 + bitIdx, underlying, 2); this.invRptMems = new ArrayWrapper<ushort>(16 * 4 + bitIdx, underlying, 15); this.pad2 = new ArrayWrapper<byte>(16 * 19 + bitIdx, underlying, 2); this.serialNrs = new ArrayWrapper<uint>(16 * 22 + bitIdx, underlying, 16); }
    public PreRadioPacket() : this(new byte[SizeBytes], 0) { }
    }
    }
