// AUTO-GENERATED. Run generate script to update.

using System;
using System.Text;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;

namespace ELROLIA.Common.Dsg.Generated._main;

/// <summary>
/// Gives typed read and write access to a 464-byte record inside a shared byte buffer, starting at
/// a bit position the caller supplies. The u16 scalars are read and written in place at fixed byte
/// offsets from BytePtr. The six 16-element u16 arrays and the nested CommTimers record are wrapper
/// objects that the constructor builds once over the same buffer, so a write through any of them
/// changes that one buffer. PrettyPrint walks the layout in order and passes each nested part to
/// its own PrettyPrint at a deeper indent.
/// </summary>
public class FastDataState : StructWrapper
{
    public const int SizeBits = 3712;

    public const int SizeBytes = 464;

    protected override int SizeBytesLocal => SizeBytes;

    /// <summary>
    /// The four u16 fields take bytes 0..7, or bits 0..63, which is why the first array in the
    /// constructor starts at bit 64.
    /// </summary>
    public ushort myInpState
    {
        get => Underlying.Get<ushort>(BytePtr);
        set => Underlying.Set<ushort>(BytePtr, value);
    }

    public ushort myOutState
    {
        get => Underlying.Get<ushort>(BytePtr + 2);
        set => Underlying.Set<ushort>(BytePtr + 2, value);
    }

    public ushort instantFailedIO
    {
        get => Underlying.Get<ushort>(BytePtr + 4);
        set => Underlying.Set<ushort>(BytePtr + 4, value);
    }

    public ushort accumulatedStickyFailedIO
    {
        get => Underlying.Get<ushort>(BytePtr + 6);
        set => Underlying.Set<ushort>(BytePtr + 6, value);
    }

    public ArrayWrapper<ushort> commMemDirectLo { get; }

    public ArrayWrapper<ushort> commMemDirectHi { get; }

    public ArrayWrapper<ushort> commMemAll { get; }

    public ArrayWrapper<ushort> commDirectLoGotActiveZero { get; }

    public ArrayWrapper<ushort> commDirectHiGotActiveZero { get; }

    public ArrayWrapper<ushort> commAllGotActiveZero { get; }

    public CommTimers commTimers { get; }

    /// <summary>
    /// The last three u16 fields take bytes 456..461, after commTimers; no accessor covers bytes
    /// 462..463 of the 464-byte size.
    /// </summary>
    public ushort toggleWhenOkOSSD
    {
        get => Underlying.Get<ushort>(BytePtr + 456);
        set => Underlying.Set<ushort>(BytePtr + 456, value);
    }

    public ushort rawOutputPinStatus
    {
        get => Underlying.Get<ushort>(BytePtr + 458);
        set => Underlying.Set<ushort>(BytePtr + 458, value);
    }

    public ushort u16FrameNrAccuracy
    {
        get => Underlying.Get<ushort>(BytePtr + 460);
        set => Underlying.Set<ushort>(BytePtr + 460, value);
    }

    public FastDataState(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        // Array wrappers take a bit position as their first argument, unlike nested records, which
        // take (buffer, bitIdx). Each array is 16 × 16 = 256 bits, so the starts step by 256: 64,
        // 320, 576 and so on up to 1344.
        this.commMemDirectLo = new(64 + bitIdx, underlying, 16);
        this.commMemDirectHi = new(320 + bitIdx, underlying, 16);
        this.commMemAll = new(576 + bitIdx, underlying, 16);
        this.commDirectLoGotActiveZero = new(832 + bitIdx, underlying, 16);
        this.commDirectHiGotActiveZero = new(1088 + bitIdx, underlying, 16);
        this.commAllGotActiveZero = new(1344 + bitIdx, underlying, 16);
        // Bit 1600 is byte 200, and toggleWhenOkOSSD sits at byte 456, so commTimers spans the 256
        // bytes 200..455.
        this.commTimers = new(underlying, 1600 + bitIdx);
    }

    /// <summary>
    /// A byte array converts implicitly to a Memory&lt;byte&gt; over that same array, so reads and
    /// writes hit the caller's bytes from bit 0.
    /// </summary>
    public FastDataState(byte[] data) : this(data, 0)
    {
    }

    /// <summary>
    /// Starts from a zero-filled buffer of exactly SizeBytes.
    /// </summary>
    public FastDataState() : this(new byte[SizeBytes])
    {
    }

    /// <summary>
    /// Each scalar line pads "name:" to 40 characters, left-aligns the value in 30 and adds a type
    /// tag; in hex mode a u16 prints as four digits, so 1000 becomes 0x03E8.
    /// </summary>
    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        var indentStr = new string(' ', indent);
        StringBuilder sb = new();

        sb.AppendFormat((indentStr + "myInpState:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{myInpState:X4}" : myInpState);
        sb.AppendFormat((indentStr + "myOutState:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{myOutState:X4}" : myOutState);
        sb.AppendFormat((indentStr + "instantFailedIO:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{instantFailedIO:X4}" : instantFailedIO);
        sb.AppendFormat((indentStr + "accumulatedStickyFailedIO:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{accumulatedStickyFailedIO:X4}" : accumulatedStickyFailedIO);
        sb.AppendLine($"{indentStr}commMemDirectLo: # ushort");
        sb.AppendLine($"{commMemDirectLo.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{indentStr}commMemDirectHi: # ushort");
        sb.AppendLine($"{commMemDirectHi.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{indentStr}commMemAll: # ushort");
        sb.AppendLine($"{commMemAll.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{indentStr}commDirectLoGotActiveZero: # ushort");
        sb.AppendLine($"{commDirectLoGotActiveZero.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{indentStr}commDirectHiGotActiveZero: # ushort");
        sb.AppendLine($"{commDirectHiGotActiveZero.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{indentStr}commAllGotActiveZero: # ushort");
        sb.AppendLine($"{commAllGotActiveZero.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{indentStr}commTimers: # CommTimers");
        sb.AppendLine($"{commTimers.PrettyPrint(indent + 2, hex)}");
        sb.AppendFormat((indentStr + "toggleWhenOkOSSD:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{toggleWhenOkOSSD:X4}" : toggleWhenOkOSSD);
        sb.AppendFormat((indentStr + "rawOutputPinStatus:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{rawOutputPinStatus:X4}" : rawOutputPinStatus);
        sb.AppendFormat((indentStr + "u16FrameNrAccuracy:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{u16FrameNrAccuracy:X4}" : u16FrameNrAccuracy);

        return sb.ToString().Trim('\n');
    }
}
