/*
 * Maps an 8-byte power-watch record onto a byte buffer: two ushort counters at bytes 0–3 and three
 * one-byte enum fields at bytes 4–6. It uses the WATCH_POWER_ enum types rather than the types
 * WatchPowerCPU1 uses. Byte 7 is counted in SizeBytes, but no property reads or writes it.
 */
using System;
using System.Runtime.CompilerServices;

namespace Util.c3.EmulInterface
{
	public class WatchPowerCPU2 : StructWrapper
	{
		public const int SizeBits = 64;
		public const int SizeBytes = 8;
		
		
		#region Fields
		public ushort totalCnt
		{
			get => ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 0);
			set => ByteArrayExtensions.Set(Underlying, BytePtr + 0, value);
		}
		public ushort sameCnt
		{
			get => ByteArrayExtensions.Get<ushort>(Underlying, BytePtr + 2);
			set => ByteArrayExtensions.Set(Underlying, BytePtr + 2, value);
		}
		public WATCH_POWER_FILTER_STATE filterState
		{
			// The byte is cast to the enum with no range check; the setter stores the enum as a
			// single byte.
			get => (WATCH_POWER_FILTER_STATE) ByteArrayExtensions.Get<byte>(Underlying, BytePtr + 4);
			set => ByteArrayExtensions.Set(Underlying, BytePtr + 4, (byte)value);
		}
		public WATCH_POWER_RAW_STATE rawState
		{
			get => (WATCH_POWER_RAW_STATE) ByteArrayExtensions.Get<byte>(Underlying, BytePtr + 5);
			set => ByteArrayExtensions.Set(Underlying, BytePtr + 5, (byte)value);
		}
		public WATCH_POWER_RAW_STATE preRawState
		{
			get => (WATCH_POWER_RAW_STATE) ByteArrayExtensions.Get<byte>(Underlying, BytePtr + 6);
			set => ByteArrayExtensions.Set(Underlying, BytePtr + 6, (byte)value);
		}
		protected override int SizeBytesLocal { get { return SizeBytes; } }
		#endregion
		#region Constructor
		public WatchPowerCPU2(Memory<byte> underlying, int bitIdx)
			: base(underlying, bitIdx)
		{
		}
		
		/// <summary>
		/// Wraps a zero-filled 8-byte buffer, so the enum fields start at their zero value.
		/// </summary>
		public WatchPowerCPU2():
			this(new byte[SizeBytes], 0)
		{
		}
		#endregion
	}
}
