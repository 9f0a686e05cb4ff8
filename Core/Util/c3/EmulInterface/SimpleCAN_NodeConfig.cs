/*
 * Maps a 6-byte node configuration record onto a byte buffer, with each of bytes 0–5 backing one
 * property: a mode enum, an id offset, a 16-bit tx id bitmask, a slot index and an interface id.
 * Each property reads or writes Underlying directly at a fixed byte offset from BytePtr and keeps
 * no value of its own.
 */
using System;
using System.Runtime.CompilerServices;

namespace Util.c3.EmulInterface
{
	public class SimpleCAN_NodeConfig : StructWrapper
	{
		public const int SizeBits = 48;
		public const int SizeBytes = 6;
		
		
		#region Fields
		public SIMPLE_CAN_MODE mode
		{
			// The stored byte is cast to SIMPLE_CAN_MODE without a range check, so a byte that
			// matches no named member still comes back as that numeric value.
			get => (SIMPLE_CAN_MODE) ByteArrayExtensions.Get<byte>(Underlying, BytePtr + 0);
			set => ByteArrayExtensions.Set(Underlying, BytePtr + 0, (byte)value);
		}
		public byte id_range_start_offset
		{
			get => Underlying.Span[BytePtr + 1];
			set => Underlying.Span[BytePtr + 1] = value;
		}
		public ushort tx_ids_bitmask
		{
			get => ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 2);
			set => ByteArrayExtensions.Set(Underlying, BytePtr + 2, value);
		}
		public byte tx_slot_index
		{
			get => Underlying.Span[BytePtr + 4];
			set => Underlying.Span[BytePtr + 4] = value;
		}
		public byte interface_id
		{
			get => Underlying.Span[BytePtr + 5];
			set => Underlying.Span[BytePtr + 5] = value;
		}
		protected override int SizeBytesLocal { get { return SizeBytes; } }
		#endregion
		#region Constructor
		public SimpleCAN_NodeConfig(Memory<byte> underlying, int bitIdx)
			: base(underlying, bitIdx)
		{
		}
		
		/// <summary>
		/// Allocates a zero-filled 6-byte buffer at offset 0, so mode starts as the enum's zero
		/// value.
		/// </summary>
		public SimpleCAN_NodeConfig():
			this(new byte[SizeBytes], 0)
		{
		}
		#endregion
	}
}
