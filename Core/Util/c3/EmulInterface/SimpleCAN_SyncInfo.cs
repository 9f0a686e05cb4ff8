/*
 * Maps a 32-byte synchronisation state record onto a byte buffer: two uint values, two ulong
 * values, then one unsigned and one signed byte. Properties read and write Underlying at fixed
 * offsets from BytePtr, and the two 8-byte fields sit at offsets 8 and 16.
 */
using System;
using System.Runtime.CompilerServices;

namespace Util.c3.EmulInterface
{
	public class SimpleCAN_SyncInfo : StructWrapper
	{
		/// <summary>
		/// The last property ends at byte 25, so bytes 26–31 are counted in SizeBytes but are not
		/// exposed.
		/// </summary>
		public const int SizeBits = 256;
		public const int SizeBytes = 32;
		
		
		#region Fields
		public uint time_since_any_pkts
		{
			get => ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 0);
			set => ByteArrayExtensions.Set(Underlying, BytePtr + 0, value);
		}
		public uint time_since_sync
		{
			get => ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 4);
			set => ByteArrayExtensions.Set(Underlying, BytePtr + 4, value);
		}
		public ulong last_sync_timestamp
		{
			get => ByteArrayExtensions.Get<ulong>(Underlying, BytePtr + 8);
			set => ByteArrayExtensions.Set(Underlying, BytePtr + 8, value);
		}
		public ulong last_sync_diff
		{
			get => ByteArrayExtensions.Get<ulong>(Underlying, BytePtr + 16);
			set => ByteArrayExtensions.Set(Underlying, BytePtr + 16, value);
		}
		public byte want_tx_delay_fticks
		{
			get => Underlying.Span[BytePtr + 24];
			set => Underlying.Span[BytePtr + 24] = value;
		}
		/// <summary>
		/// Signed, so the stored byte reads back in the range −128 to 127; a stored byte of 255
		/// reads as −1.
		/// </summary>
		public sbyte want_adjust_ms
		{
			get => ByteArrayExtensions.Get<sbyte>(Underlying, BytePtr + 25);
			set => ByteArrayExtensions.Set(Underlying, BytePtr + 25, value);
		}
		protected override int SizeBytesLocal { get { return SizeBytes; } }
		#endregion
		#region Constructor
		public SimpleCAN_SyncInfo(Memory<byte> underlying, int bitIdx)
			: base(underlying, bitIdx)
		{
		}
		
		/// <summary>
		/// Wraps a zero-filled 32-byte buffer at offset 0.
		/// </summary>
		public SimpleCAN_SyncInfo():
			this(new byte[SizeBytes], 0)
		{
		}
		#endregion
	}
}
