/*
 * Maps the 9-byte GetStatus answer over a shared buffer: a CynotoHeader in bytes 0–3, 16-bit
 * features at byte 4, 16-bit type at byte 6 and an 8-bit log status at byte 8. The enum properties
 * convert to and from their raw width on each access. PrettyPrint lists the header, then each
 * field with its wire width tag.
 */
using System;
using System.Text;
using ELROLIA.Common.Util;
using static Util.ByteArrayExtensions;

namespace ELROLIA.Common.Dsg.Generated._main;

public class CynotoAnswerSSP_XFlashGetStatus_Data(Memory<byte> underlying, int bitIdx) : StructWrapper(underlying, bitIdx)
{
    public const int SizeBits = 72;

    public const int SizeBytes = 9;
    protected override int SizeBytesLocal => SizeBytes;

    public CynotoHeader header { get; } = new CynotoHeader(underlying, bitIdx);
    public XFLASH_FEATURES  xflash_features
    {
        get => (XFLASH_FEATURES)Underlying.Get<UInt16>(BytePtr + 4);
        set => Underlying.Set(BytePtr + 4, (UInt16)value);
    }
    public XFLASH_TYPE  xflash_type
    {
        get => (XFLASH_TYPE)Underlying.Get<UInt16>(BytePtr + 6);
        set => Underlying.Set(BytePtr + 6, (UInt16)value);
    }
    public XFLASH_LOG_STATUS  flash_status
    {
        // Only one byte is read, so flash_status can only hold values 0–255. In the default
        // unchecked context, the setter's byte cast keeps just the low eight bits of any larger
        // enum value.
        get => (XFLASH_LOG_STATUS)Underlying.Get<byte>(BytePtr + 8);
        set => Underlying.Set(BytePtr + 8, (byte)value);
    }

    public CynotoAnswerSSP_XFlashGetStatus_Data(byte[] data) : this(new Memory<byte>(data), 0) {}
    public CynotoAnswerSSP_XFlashGetStatus_Data() : this(new Memory<byte>(new byte[SizeBytes]), 0) {}

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        var indentStr = new string(' ', indent);
        var sb = new StringBuilder();

        sb.AppendLine($"{indentStr}header: # CynotoHeader");
        sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");
        sb.AppendFormat((indentStr + "xflash_features:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{(UInt16)xflash_features:X4}" : xflash_features);
        sb.AppendFormat((indentStr + "xflash_type:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{(UInt16)xflash_type:X4}" : xflash_type);
        // X2 matches the one-byte field, e.g. 5 prints as 0x05.
        sb.AppendFormat((indentStr + "flash_status:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{(byte)flash_status:X2}" : flash_status);

        return sb.ToString().Trim('\n');
    }

}
