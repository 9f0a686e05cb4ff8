/*
 * Gives typed read and write access to a 52-byte record held in a Memory<byte>, with no field
 * values stored in the object itself. Each property computes its location as BytePtr plus a fixed
 * byte offset and goes through Underlying on every get and set. The fields are packed back to back
 * from offset 0 to 51 with no gaps, and each ushort and uint starts on a multiple of its own size.
 * PrettyPrint reads every property once, in layout order, and renders one aligned text line per
 * field.
 */
using System;
using System.Text;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;

namespace ELROLIA.Common.Dsg.Generated._main;

public class LogFifo : StructWrapper
{
    /// <summary>
    /// SizeBits is SizeBytes times 8 (52 × 8 = 416). The last field, test4, spans bytes 48 to 51,
    /// so the layout ends exactly at byte 52.
    /// </summary>
    public const int SizeBits = 416;
    public const int SizeBytes = 52;
    /// <summary>
    /// Reports the record length through the base class's abstract member. It must stay equal to
    /// SizeBytes and to the 52 bytes the parameterless constructor allocates.
    /// </summary>
    protected override int SizeBytesLocal => SizeBytes;

    /// [offset: 0]
    public ushort nextWritePtr
    {
        // Two-byte read at the record start. Byte order is whatever Underlying.Get<ushort> uses,
        // and every multi-byte field here shares it.
        get => Underlying.Get<ushort>(BytePtr + 0);
        set => Underlying.Set(BytePtr + 0, value);
    }

    /// [offset: 2]
    public ushort nextReadPtr
    {
        get => Underlying.Get<ushort>(BytePtr + 2);
        set => Underlying.Set(BytePtr + 2, value);
    }

    /// [offset: 4]
    public ushort currentReadPtr
    {
        get => Underlying.Get<ushort>(BytePtr + 4);
        set => Underlying.Set(BytePtr + 4, value);
    }

    /// [offset: 6]
    public ushort currentSendLength
    {
        get => Underlying.Get<ushort>(BytePtr + 6);
        set => Underlying.Set(BytePtr + 6, value);
    }

    /// [offset: 8]
    public uint cnt
    {
        // cnt fills bytes 8 to 11, directly after the four ushort fields at 0, 2, 4 and 6.
        get => Underlying.Get<uint>(BytePtr + 8);
        set => Underlying.Set(BytePtr + 8, value);
    }

    /// [offset: 12]
    public byte comState
    {
        // Single-byte fields index the span directly instead of going through Get and Set, so no
        // byte order applies to them.
        get => Underlying.Span[BytePtr + 12];
        set => Underlying.Span[BytePtr + 12] = value;
    }

    /// [offset: 13]
    public byte reTryCnts
    {
        get => Underlying.Span[BytePtr + 13];
        set => Underlying.Span[BytePtr + 13] = value;
    }

    /// [offset: 14]
    public ushort missedQueryNums
    {
        // Fills bytes 14 and 15, behind the two single bytes at 12 and 13, which leaves timeOut
        // starting at 16, a four-byte boundary.
        get => Underlying.Get<ushort>(BytePtr + 14);
        set => Underlying.Set(BytePtr + 14, value);
    }

    /// [offset: 16]
    public uint timeOut
    {
        get => Underlying.Get<uint>(BytePtr + 16);
        set => Underlying.Set(BytePtr + 16, value);
    }

    /// [offset: 20]
    public uint oldestSeqNr
    {
        get => Underlying.Get<uint>(BytePtr + 20);
        set => Underlying.Set(BytePtr + 20, value);
    }

    /// [offset: 24]
    public uint newestSeqNr
    {
        get => Underlying.Get<uint>(BytePtr + 24);
        set => Underlying.Set(BytePtr + 24, value);
    }

    /// [offset: 28]
    public uint bkpStartSector
    {
        // The four uint fields at 16, 20, 24 and 28 run back to back up to byte 31, where the next
        // pair of single bytes begins.
        get => Underlying.Get<uint>(BytePtr + 28);
        set => Underlying.Set(BytePtr + 28, value);
    }

    /// [offset: 32]
    public byte nrOfFiles
    {
        get => Underlying.Span[BytePtr + 32];
        set => Underlying.Span[BytePtr + 32] = value;
    }

    /// [offset: 33]
    public byte gotRespond
    {
        get => Underlying.Span[BytePtr + 33];
        set => Underlying.Span[BytePtr + 33] = value;
    }

