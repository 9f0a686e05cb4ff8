/*
 * Maps an 8-byte record of timing values onto a byte buffer: a ushort at bytes 0–1 followed by
 * five single-byte fields at bytes 2–6. Each property goes straight to Underlying at a fixed
 * offset from BytePtr.
 */
using System;
using System.Runtime.CompilerServices;

namespace Util.c3.EmulInterface
{
	public class SimpleCAN_Precomputed : StructWrapper
	{
		/// <summary>
		/// SizeBytes also counts byte 7, although no property reads or writes it.
		/// </summary>
		public const int SizeBits = 64;
		public const int SizeBytes = 8;
		
		
		#region Fields
		/// <summary>
		/// Two bytes wide, so it holds 0–65535; the single-byte fields that follow hold only 0–255.
		/// </summary>
		public ushort time_until_master
		{
			get => ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 0);
			set => ByteArrayExtensions.Set(Underlying, BytePtr + 0, value);
		}
		public byte pkt_len_fticks
		{
			get => Underlying.Span[BytePtr + 2];
			set => Underlying.Span[BytePtr + 2] = value;
		}
		public byte tx_prepare_pkt_slot
		{
			get => Underlying.Span[BytePtr + 3];
			set => Underlying.Span[BytePtr + 3] = value;
		}
		public byte tx_prepare_cpu2_slot
		{
			get => Underlying.Span[BytePtr + 4];
			set => Underlying.Span[BytePtr + 4] = value;
		}
		public byte slot_adjust_slot
		{
			get => Underlying.Span[BytePtr + 5];
			set => Underlying.Span[BytePtr + 5] = value;
		}
		public byte num_tx_ids
		{
			get => Underlying.Span[BytePtr + 6];
			set => Underlying.Span[BytePtr + 6] = value;
		}
		protected override int SizeBytesLocal { get { return SizeBytes; } }
		#endregion
		#region Constructor
		public SimpleCAN_Precomputed(Memory<byte> underlying, int bitIdx)
			: base(underlying, bitIdx)
		{
		}
		
		/// <summary>
		/// Wraps a new zero-filled 8-byte buffer at offset 0, so all fields start at zero.
		/// </summary>
		public SimpleCAN_Precomputed():
			this(new byte[SizeBytes], 0)
		{
		}
		#endregion
	}
}
