/*
 * Maps a 6-byte version record onto a byte buffer: a ushort majorID at bytes 0–1 and three single
 * bytes at 2–4. Each is read or written directly in Underlying at its offset from BytePtr.
 */
using System;
using System.Runtime.CompilerServices;

namespace Util.c3.EmulInterface
{
	public class VersionInfo : StructWrapper
	{
		/// <summary>
		/// Byte 5 is counted in the 48 bits, but no property reads or writes it.
		/// </summary>
		public const int SizeBits = 48;
		public const int SizeBytes = 6;
		
		
		#region Fields
		public ushort majorID
		{
			get => ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 0);
			set => ByteArrayExtensions.Set(Underlying, BytePtr + 0, value);
		}
		public byte minorID
		{
			get => Underlying.Span[BytePtr + 2];
			set => Underlying.Span[BytePtr + 2] = value;
		}
		public byte majorVersion
		{
			get => Underlying.Span[BytePtr + 3];
			set => Underlying.Span[BytePtr + 3] = value;
		}
		public byte preVersion
		{
			get => Underlying.Span[BytePtr + 4];
			set => Underlying.Span[BytePtr + 4] = value;
		}
		protected override int SizeBytesLocal { get { return SizeBytes; } }
		#endregion
		#region Constructor
		public VersionInfo(Memory<byte> underlying, int bitIdx)
			: base(underlying, bitIdx)
		{
		}
		
		/// <summary>
		/// Wraps a zero-filled 6-byte buffer at offset 0.
		/// </summary>
		public VersionInfo():
			this(new byte[SizeBytes], 0)
		{
		}
		#endregion
	}
}
