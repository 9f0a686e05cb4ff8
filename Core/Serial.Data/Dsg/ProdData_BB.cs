/*
 * Lays out 768 bytes as runs of uint elements laid end to end in a caller's Memory<byte>. Each
 * run's element count equals the bit width of the same-named ProdData field, so 192 bits times 32
 * gives SizeBits.
 */
using System;
using Util;
using static Util.ByteArrayExtensions;

namespace Serial.Data.Dsg
{
public class ProdData_BB : StructWrapper
{
	public const int SizeBits = 6144;
	public const int SizeBytes = 768;

    protected override int SizeBytesLocal => SizeBytes;
	public ArrayWrapper<uint> sw_id1 { get; }
	public ArrayWrapper<uint> sw_id2 { get; }
	public ArrayWrapper<uint> prod_id1 { get; }
	public ArrayWrapper<uint> prod_id2 { get; }
	public ArrayWrapper<uint> sw_version { get; }
	public ArrayWrapper<uint> num_cpus { get; }
	public ArrayWrapper<uint> hw_version { get; }
	public ArrayWrapper<uint> serial_number { get; }
	public ArrayWrapper<uint> cpu_type { get; }
	public ArrayWrapper<uint> pad { get; }

	/// <summary>
	/// Unlike ProdData, bitIdx has no default here. Each uint takes 32 bits, so each offset is the
	/// previous one plus 32 times its count: 16 × 32 = 512 for sw_id2.
	/// </summary>
	public ProdData_BB(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
	{
		sw_id1 = new ArrayWrapper<uint>(bitIdx, underlying, new[] { 16 });
		sw_id2 = new ArrayWrapper<uint>(512 + bitIdx, underlying, new[] { 16 });
		prod_id1 = new ArrayWrapper<uint>(1024 + bitIdx, underlying, new[] { 16 });
		prod_id2 = new ArrayWrapper<uint>(1536 + bitIdx, underlying, new[] { 16 });
		// Two by eight mirrors sw_version's two bytes of eight bits, and 16 uints span 512 bits,
		// up to 2560.
		sw_version = new ArrayWrapper<uint>(2048 + bitIdx, underlying, new[] { 2, 8 });
		num_cpus = new ArrayWrapper<uint>(2560 + bitIdx, underlying, new[] { 8 });
		hw_version = new ArrayWrapper<uint>(2816 + bitIdx, underlying, new[] { 8 });
		serial_number = new ArrayWrapper<uint>(3072 + bitIdx, underlying, new[] { 32 });
		cpu_type = new ArrayWrapper<uint>(4096 + bitIdx, underlying, new[] { 8 });
		// Seven by eight follows pad's seven bytes: 56 × 32 = 1792 bits from 4352 ends at 6144,
		// matching SizeBits.
		pad = new ArrayWrapper<uint>(4352 + bitIdx, underlying, new[] { 7, 8 });
	}

	public ProdData_BB() : this(new Memory<byte>(new byte[SizeBytes]), 0)
	{

	}
}
}
