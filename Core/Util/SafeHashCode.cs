using System;
using System.Buffers.Binary;
using System.Text;

namespace Util;

/// <summary>
/// Deterministic hash accumulator (32-bit FNV-1a over the bytes added). Unlike System.HashCode it
/// gives the same result in every process, so the hashes can be stored and compared later.
/// Add changes this value and also returns it, for chaining.
/// </summary>
public struct SafeHashCode
{
    private const uint OffsetBasis = 2166136261;
    private const uint Prime = 16777619;

    // Kept XOR-ed with the offset basis, so that default(SafeHashCode) is the empty hash.
    private uint _state;

    public SafeHashCode Add(byte[] data)
    {
        uint hash = _state ^ OffsetBasis;
        foreach (byte b in data)
            hash = (hash ^ b) * Prime;
        _state = hash ^ OffsetBasis;
        return this;
    }

    public SafeHashCode Add(int value)
    {
        var bytes = new byte[4];
        BinaryPrimitives.WriteInt32LittleEndian(bytes, value);
        return Add(bytes);
    }

    /// <summary>
    /// A null string adds the same as an empty one.
    /// </summary>
    public SafeHashCode Add(string? value) => Add(Encoding.UTF8.GetBytes(value ?? ""));

    public int ToHashCode() => (int)(_state ^ OffsetBasis);
}
