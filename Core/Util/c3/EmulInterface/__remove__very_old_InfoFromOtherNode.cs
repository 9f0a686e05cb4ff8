/*
 * Maps a 120-byte node status record onto a byte buffer, mixing scalar properties with six
 * ArrayWrapper views. Scalars are read and written directly in Underlying at byte offsets from
 * BytePtr and cover bytes 0–7 and 24–55. The arrays are placed by bit offset from bitIdx and fill
 * bytes 8–23 and 56–119. Every byte of the record is covered by exactly one property or array, so
 * moving a field means shifting its neighbours and the constructor's bit offsets together.
 */
using System;
using System.Runtime.CompilerServices;

namespace Util.c3.EmulInterface
{
	public class __remove__very_old_InfoFromOtherNode : StructWrapper
	{
		/// <summary>
		/// 960 bits is 120 bytes times 8; pads2 is the array that reaches the final byte, 119.
		/// </summary>
		public const int SizeBits = 960;
		public const int SizeBytes = 120;
		
		
		#region Fields
		private readonly ArrayWrapper<ushort> internalSignals_;
		private readonly ArrayWrapper<byte> maxLostInRow_;
		private readonly ArrayWrapper<byte> pktRLossCounter_;
		private readonly ArrayWrapper<byte> pktDLossCounter_;
		private readonly ArrayWrapper<byte> rssiInfo_;
		private readonly ArrayWrapper<uint> pads2_;
		public byte padIdx2
		{
			get => Underlying.Span[BytePtr + 0];
			set => Underlying.Span[BytePtr + 0] = value;
		}
		public byte voltage
		{
			get => Underlying.Span[BytePtr + 1];
			set => Underlying.Span[BytePtr + 1] = value;
		}
		public ushort ioStatus
		{
			get => ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 2);
			set => ByteArrayExtensions.Set(Underlying, BytePtr + 2, value);
		}
		/// <summary>
		/// A uint at bytes 4–7 that completes the first 8 bytes before internalSignals starts.
		/// </summary>
		public uint networkID
		{
			get => ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 4);
			set => ByteArrayExtensions.Set(Underlying, BytePtr + 4, value);
		}
		public ArrayWrapper<ushort> internalSignals
		{
			get => (ArrayWrapper<ushort>) internalSignals_;
		}
		/// <summary>
		/// The four version bytes occupy bytes 24–27, directly after the internalSignals array.
		/// </summary>
		public byte cpu1majorVersion
		{
			get => Underlying.Span[BytePtr + 24];
			set => Underlying.Span[BytePtr + 24] = value;
		}
		public byte cpu1preVersion
		{
			get => Underlying.Span[BytePtr + 25];
			set => Underlying.Span[BytePtr + 25] = value;
		}
		public byte cpu2majorVersion
		{
			get => Underlying.Span[BytePtr + 26];
			set => Underlying.Span[BytePtr + 26] = value;
		}
		public byte cpu2preVersion
		{
			get => Underlying.Span[BytePtr + 27];
			set => Underlying.Span[BytePtr + 27] = value;
		}
		public uint crcOfSerials
		{
			get => ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 28);
			set => ByteArrayExtensions.Set(Underlying, BytePtr + 28, value);
		}
		public uint password
		{
			get => ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 32);
			set => ByteArrayExtensions.Set(Underlying, BytePtr + 32, value);
		}
		public uint rtc
		{
			get => ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 36);
			set => ByteArrayExtensions.Set(Underlying, BytePtr + 36, value);
		}
		public ushort radioAccess
		{
			get => ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 40);
			set => ByteArrayExtensions.Set(Underlying, BytePtr + 40, value);
		}
		public ushort canAccess
		{
			get => ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 42);
			set => ByteArrayExtensions.Set(Underlying, BytePtr + 42, value);
		}
		public ushort instantFailedIO
		{
			get => ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 44);
			set => ByteArrayExtensions.Set(Underlying, BytePtr + 44, value);
		}
		public ushort accumulated100msFailedIO
		{
			get => ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 46);
			set => ByteArrayExtensions.Set(Underlying, BytePtr + 46, value);
		}
		/// <summary>
		/// A uint at bytes 48–51; canMemories and temperature then fill bytes 52–55 before the byte
		/// arrays begin.
		/// </summary>
		public uint cfgID
		{
			get => ByteArrayExtensions.Get<uint>(Underlying, BytePtr + 48);
			set => ByteArrayExtensions.Set(Underlying, BytePtr + 48, value);
		}
		public ushort canMemories
		{
			get => ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 52);
			set => ByteArrayExtensions.Set(Underlying, BytePtr + 52, value);
		}
		/// <summary>
		/// Signed 16-bit, unlike the ushort fields around it, so it reads back in the range −32768
		/// to 32767.
		/// </summary>
		public short temperature
		{
			get => ByteArrayExtensions.Get<short>(Underlying, BytePtr + 54);
			set => ByteArrayExtensions.Set(Underlying, BytePtr + 54, value);
		}
		public ArrayWrapper<byte> maxLostInRow
		{
			get => (ArrayWrapper<byte>) maxLostInRow_;
		}
		public ArrayWrapper<byte> pktRLossCounter
		{
			get => (ArrayWrapper<byte>) pktRLossCounter_;
		}
		public ArrayWrapper<byte> pktDLossCounter
		{
			get => (ArrayWrapper<byte>) pktDLossCounter_;
		}
		public ArrayWrapper<byte> rssiInfo
		{
			get => (ArrayWrapper<byte>) rssiInfo_;
		}
		public ArrayWrapper<uint> pads2
		{
			get => (ArrayWrapper<uint>) pads2_;
		}
		protected override int SizeBytesLocal { get { return SizeBytes; } }
		#endregion
		#region Constructor
		public __remove__very_old_InfoFromOtherNode(Memory<byte> underlying, int bitIdx)
			: base(underlying, bitIdx)
		{
			// Bit 64 is byte 8, just after networkID; 8 ushorts take 128 bits and end at byte 23,
			// so cpu1majorVersion can start at byte 24.
			internalSignals_ = new ArrayWrapper<ushort>(bitIdx + 64, underlying, new[] { 8 });
			// Bit 448 is byte 56, right after temperature at bytes 54–55. Each 16-entry byte array
			// adds 128 bits, giving 576 (byte 72) and 704 (byte 88) for the next two.
			maxLostInRow_ = new ArrayWrapper<byte>(bitIdx + 448, underlying, new[] { 16 });
			pktRLossCounter_ = new ArrayWrapper<byte>(bitIdx + 576, underlying, new[] { 16 });
			pktDLossCounter_ = new ArrayWrapper<byte>(bitIdx + 704, underlying, new[] { 16 });
			// Bit 832 is byte 104, and 8 bytes end at byte 111. pads2 then starts at bit 896 (byte
			// 112) and holds 2 uints at bytes 112–119, the end of the record.
			rssiInfo_ = new ArrayWrapper<byte>(bitIdx + 832, underlying, new[] { 8 });
			pads2_ = new ArrayWrapper<uint>(bitIdx + 896, underlying, new[] { 2 });
		}
		
		/// <summary>
		/// Wraps a zero-filled 120-byte buffer at offset 0, so every scalar and array entry starts
		/// at zero.
		/// </summary>
		public __remove__very_old_InfoFromOtherNode():
			this(new byte[SizeBytes], 0)
		{
		}
		#endregion
	}
}
