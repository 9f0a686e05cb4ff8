/*
 * Maps the 40-byte body of the SSP_CPU3_InitStaticInfo request onto a byte buffer and reads its
 * fields in place. Scalar fields have no backing store: each get or set goes straight to the
 * underlying memory at BytePtr plus a fixed byte offset, so values always reflect the buffer's
 * current contents. Array fields are ArrayWrapper views created once in the constructor at bit
 * offsets relative to bitIdx. PrettyPrint walks the fields in layout order and renders them as
 * indented, YAML-like lines.
 */
using System;
using System.Linq;
using System.Text;
using Util.Structs;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;
// Generated from file Main_Cmds\CynotoRequestSSP_CPU3_InitStaticInfo.yml

namespace Util.Garvevex.main_cmds
{
/// <summary>
/// 40-byte layout, offsets in bytes: header 0–3, id_code 4, config_id 8, fw_cpu1 12–13, fw_cpu2
/// 14–15, hw_version 16, pad1 17–19, garvevex_hash 20–39. Scalars use byte offsets and the arrays
/// use bit offsets, for example fw_cpu1 at bit 96 = byte 12.
/// </summary>
public class CynotoRequestSSP_CPU3_InitStaticInfo_Data : StructWrapper
{
    public const int SizeBits = 320;
    public const int SizeBytes = 40;
    protected override int SizeBytesLocal => SizeBytes;


    public  CynotoHeader header
    {
        get => _header ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.Garvevex.main_cmds.CynotoHeader Util.Garvevex.main_cmds.CynotoRequestSSP_CPU3_InitStaticInfo_Data::header()' is null.");
    }
    private readonly CynotoHeader _header;
    /// <summary>
    /// Four bytes at offset 4 are read and written on every access. Nothing is cached, so changes
    /// made to the buffer elsewhere show up immediately.
    /// </summary>
    public uint id_code
    {
        get => this.Underlying.Get<uint>(this.BytePtr + 4);
        set => this.Underlying.Set<uint>(this.BytePtr + 4, value);
    }
    /// <summary>
    /// Occupies bytes 8–11, directly after id_code, with no gap between the two.
    /// </summary>
    public uint config_id
    {
        get => this.Underlying.Get<uint>(this.BytePtr + 8);
        set => this.Underlying.Set<uint>(this.BytePtr + 8, value);
    }
    public  ArrayWrapper<byte> fw_cpu1
    {
        get => _fwCpu1 ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.Byte> Util.Garvevex.main_cmds.CynotoRequestSSP_CPU3_InitStaticInfo_Data::fw_cpu1()' is null.");
    }

    private readonly ArrayWrapper<byte> _fwCpu1;
    public  ArrayWrapper<byte> fw_cpu2
    {
        get => _fwCpu2 ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.Byte> Util.Garvevex.main_cmds.CynotoRequestSSP_CPU3_InitStaticInfo_Data::fw_cpu2()' is null.");
    }

    private readonly ArrayWrapper<byte> _fwCpu2;
    /// <summary>
    /// A single byte indexed through the Span, so no multi-byte conversion is involved.
    /// </summary>
    public byte hw_version
    {
        get => this.Underlying.Span[this.BytePtr + 16];
        set => this.Underlying.Span[this.BytePtr + 16] = value;
    }
    public  ArrayWrapper<byte> pad1
    {
        get => _pad1 ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.Byte> Util.Garvevex.main_cmds.CynotoRequestSSP_CPU3_InitStaticInfo_Data::pad1()' is null.");
    }

    private readonly ArrayWrapper<byte> _pad1;
    public  ArrayWrapper<byte> garvevex_hash
    {
        get => _garvevexHash ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.Byte> Util.Garvevex.main_cmds.CynotoRequestSSP_CPU3_InitStaticInfo_Data::garvevex_hash()' is null.");
    }

    private readonly ArrayWrapper<byte> _garvevexHash;

    public CynotoRequestSSP_CPU3_InitStaticInfo_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        // The header goes first at bitIdx + 0. The array offsets below assume the header ends at
        // bit 32, where id_code begins.
        this._header = new CynotoHeader (underlying, bitIdx + 0);
        // Bit 96 + bitIdx is byte 12, and 2 elements cover bytes 12–13.
        this._fwCpu1 = new ArrayWrapper<byte>(96 + bitIdx, underlying, 2);
        // Bit 112 is byte 14, so this array sits directly after fw_cpu1 and ends at byte 15, just
        // before hw_version at 16.
        this._fwCpu2 = new ArrayWrapper<byte>(112 + bitIdx, underlying, 2);
        // pad1 fills bytes 17–19 so that garvevex_hash begins on byte 20. Leaving it out would
        // shift the hash.
        this._pad1 = new ArrayWrapper<byte>(136 + bitIdx, underlying, 3);
        // Bit 160 is byte 20. Its 20 elements take the hash through byte 39, the last byte of the
        // 40-byte struct.
        this._garvevexHash = new ArrayWrapper<byte>(160 + bitIdx, underlying, 20);
    }

    /// <summary>
    /// A zero-filled 40-byte array at bit 0 makes every scalar, array and padding byte start at
    /// zero.
    /// </summary>
    public CynotoRequestSSP_CPU3_InitStaticInfo_Data() : this(new byte[SizeBytes], 0)
    { }

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        string ind = new(' ', indent);
        StringBuilder sb = new StringBuilder();
		sb.AppendLine($"{ind}header: # CynotoHeader");
		sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");
		// The label is padded to 40 columns and the value is left-aligned in 30. With hex on, X8
		// keeps all eight digits, so an id_code of 1 prints as 0x00000001 rather than 0x1.
		sb.AppendFormat((ind + "id_code:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{id_code:X8}" : id_code);
		sb.AppendFormat((ind + "config_id:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{config_id:X8}" : config_id);
		sb.AppendLine($"{ind}fw_cpu1: # byte");
		sb.AppendLine($"{fw_cpu1.PrettyPrint(indent + 2, hex)}");
		sb.AppendLine($"{ind}fw_cpu2: # byte");
		sb.AppendLine($"{fw_cpu2.PrettyPrint(indent + 2, hex)}");
		// hw_version uses X2, so a value of 5 prints as 0x05 in hex mode and as 5 otherwise.
		sb.AppendFormat((ind + "hw_version:").PadRight(40) + "{0,-30} # u8\n", hex ? $"0x{hw_version:X2}" : hw_version);
		sb.AppendLine($"{ind}pad1: # byte");
		// Padding bytes are printed like any other field, so nonzero filler is visible in the
		// output.
		sb.AppendLine($"{pad1.PrettyPrint(indent + 2, hex)}");
		sb.AppendLine($"{ind}garvevex_hash: # byte");
		sb.AppendLine($"{garvevex_hash.PrettyPrint(indent + 2, hex)}");
        return sb.ToString().Trim('\n');
    }
}
}
