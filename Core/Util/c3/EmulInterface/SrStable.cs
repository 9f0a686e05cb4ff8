/*
 * Maps a 4-byte record onto a byte buffer: a state byte at byte 0 followed by a 3-entry byte array
 * filling bytes 1–3.
 */
using System;
using System.Runtime.CompilerServices;

namespace Util.c3.EmulInterface
{
	public class SrStable : StructWrapper
	{
		public const int SizeBits = 32;
		public const int SizeBytes = 4;
		
		
		#region Fields
		private readonly ArrayWrapper<byte> test_;
		public byte srState
		{
			get => Underlying.Span[BytePtr + 0];
			set => Underlying.Span[BytePtr + 0] = value;
		}
		public ArrayWrapper<byte> test
		{
			get => (ArrayWrapper<byte>) test_;
		}
		protected override int SizeBytesLocal { get { return SizeBytes; } }
		#endregion
		#region Constructor
		public SrStable(Memory<byte> underlying, int bitIdx)
			: base(underlying, bitIdx)
		{
			// The array's position is given in bits: offset 8 is byte 1, and 3 byte entries end
			// exactly at SizeBytes.
			test_ = new ArrayWrapper<byte>(bitIdx + 8, underlying, new[] { 3 });
		}
		
		public SrStable():
			this(new byte[SizeBytes], 0)
		{
		}
		#endregion
	}
}
