/*
 * Exposes five byte values stored back to back in a 5-byte buffer. Each property reads or writes
 * its byte at a fixed offset from BytePtr. There are no arrays, so the constructor only forwards
 * the memory and bit position to the base, and PrettyPrint prints one aligned line per byte.
 */
namespace ELROLIA.Common.Dsg.Generated._main;
public class NrmlPacketConsts : StructWrapper
{
    public const int SizeBits = 40;
    public const int SizeBytes = 5;

    /// <summary>
    /// Returns the literal 5 rather than SizeBytes, so the two must be kept equal by hand.
    /// </summary>
    protected override int SizeBytesLocal => 5;
    public byte used_hash_length
    {
        get => Underlying.Span[BytePtr];
        set => Underlying.Span[BytePtr] = value;
    }
    public byte hash_offset_to_del
    {
        // Offsets 0 through 4 cover the five bytes with no padding; a new field needs its own
        // offset and larger size constants.
        get => Underlying.Span[BytePtr + 1];
        set => Underlying.Span[BytePtr + 1] = value;
    }
    public byte memory_offset
    {
        get => Underlying.Span[BytePtr + 2];
        set => Underlying.Span[BytePtr + 2] = value;
    }
    public byte delay_offset
    {
        get => Underlying.Span[BytePtr + 3];
        set => Underlying.Span[BytePtr + 3] = value;
    }
    public byte nr_of_dbg_items
    {
        get => Underlying.Span[BytePtr + 4];
        set => Underlying.Span[BytePtr + 4] = value;
    }

    public NrmlPacketConsts(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
    }

    public NrmlPacketConsts(byte[] data) : this(new Memory<byte>(data), 0) { }
    public NrmlPacketConsts() : this(new Memory<byte>(new byte[SizeBytes]), 0) { }

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        string indch = new(' ', indent);
        System.Text.StringBuilder sb = new();
        // The label width -SizeBits gives 40 columns only because SizeBits is 40, matching the -40
        // used by the other wrappers; changing SizeBits would also shift this alignment.
        sb.AppendFormat($"{indch + nameof(used_hash_length) + ':',-SizeBits}{{0,-30}} # u8\n", hex ? $"0x{used_hash_length:X2}" : used_hash_length);
        sb.AppendFormat($"{indch + nameof(hash_offset_to_del) + ':',-SizeBits}{{0,-30}} # u8\n", hex ? $"0x{hash_offset_to_del:X2}" : hash_offset_to_del);
        sb.AppendFormat($"{indch + nameof(memory_offset) + ':',-SizeBits}{{0,-30}} # u8\n", hex ? $"0x{memory_offset:X2}" : memory_offset);
        sb.AppendFormat($"{indch + nameof(delay_offset) + ':',-SizeBits}{{0,-30}} # u8\n", hex ? $"0x{delay_offset:X2}" : delay_offset);
        sb.AppendFormat($"{indch + nameof(nr_of_dbg_items) + ':',-SizeBits}{{0,-30}} # u8\n", hex ? $"0x{nr_of_dbg_items:X2}" : nr_of_dbg_items);
        return sb.ToString().Trim('\n');
    }
}
