/*
 * Maps an 8-byte time-sync control packet onto a byte buffer. It holds a control-type enum byte
 * and sender and slot bytes, then a timestamp stored as an 8-bit part at byte 3 and a 32-bit part
 * at bytes 4–7. Every byte of the record backs exactly one property.
 */
using System;
using System.Runtime.CompilerServices;

namespace Util.c3.EmulInterface
{
	public class SimpleCAN_TimeSync : StructWrapper
	{
		public const int SizeBits = 64;
		public const int SizeBytes = 8;
		
		
		#region Fields
		public SIMPLE_CAN_CTRL_PKT_TYPE ctrl_type
		{
			// The byte is cast to SIMPLE_CAN_CTRL_PKT_TYPE without a range check, so undefined
			// values pass through as plain numbers.
			get => (SIMPLE_CAN_CTRL_PKT_TYPE) ByteArrayExtensions.Get<byte>(Underlying, BytePtr + 0);
			set => ByteArrayExtensions.Set(Underlying, BytePtr + 0, (byte)value);
		}
		public byte sender_id
		{
			get => Underlying.Span[BytePtr + 1];
			set => Underlying.Span[BytePtr + 1] = value;
		}
		public byte sync_slot_idx
		{
			get => Underlying.Span[BytePtr + 2];
			set => Underlying.Span[BytePtr + 2] = value;
		}
		/// <summary>
		/// The two timestamp parts are separate properties, and nothing in this class joins them.
		/// </summary>
		public byte timestamp_upper8
		{
			get => Underlying.Span[BytePtr + 3];
			set => Underlying.Span[BytePtr + 3] = value;
		}
		public uint timestamp_lower32
		{
			get => ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 4);
			set => ByteArrayExtensions.Set(Underlying, BytePtr + 4, value);
		}
		protected override int SizeBytesLocal { get { return SizeBytes; } }
		#endregion
		#region Constructor
		public SimpleCAN_TimeSync(Memory<byte> underlying, int bitIdx)
			: base(underlying, bitIdx)
		{
		}
		
		/// <summary>
		/// Wraps a zero-filled 8-byte buffer at offset 0.
		/// </summary>
		public SimpleCAN_TimeSync():
			this(new byte[SizeBytes], 0)
		{
		}
		#endregion
	}
}
