/*
 * Uses the same 8-byte layout as SioMatch, with four ushort error fields at offsets 0, 2, 4 and 6
 * from BytePtr in Underlying. It is a distinct type, so an instance of one cannot be passed where
 * the other is expected, even though their bytes line up.
 */
using System;
using System.Runtime.CompilerServices;

namespace Util.c3.EmulInterface
{
	public class SioMatchCpu2 : StructWrapper
	{
		public const int SizeBits = 64;
		public const int SizeBytes = 8;
		
		
		#region Fields
		public ushort errorMaskOut
		{
			get => ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 0);
			set => ByteArrayExtensions.Set(Underlying, BytePtr + 0, value);
		}
		public ushort errorMaskInp
		{
			get => ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 2);
			set => ByteArrayExtensions.Set(Underlying, BytePtr + 2, value);
		}
		public ushort errorCounter
		{
			// Two bytes wide, so the counter holds 0–65535.
			get => ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 4);
			set => ByteArrayExtensions.Set(Underlying, BytePtr + 4, value);
		}
		public ushort errorIdx
		{
			get => ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 6);
			set => ByteArrayExtensions.Set(Underlying, BytePtr + 6, value);
		}
		protected override int SizeBytesLocal { get { return SizeBytes; } }
		#endregion
		#region Constructor
		public SioMatchCpu2(Memory<byte> underlying, int bitIdx)
			: base(underlying, bitIdx)
		{
		}
		
		/// <summary>
		/// Wraps a zero-filled 8-byte buffer at offset 0.
		/// </summary>
		public SioMatchCpu2():
			this(new byte[SizeBytes], 0)
		{
		}
		#endregion
	}
}
