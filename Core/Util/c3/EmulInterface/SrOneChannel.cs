/*
 * Maps a 4-byte record of two ushorts onto a byte buffer: srValue at bytes 0–1 and srValidMask at
 * bytes 2–3. Both are read and written directly in Underlying at offsets from BytePtr.
 */
using System;
using System.Runtime.CompilerServices;

namespace Util.c3.EmulInterface
{
	public class SrOneChannel : StructWrapper
	{
		public const int SizeBits = 32;
		public const int SizeBytes = 4;
		
		
		#region Fields
		public ushort srValue
		{
			get => ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 0);
			set => ByteArrayExtensions.Set(Underlying, BytePtr + 0, value);
		}
		public ushort srValidMask
		{
			get => ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 2);
			set => ByteArrayExtensions.Set(Underlying, BytePtr + 2, value);
		}
		protected override int SizeBytesLocal { get { return SizeBytes; } }
		#endregion
		#region Constructor
		public SrOneChannel(Memory<byte> underlying, int bitIdx)
			: base(underlying, bitIdx)
		{
		}
		
		/// <summary>
		/// Wraps a zero-filled 4-byte buffer, so both fields start at 0.
		/// </summary>
		public SrOneChannel():
			this(new byte[SizeBytes], 0)
		{
		}
		#endregion
	}
}
