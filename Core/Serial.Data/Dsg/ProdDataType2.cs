/*
 * Maps a 108-byte product record onto a caller's Memory<byte>. Single bytes, ushorts and uints are
 * read and written at fixed byte offsets from BytePtr. The four fixed-length byte strings are
 * exposed as ArrayWrappers over the same memory, so writes through either kind of accessor land in
 * one buffer.
 */
using System;
using Util;
using static Util.ByteArrayExtensions;

namespace Serial.Data.Dsg
{
public class ProdDataType2 : StructWrapper
{
	public const int SizeBits = 864;
	public const int SizeBytes = 108;


	protected override int SizeBytesLocal => SizeBytes;

	/// <summary>
	/// Fields are packed with no alignment gaps: after these three leading bytes, productID starts
	/// at byte 3.
	/// </summary>
	public byte structureType { get { return this.Underlying.Span[BytePtr]; } set { this.Underlying.Span[BytePtr] = value; } }
	public byte trabusType1 { get { return this.Underlying.Span[BytePtr + 1]; } set { this.Underlying.Span[BytePtr + 1] = value; } }
	public byte trabusType2 { get { return this.Underlying.Span[BytePtr + 2]; } set { this.Underlying.Span[BytePtr + 2] = value; } }
	public ArrayWrapper<byte> productID { get; }
	public byte productChr { get { return this.Underlying.Span[BytePtr + 20]; } set { this.Underlying.Span[BytePtr + 20] = value; } }
	public byte productSubNr { get { return this.Underlying.Span[BytePtr + 21]; } set { this.Underlying.Span[BytePtr + 21] = value; } }
	public ushort productMainNr { get { return this.Underlying.Get<ushort>(BytePtr + 22); } set { this.Underlying.Set<ushort>(BytePtr + 22, value); } }
	public ushort orgProdVersion { get { return this.Underlying.Get<ushort>(BytePtr + 24); } set { this.Underlying.Set<ushort>(BytePtr + 24, value); } }
	public ushort hwVersion { get { return this.Underlying.Get<ushort>(BytePtr + 26); } set { this.Underlying.Set<ushort>(BytePtr + 26, value); } }
	public uint purchaseOrder { get { return this.Underlying.Get<uint>(BytePtr + 28); } set { this.Underlying.Set<uint>(BytePtr + 28, value); } }
	public uint productionDate { get { return this.Underlying.Get<uint>(BytePtr + 32); } set { this.Underlying.Set<uint>(BytePtr + 32, value); } }
	public uint idNumber { get { return this.Underlying.Get<uint>(BytePtr + 36); } set { this.Underlying.Set<uint>(BytePtr + 36, value); } }
	public uint serialNumber { get { return this.Underlying.Get<uint>(BytePtr + 40); } set { this.Underlying.Set<uint>(BytePtr + 40, value); } }
	public ArrayWrapper<byte> orgSwName { get; }
	public ushort orgSwVersion { get { return this.Underlying.Get<ushort>(BytePtr + 62); } set { this.Underlying.Set<ushort>(BytePtr + 62, value); } }
	public ushort temperature { get { return this.Underlying.Get<ushort>(BytePtr + 64); } set { this.Underlying.Set<ushort>(BytePtr + 64, value); } }
	public ArrayWrapper<byte> factoryName { get; }
	public ArrayWrapper<byte> batchNumber { get; }
	public byte humidity { get { return this.Underlying.Span[BytePtr + 101]; } set { this.Underlying.Span[BytePtr + 101] = value; } }
	public ushort testVersion { get { return this.Underlying.Get<ushort>(BytePtr + 102); } set { this.Underlying.Set<ushort>(BytePtr + 102, value); } }
	/// <summary>
	/// crc32 fills the last four bytes, 104-107, so the record ends exactly at SizeBytes. The
	/// accessor only stores and returns the value and computes nothing.
	/// </summary>
	public uint crc32 { get { return this.Underlying.Get<uint>(BytePtr + 104); } set { this.Underlying.Set<uint>(BytePtr + 104, value); } }


	public ProdDataType2(Memory<byte> underlying, int bitIdx = 0) : base(underlying, bitIdx)
	{
		// Bit offset 24 is byte 3, and 17 bytes cover bytes 3-19, ending just before productChr at
		// 20.
		productID = new ArrayWrapper<byte>(24 + bitIdx, underlying, new[] { 17 });
		// 352 bits is byte 44, directly after serialNumber at 40-43. 18 bytes run to 61, just
		// before orgSwVersion at 62.
		orgSwName = new ArrayWrapper<byte>(352 + bitIdx, underlying, new[] { 18 });
		// 528 bits is byte 66, after temperature at 64-65, and 18 bytes run to 83.
		factoryName = new ArrayWrapper<byte>(528 + bitIdx, underlying, new[] { 18 });
		// 672 bits is byte 84, and 17 bytes run to 100, leaving humidity at 101.
		batchNumber = new ArrayWrapper<byte>(672 + bitIdx, underlying, new[] { 17 });
	}

	/// <summary>
	/// Backs a standalone instance with a new zeroed 108-byte buffer at bit 0.
	/// </summary>
	public ProdDataType2() : this(new Memory<byte>(new byte[SizeBytes]), 0)
	{

	}
}
}