    /// [offset: 34]
    public ushort fileNrIndex
    {
        get => Underlying.Get<ushort>(BytePtr + 34);
        set => Underlying.Set(BytePtr + 34, value);
    }

    /// [offset: 36]
    public uint test1
    {
        get => Underlying.Get<uint>(BytePtr + 36);
        set => Underlying.Set(BytePtr + 36, value);
    }

    /// [offset: 40]
    public uint test2
    {
        get => Underlying.Get<uint>(BytePtr + 40);
        set => Underlying.Set(BytePtr + 40, value);
    }

    /// [offset: 44]
    public uint test3
    {
        get => Underlying.Get<uint>(BytePtr + 44);
        set => Underlying.Set(BytePtr + 44, value);
    }

    /// [offset: 48]
    public uint test4
    {
        get => Underlying.Get<uint>(BytePtr + 48);
        set => Underlying.Set(BytePtr + 48, value);
    }

    /// <summary>
    /// Views existing memory starting at bit position bitIdx. This constructor adds no length check
    /// of its own; fields are read in place from there onward.
    /// </summary>
    public LogFifo(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
    }

    /// <summary>
    /// Starts the view at bit 0 of the array. Memory&lt;byte&gt; wraps the array rather than
    /// copying it.
    /// </summary>
    public LogFifo(byte[] data) : this(new Memory<byte>(data), 0)
    {
    }

    /// <summary>
    /// Allocates a fresh 52-byte buffer, which C# zero-fills, so every field of a new instance
    /// reads as 0 until set.
    /// </summary>
    public LogFifo() : this(new Memory<byte>(new byte[52]), 0)
    {
    }

    /// <summary>
    /// Each line is the indented label padded to 40 characters, the value left-aligned in 30, then
    /// a type tag such as '# u16'. With hex set, values print as hex padded to the field width:
    /// nextWritePtr 10 gives 0x000A, and cnt 10 gives 0x0000000A. Otherwise the boxed number prints
    /// in decimal.
    /// </summary>
    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        string spaces = new string(' ', indent);
        StringBuilder sb = new StringBuilder();
        sb.AppendFormat((spaces + "nextWritePtr:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{nextWritePtr:X4}" : (object)nextWritePtr);
        sb.AppendFormat((spaces + "nextReadPtr:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{nextReadPtr:X4}" : (object)nextReadPtr);
        sb.AppendFormat((spaces + "currentReadPtr:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{currentReadPtr:X4}" : (object)currentReadPtr);
        sb.AppendFormat((spaces + "currentSendLength:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{currentSendLength:X4}" : (object)currentSendLength);
        sb.AppendFormat((spaces + "cnt:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{cnt:X8}" : (object)cnt);
        sb.AppendFormat((spaces + "comState:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{comState:X2}" : (object)comState);
        sb.AppendFormat((spaces + "reTryCnts:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{reTryCnts:X2}" : (object)reTryCnts);
        sb.AppendFormat((spaces + "missedQueryNums:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{missedQueryNums:X4}" : (object)missedQueryNums);
        sb.AppendFormat((spaces + "timeOut:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{timeOut:X8}" : (object)timeOut);
        sb.AppendFormat((spaces + "oldestSeqNr:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{oldestSeqNr:X8}" : (object)oldestSeqNr);
        sb.AppendFormat((spaces + "newestSeqNr:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{newestSeqNr:X8}" : (object)newestSeqNr);
        sb.AppendFormat((spaces + "bkpStartSector:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{bkpStartSector:X8}" : (object)bkpStartSector);
        sb.AppendFormat((spaces + "nrOfFiles:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{nrOfFiles:X2}" : (object)nrOfFiles);
        sb.AppendFormat((spaces + "gotRespond:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{gotRespond:X2}" : (object)gotRespond);
        sb.AppendFormat((spaces + "fileNrIndex:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{fileNrIndex:X4}" : (object)fileNrIndex);
        sb.AppendFormat((spaces + "test1:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{test1:X8}" : (object)test1);
        sb.AppendFormat((spaces + "test2:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{test2:X8}" : (object)test2);
        sb.AppendFormat((spaces + "test3:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{test3:X8}" : (object)test3);
        sb.AppendFormat((spaces + "test4:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{test4:X8}" : (object)test4);
        // Trim('\n') removes the newline the last AppendFormat added, so the text ends on the
        // test4 line.
        return sb.ToString().Trim('\n');
    }
}
