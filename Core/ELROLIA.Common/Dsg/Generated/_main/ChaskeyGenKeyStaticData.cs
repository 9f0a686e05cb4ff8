/*
 * Views a 76-byte block of 16 serial numbers, a configuration id, firmware info bytes and a
 * counter over a shared byte buffer. Scalar fields use byte offsets from BytePtr. The two arrays
 * are created in the constructor at bit offsets, and all reads and writes go straight to the
 * wrapped memory.
 */
using System;
using System.Text;
using ELROLIA.Common.Util;
using System.Numerics;
using static global::Util.ByteArrayExtensions;

namespace ELROLIA.Common.Dsg.Generated._main;

public class ChaskeyGenKeyStaticData : StructWrapper
{
    public const int SizeBits = 608;
    public const int SizeBytes = 76;
    protected override int SizeBytesLocal => SizeBytes;

    /// <summary>
    /// Sixteen uints span bits 0 to 511 (bytes 0 to 63), so cfg_id lands at byte 64.
    /// </summary>
    public ArrayWrapper<uint> serial_nrs { get; }

    public uint cfg_id
    {
        get => global::Util.ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 64);
        set => global::Util.ByteArrayExtensions.Set<uint>(Underlying, BytePtr + 64, value);

    }

    public ArrayWrapper<byte> firmware_infos { get; }

    public uint node0_restart_session_counter
    {
        get => global::Util.ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 72);
        set => global::Util.ByteArrayExtensions.Set<uint>(Underlying, BytePtr + 72, value);

    }

    public ChaskeyGenKeyStaticData(Memory<byte> underlying, int bitIdx)
        : base(underlying, bitIdx)
    {
        serial_nrs = new ArrayWrapper<uint>(bitIdx + 0, underlying, new int[]{16});
        // Bit 544 is byte 68, just after cfg_id. The 4 bytes reach 71, which puts
        // node0_restart_session_counter at 72 and ends the record at 76.
        firmware_infos = new ArrayWrapper<byte>(bitIdx + 544, underlying, new int[]{4});
    }

    public ChaskeyGenKeyStaticData(byte[] data)
        : this(new Memory<byte>(data), 0)
    {
    }

    public ChaskeyGenKeyStaticData()
        : this(new Memory<byte>(new byte[SizeBytes]), 0)
    {
    }

    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        string indentString = new string(' ', indent);

        StringBuilder sb = new StringBuilder();
        // Arrays are printed as a header line followed by their own dump, two spaces deeper.
        sb.AppendLine($"{indentString}serial_nrs: # uint");
        sb.AppendLine($"{serial_nrs.PrettyPrint(indent + 2, hex)}");
        sb.AppendFormat(($"{indentString}cfg_id:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{cfg_id:X8}" : cfg_id);
        sb.AppendLine($"{indentString}firmware_infos: # byte");
        sb.AppendLine($"{firmware_infos.PrettyPrint(indent + 2, hex)}");
        sb.AppendFormat(($"{indentString}node0_restart_session_counter:").PadRight(40) + "{0,-30} # u32\n", hex ? $"0x{node0_restart_session_counter:X8}" : node0_restart_session_counter);

        return sb.ToString().Trim('\n');
    }
}
