/*
 * Maps an 80-byte record made only of ushort arrays onto a byte buffer: two 16-entry arrays
 * followed by two 4-entry arrays. It has no scalar properties, so all access goes through the four
 * ArrayWrapper views created in the constructor.
 */
using System;
using System.Runtime.CompilerServices;

namespace Util.c3.EmulInterface
{
	public class UsedMemories : StructWrapper
	{
		public const int SizeBits = 640;
		public const int SizeBytes = 80;
		
		
		#region Fields
		private readonly ArrayWrapper<ushort> glb_mems_;
		private readonly ArrayWrapper<ushort> simplecan_;
		private readonly ArrayWrapper<ushort> gbc_tx_;
		private readonly ArrayWrapper<ushort> gbc_rx_;
		public ArrayWrapper<ushort> glb_mems
		{
			get => (ArrayWrapper<ushort>) glb_mems_;
		}
		public ArrayWrapper<ushort> simplecan
		{
			get => (ArrayWrapper<ushort>) simplecan_;
		}
		public ArrayWrapper<ushort> gbc_tx
		{
			get => (ArrayWrapper<ushort>) gbc_tx_;
		}
		public ArrayWrapper<ushort> gbc_rx
		{
			get => (ArrayWrapper<ushort>) gbc_rx_;
		}
		protected override int SizeBytesLocal { get { return SizeBytes; } }
		#endregion
		#region Constructor
		public UsedMemories(Memory<byte> underlying, int bitIdx)
			: base(underlying, bitIdx)
		{
			// Each start is the previous start plus its entry count times 16 bits: 0, then 16×16 =
			// 256, then 512, then 512 + 4×16 = 576. The last array ends at 576 + 64 = 640 bits,
			// matching SizeBits.
			glb_mems_ = new ArrayWrapper<ushort>(bitIdx + 0, underlying, new[] { 16 });
			simplecan_ = new ArrayWrapper<ushort>(bitIdx + 256, underlying, new[] { 16 });
			gbc_tx_ = new ArrayWrapper<ushort>(bitIdx + 512, underlying, new[] { 4 });
			gbc_rx_ = new ArrayWrapper<ushort>(bitIdx + 576, underlying, new[] { 4 });
		}
		
		public UsedMemories():
			this(new byte[SizeBytes], 0)
		{
		}
		#endregion
	}
}
