/*
 * Gives typed read and write access to a 24-byte record held in a caller's Memory<byte>. Scalar
 * properties work at byte offsets from BytePtr, and the two byte arrays are ArrayWrappers over the
 * same memory.
 */
using System;
using Util;
using static Util.ByteArrayExtensions;

namespace Serial.Data.Dsg
{
public class ProdData : StructWrapper
{
	/// <summary>
	/// SizeBits and SizeBytes describe the same span, and the fields below end exactly at byte 23,
	/// the last pad byte.
	/// </summary>
	public const int SizeBits = 192;
	public const int SizeBytes = 24;


	protected override int SizeBytesLocal => SizeBytes;

	public ushort sw_id1 { get { return this.Underlying.Get<ushort>(BytePtr); } set { this.Underlying.Set<ushort>(BytePtr, value); } }
	public ushort sw_id2 { get { return this.Underlying.Get<ushort>(BytePtr + 2); } set { this.Underlying.Set<ushort>(BytePtr + 2, value); } }
	public ushort prod_id1 { get { return this.Underlying.Get<ushort>(BytePtr + 4); } set { this.Underlying.Set<ushort>(BytePtr + 4, value); } }
	public ushort prod_id2 { get { return this.Underlying.Get<ushort>(BytePtr + 6); } set { this.Underlying.Set<ushort>(BytePtr + 6, value); } }
	public ArrayWrapper<byte> sw_version { get; }
	public byte num_cpus { get { return this.Underlying.Span[BytePtr + 10]; } set { this.Underlying.Span[BytePtr + 10] = value; } }
	public byte hw_version { get { return this.Underlying.Span[BytePtr + 11]; } set { this.Underlying.Span[BytePtr + 11] = value; } }
	public uint serial_number { get { return this.Underlying.Get<uint>(BytePtr + 12); } set { this.Underlying.Set<uint>(BytePtr + 12, value); } }
	public byte cpu_type { get { return this.Underlying.Span[BytePtr + 16]; } set { this.Underlying.Span[BytePtr + 16] = value; } }
	public ArrayWrapper<byte> pad { get; }

	public ProdData(Memory<byte> underlying, int bitIdx = 0) : base(underlying, bitIdx)
	{
		// ArrayWrapper positions count bits: 64 is byte 8, just after prod_id2 at bytes 6-7, so
		// sw_version fills bytes 8-9 before num_cpus at 10.
		sw_version = new ArrayWrapper<byte>(64 + bitIdx, underlying, new[] { 2 });
		// Bit 136 is byte 17, right after cpu_type, and seven pad bytes reach byte 23.
		pad = new ArrayWrapper<byte>(136 + bitIdx, underlying, new[] { 7 });
	}

	/// <summary>
	/// Backs a standalone instance with a new zeroed buffer of exactly SizeBytes, starting at bit
	/// 0.
	/// </summary>
	public ProdData() : this(new Memory<byte>(new byte[SizeBytes]), 0)
	{

	}
}
}
