/*
 * Maps an 8-byte startup record onto a byte buffer: a uint at bytes 0–3, a byte counter at byte 4,
 * and a 3-byte array filling bytes 5–7.
 */
using System;
using System.Runtime.CompilerServices;

namespace Util.c3.EmulInterface
{
	public class StartupInfo : StructWrapper
	{
		public const int SizeBits = 64;
		public const int SizeBytes = 8;
		
		
		#region Fields
		private readonly ArrayWrapper<byte> pad_;
		public uint start_reason
		{
			get => ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 0);
			set => ByteArrayExtensions.Set(Underlying, BytePtr + 0, value);
		}
		public byte reset_counter
		{
			// A single byte, so it holds 0–255.
			get => Underlying.Span[BytePtr + 4];
			set => Underlying.Span[BytePtr + 4] = value;
		}
		public ArrayWrapper<byte> pad
		{
			get => (ArrayWrapper<byte>) pad_;
		}
		protected override int SizeBytesLocal { get { return SizeBytes; } }
		#endregion
		#region Constructor
		public StartupInfo(Memory<byte> underlying, int bitIdx)
			: base(underlying, bitIdx)
		{
			// Bit offset 40 is byte 5, right after reset_counter; 3 entries reach byte 7, the
			// record's last byte.
			pad_ = new ArrayWrapper<byte>(bitIdx + 40, underlying, new[] { 3 });
		}
		
		public StartupInfo():
			this(new byte[SizeBytes], 0)
		{
		}
		#endregion
	}
}
