/*
 * Lays four arrays of 16 uints each over a 256-byte buffer: directLoAge, directHiAge, allAge and
 * radioAge. Each array is an ArrayWrapper view created in the constructor, so reading or writing
 * an element touches the shared memory directly. PrettyPrint emits each array as a header and an
 * indented dump.
 */
using System;
using System.Text;
using ELROLIA.Common.Util;
using System.Numerics;
using static global::Util.ByteArrayExtensions;

namespace ELROLIA.Common.Dsg.Generated._main;

public class CommTimers : StructWrapper
{
    public const int SizeBits = 2048;
    public const int SizeBytes = 256;
    protected override int SizeBytesLocal => SizeBytes;

    public ArrayWrapper<uint> directLoAge { get; }

    public ArrayWrapper<uint> directHiAge { get; }

    public ArrayWrapper<uint> allAge { get; }

    public ArrayWrapper<uint> radioAge { get; }

    public CommTimers(Memory<byte> underlying, int bitIdx)
        : base(underlying, bitIdx)
    {
        // Each array is 16 x 32 bits = 512 bits (64 bytes), so the offsets step by 512. radioAge
        // at bit 1536 ends at bit 2048, matching SizeBits.
        directLoAge = new ArrayWrapper<uint>(bitIdx + 0, underlying, new int[]{16});
        directHiAge = new ArrayWrapper<uint>(bitIdx + 512, underlying, new int[]{16});
        allAge = new ArrayWrapper<uint>(bitIdx + 1024, underlying, new int[]{16});
        radioAge = new ArrayWrapper<uint>(bitIdx + 1536, underlying, new int[]{16});
    }

    public CommTimers(byte[] data)
        : this(new Memory<byte>(data), 0)
    {
    }

    public CommTimers()
        : this(new Memory<byte>(new byte[SizeBytes]), 0)
    {
    }

    /// <summary>
    /// The hex flag is passed through to each array's own PrettyPrint.
    /// </summary>
    public override string PrettyPrint(int indent = 0, bool hex = false)
    {
        string indentString = new string(' ', indent);

        StringBuilder sb = new StringBuilder();
        sb.AppendLine($"{indentString}directLoAge: # uint");
        sb.AppendLine($"{directLoAge.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{indentString}directHiAge: # uint");
        sb.AppendLine($"{directHiAge.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{indentString}allAge: # uint");
        sb.AppendLine($"{allAge.PrettyPrint(indent + 2, hex)}");
        sb.AppendLine($"{indentString}radioAge: # uint");
        sb.AppendLine($"{radioAge.PrettyPrint(indent + 2, hex)}");

        return sb.ToString().Trim('\n');
    }
}
