/*
 * Maps the 12-byte GetInfo answer onto a shared buffer: a CynotoHeader in bytes 0–3, then four
 * 16-bit words holding a features value, a type value, the current log sector and the next log
 * sector to erase. Each property reads or writes the buffer on every access, so nothing is cached
 * here. PrettyPrint emits the header block and one aligned line per field.
 */
using System;
using System.Text;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;

namespace ELROLIA.Common.Dsg.Generated._main;

public class CynotoAnswerSSP_XFlashGetInfo_Data(Memory<byte> underlying, int bitIdx) : StructWrapper(underlying, bitIdx)
{
    public const int SizeBits = 96;

    public const int SizeBytes = 12;
    protected override int SizeBytesLocal => SizeBytes;

    public CynotoHeader header { get; } = new CynotoHeader(underlying, bitIdx);
    public XFLASH_FEATURES  xflash_features
    {
        // The stored word is cast to XFLASH_FEATURES. A raw value with no matching member still
        // comes back, just as a number.
        get => (XFLASH_FEATURES)Underlying.Get<UInt16>(BytePtr + 4);
        set => Underlying.Set(BytePtr + 4, (UInt16)value);
    }
    public XFLASH_TYPE  xflash_type
    {
        get => (XFLASH_TYPE)Underlying.Get<UInt16>(BytePtr + 6);
        set => Underlying.Set(BytePtr + 6, (UInt16)value);
    }
    public UInt16  current_log_sector
    {
        get => Underlying.Get<UInt16>(BytePtr + 8);
        set => Underlying.Set(BytePtr + 8, value);
    }
    public UInt16  next_erase_log_sector
    {
        get => Underlying.Get<UInt16>(BytePtr + 10);
        set => Underlying.Set(BytePtr + 10, value);
    }

    public CynotoAnswerSSP_XFlashGetInfo_Data(byte[] data) : this(new Memory<byte>(data), 0) {}
    public CynotoAnswerSSP_XFlashGetInfo_Data() : this(new Memory<byte>(new byte[SizeBytes]), 0) {}

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        var indentStr = new string(' ', indent);
        var sb = new StringBuilder();

        sb.AppendLine($"{indentStr}header: # CynotoHeader");
        sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");
        // In hex mode the enums are cast back to UInt16 so that X4 prints the raw word, e.g. 3 as
        // 0x0003. Otherwise the enum's own text fills the 30-wide column: its member name, or the
        // number if no member matches.
        sb.AppendFormat((indentStr + "xflash_features:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{(UInt16)xflash_features:X4}" : xflash_features);
        sb.AppendFormat((indentStr + "xflash_type:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{(UInt16)xflash_type:X4}" : xflash_type);
        sb.AppendFormat((indentStr + "current_log_sector:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{current_log_sector:X4}" : current_log_sector);
        sb.AppendFormat((indentStr + "next_erase_log_sector:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{next_erase_log_sector:X4}" : next_erase_log_sector);

        return sb.ToString().Trim('\n');
    }

}
