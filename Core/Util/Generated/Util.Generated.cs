using System;
using ELROLIA.Common.Util;

#nullable enable

namespace Util.Generated;

/// <summary>
/// Fixed 428-byte record viewed in place over a caller's buffer; field offsets are byte offsets
/// from BytePtr, and array wrappers are positioned in bits (byte offset × 8) from bitIdx.
/// </summary>
public class GatewayConfig : StructWrapper
{
    public const int SizeBits = 3424;
    public const int SizeBytes = 428;
    protected override int SizeBytesLocal => SizeBytes;
    public uint magic
    {
        get => Underlying.Get<uint>(BytePtr + 0);        // Array has 0 elements. Scalar size is 4.
        set => Underlying.Set(BytePtr + 0, value);
    }
    /// <summary>
    /// Starts at bit 32 (byte 4), right after magic; 64 words fill bytes 4 to 259, so baud_kbits
    /// begins at 260.
    /// </summary>
    private readonly ArrayWrapper<uint> nodeHashes;
    public ArrayWrapper<uint> node_hashes => nodeHashes!;        // Array has 64 elements. Scalar size is 4.
    public ushort baud_kbits
    {
        get => Underlying.Get<ushort>(BytePtr + 260);        // Array has 0 elements. Scalar size is 2.
        set => Underlying.Set(BytePtr + 260, value);
    }
    public ushort cycle_time_ms
    {
        get => Underlying.Get<ushort>(BytePtr + 262);        // Array has 0 elements. Scalar size is 2.
        set => Underlying.Set(BytePtr + 262, value);
    }
    public ushort control_slot_index
    {
        get => Underlying.Get<ushort>(BytePtr + 264);        // Array has 0 elements. Scalar size is 2.
        set => Underlying.Set(BytePtr + 264, value);
    }
    public ushort cycles_per_sync
    {
        get => Underlying.Get<ushort>(BytePtr + 266);        // Array has 0 elements. Scalar size is 2.
        set => Underlying.Set(BytePtr + 266, value);
    }
    public ushort sync_timeout_ms
    {
        get => Underlying.Get<ushort>(BytePtr + 268);        // Array has 0 elements. Scalar size is 2.
        set => Underlying.Set(BytePtr + 268, value);
    }
    public ushort timeout_ms
    {
        get => Underlying.Get<ushort>(BytePtr + 270);        // Array has 0 elements. Scalar size is 2.
        set => Underlying.Set(BytePtr + 270, value);
    }
    /// <summary>
    /// Two words at bytes 272 to 279, covering 64 bit positions in total.
    /// </summary>
    private readonly ArrayWrapper<uint> networkAllIdsBitmask;
    public ArrayWrapper<uint> network_all_ids_bitmask => networkAllIdsBitmask!;        // Array has 2 elements. Scalar size is 4.
    public uint id_number
    {
        get => Underlying.Get<uint>(BytePtr + 280);        // Array has 0 elements. Scalar size is 4.
        set => Underlying.Set(BytePtr + 280, value);
    }
    public ushort tx_start_slot_index
    {
        get => Underlying.Get<ushort>(BytePtr + 284);        // Array has 0 elements. Scalar size is 2.
        set => Underlying.Set(BytePtr + 284, value);
    }
    /// <summary>
    /// Two words at bytes 288 to 295, between tx_start_slot_index and network_name.
    /// </summary>
    private readonly ArrayWrapper<uint> txIdsBitmask;
    public ArrayWrapper<uint> tx_ids_bitmask => txIdsBitmask!;        // Array has 2 elements. Scalar size is 4.
    private readonly ArrayWrapper<byte> networkName;
    public ArrayWrapper<byte> network_name => networkName!;        // Array has 32 elements. Scalar size is 1.
    private readonly ArrayWrapper<byte> networkDescr;
    public ArrayWrapper<byte> network_descr => networkDescr!;        // Array has 96 elements. Scalar size is 1.
    /// <summary>
    /// Last four bytes of the record (424 to 427), so SizeBytes is 424 + 4.
    /// </summary>
    public uint crc
    {
        get => Underlying.Get<uint>(BytePtr + 424);        // Array has 0 elements. Scalar size is 4.
        set => Underlying.Set(BytePtr + 424, value);
    }
    /// <summary>
    /// bitIdx is added to every array's bit offset so that the arrays move with the scalar fields
    /// when the record sits inside a larger buffer.
    /// </summary>
    public GatewayConfig(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        nodeHashes = new ArrayWrapper<uint>(32 + bitIdx, underlying, [64]);      // Array has 64 elements. Scalar size is 4.
        networkAllIdsBitmask = new ArrayWrapper<uint>(2176 + bitIdx, underlying, [2]);     // Array has 2 elements. Scalar size is 4.
        txIdsBitmask = new ArrayWrapper<uint>(2304 + bitIdx, underlying, [2]);     // Array has 2 elements. Scalar size is 4.
        networkName = new ArrayWrapper<byte>(2368 + bitIdx, underlying, [32]);    // Array has 32 elements. Scalar size is 1.
        // Bit 2624 is byte 328; 328 + 96 = 424, which is where crc starts.
        networkDescr = new ArrayWrapper<byte>(2624 + bitIdx, underlying, [96]);    // Array has 96 elements. Scalar size is 1.
    }

    /// <summary>
    /// Parameterless form allocates a zeroed private buffer of exactly SizeBytes.
    /// </summary>
    public GatewayConfig() : this(new Memory<byte>(new byte[428]), 0)
    {
    }
}
