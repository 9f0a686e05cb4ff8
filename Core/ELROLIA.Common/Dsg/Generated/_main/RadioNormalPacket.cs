/*
 * Presents one 67-byte region as two alternative packet layouts, RadioNormalPacketFull and
 * RadioNormalPacketLimited, both built at bitIdx over the same memory. They describe overlapping
 * bytes rather than consecutive fields, so which interpretation applies to a given buffer is left
 * to the caller. PrettyPrint prints both interpretations one after the other, each two spaces
 * deeper.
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



public class RadioNormalPacket : StructWrapper
{
    /// <summary>
    /// 536 bits is exactly 67 bytes, an odd byte count with no padding to an even size.
    /// </summary>
    public const int SizeBits = 536;
    public const int SizeBytes = 67;
    
    protected override int SizeBytesLocal => SizeBytes;


    public RadioNormalPacketFull full_pkt { get; }
    public RadioNormalPacketLimited limited_pkt { get; }

    public RadioNormalPacket(Memory<byte> underlying, int bitIdx)
        : base(underlying, bitIdx)
    {
        full_pkt = new RadioNormalPacketFull(underlying, bitIdx);
        // limited_pkt receives bitIdx unchanged, the same start as full_pkt, rather than an offset
        // past it.
        limited_pkt = new RadioNormalPacketLimited(underlying, bitIdx);
    }
    
    public RadioNormalPacket(byte[] data) : this(data, 0) { }
    public RadioNormalPacket() : this(new byte[SizeBytes], 0) { }

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        string ind = new string(' ', indent);
        var sb = new System.Text.StringBuilder();
        sb.AppendLine($"{ind}full_pkt: # RadioNormalPacketFull");
        sb.AppendLine($"{full_pkt.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{ind}limited_pkt: # RadioNormalPacketLimited");
        sb.AppendLine($"{limited_pkt.PrettyPrint(indent + 2, hex)}");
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
