/*
 * Maps an 8-byte record of four ushort error fields (two masks, a counter and an index) onto a
 * byte buffer. The fields sit in two-byte slots at offsets 0, 2, 4 and 6, and each property reads
 * or writes Underlying directly at its offset from BytePtr.
 */
using System;
using System.Runtime.CompilerServices;

namespace Util.c3.EmulInterface
{
	public class SioMatch : StructWrapper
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
			// As a ushort, the counter holds 0–65535 within its two bytes.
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
		public SioMatch(Memory<byte> underlying, int bitIdx)
			: base(underlying, bitIdx)
		{
		}
		
		/// <summary>
		/// Wraps a zero-filled 8-byte buffer at offset 0, so both masks and the counter start at 0.
		/// </summary>
		public SioMatch():
			this(new byte[SizeBytes], 0)
		{
		}
		#endregion
	}
}
