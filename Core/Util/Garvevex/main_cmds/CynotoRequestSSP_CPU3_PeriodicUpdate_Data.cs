/*
 * Maps the 58-byte body of the SSP_CPU3_PeriodicUpdate request onto a byte buffer. A
 * CynotoHeaderReqExtended fills bytes 0–11. It is followed by four scalar status fields, an array
 * of 16 ushorts, and a closing ushort. Scalars read and write the buffer directly on each access,
 * while the header and array wrappers are built once in the constructor over the same Memory.
 * PrettyPrint emits every field in layout order.
 */
using System;
using System.Linq;
using System.Text;
using Util.Structs;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;
// Generated from file Main_Cmds\CynotoRequestSSP_CPU3_PeriodicUpdate.yml

namespace Util.Garvevex.main_cmds
{
public class CynotoRequestSSP_CPU3_PeriodicUpdate_Data : StructWrapper
{
    public const int SizeBits = 464;
    public const int SizeBytes = 58;
    protected override int SizeBytesLocal => SizeBytes;


    public  CynotoHeaderReqExtended header
    {
        get => _header ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.Garvevex.main_cmds.CynotoHeaderReqExtended Util.Garvevex.main_cmds.CynotoRequestSSP_CPU3_PeriodicUpdate_Data::header()' is null.");
    }
    private readonly CynotoHeaderReqExtended _header;
    /// <summary>
    /// io_status takes bytes 12–13, the first bytes after the 12-byte extended header.
    /// </summary>
    public ushort io_status
    {
        get => this.Underlying.Get<ushort>(this.BytePtr + 12);
        set => this.Underlying.Set<ushort>(this.BytePtr + 12, value);
    }
    /// <summary>
    /// Bytes 14–15 directly follow io_status.
    /// </summary>
    public ushort io_errors
    {
        get => this.Underlying.Get<ushort>(this.BytePtr + 14);
        set => this.Underlying.Set<ushort>(this.BytePtr + 14, value);
    }
    /// <summary>
    /// Bytes 16–19. In PrettyPrint hex mode this field is shown with eight digits.
    /// </summary>
    public uint temperature
    {
        get => this.Underlying.Get<uint>(this.BytePtr + 16);
        set => this.Underlying.Set<uint>(this.BytePtr + 16, value);
    }
    /// <summary>
    /// Bytes 20–23. global_memories starts immediately after, at byte 24.
    /// </summary>
    public uint voltage
    {
        get => this.Underlying.Get<uint>(this.BytePtr + 20);
        set => this.Underlying.Set<uint>(this.BytePtr + 20, value);
    }
    public  ArrayWrapper<ushort> global_memories
    {
        get => _globalMemories ?? throw new System.InvalidOperationException("[NullGuard] Return value of property 'Util.ArrayWrapper`1<System.UInt16> Util.Garvevex.main_cmds.CynotoRequestSSP_CPU3_PeriodicUpdate_Data::global_memories()' is null.");
    }

    private readonly ArrayWrapper<ushort> _globalMemories;
    /// <summary>
    /// Bytes 56–57 close the struct: 56 + 2 = 58 = SizeBytes.
    /// </summary>
    public ushort fatal_error_code
    {
        get => this.Underlying.Get<ushort>(this.BytePtr + 56);
        set => this.Underlying.Set<ushort>(this.BytePtr + 56, value);
    }

    public CynotoRequestSSP_CPU3_PeriodicUpdate_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
    {
        this._header = new CynotoHeaderReqExtended (underlying, bitIdx + 0);
        // Bit 192 + bitIdx is byte 24. Its 16 ushort elements take 32 bytes, ending at byte 55,
        // just before fatal_error_code.
        this._globalMemories = new ArrayWrapper<ushort>(192 + bitIdx, underlying, 16);
    }

    /// <summary>
    /// Allocates its own zero-filled 58-byte buffer at bit 0, so a standalone instance reads zeros
    /// everywhere.
    /// </summary>
    public CynotoRequestSSP_CPU3_PeriodicUpdate_Data() : this(new byte[SizeBytes], 0)
    { }

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        string ind = new(' ', indent);
        StringBuilder sb = new StringBuilder();
		sb.AppendLine($"{ind}header: # CynotoHeaderReqExtended");
		sb.AppendLine($"{header.PrettyPrint(indent + 2, hex)}");
		// u16 fields use X4, so in hex mode an io_status of 10 prints as 0x000A. Labels are padded
		// to 40 columns and values left-aligned in 30.
		sb.AppendFormat((ind + "io_status:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{io_status:X4}" : io_status);
		sb.AppendFormat((ind + "io_errors:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{io_errors:X4}" : io_errors);
		sb.AppendFormat((ind + "temperature:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{temperature:X8}" : temperature);
		sb.AppendFormat((ind + "voltage:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{voltage:X8}" : voltage);
		sb.AppendLine($"{ind}global_memories: # ushort");
		sb.AppendLine($"{global_memories.PrettyPrint(indent + 2, hex)}");
		// The last scalar printed, matching its final position in the layout.
		sb.AppendFormat((ind + "fatal_error_code:").PadRight(40) + "{0,-30} # u16\n", hex ? $"0x{fatal_error_code:X4}" : fatal_error_code);
        return sb.ToString().Trim('\n');
    }
}
}
