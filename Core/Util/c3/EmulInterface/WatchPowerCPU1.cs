/*
 * Maps an 8-byte power-watch record onto a byte buffer: two ushort counters at bytes 0–3, then
 * four enum fields stored as one byte each at bytes 4–7. The enum getters cast the stored byte
 * without checking that it names a defined member, and the setters store the enum as a byte. Every
 * byte of the record backs exactly one property.
 */
using System;
using System.Runtime.CompilerServices;

namespace Util.c3.EmulInterface
{
	public class WatchPowerCPU1 : StructWrapper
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
		/// <summary>
		/// filterState and otherCPUFilterState share WATCHPOWERFILTERSTATE, and rawState and
		/// preRawState share WATCHPOWERRAWSTATE, so values can be copied directly within each pair.
		/// </summary>
		public WATCHPOWERFILTERSTATE filterState
		{
			get => (WATCHPOWERFILTERSTATE) ByteArrayExtensions.Get<byte>(Underlying, BytePtr + 4);
			set => ByteArrayExtensions.Set(Underlying, BytePtr + 4, (byte)value);
		}
		public WATCHPOWERRAWSTATE rawState
		{
			get => (WATCHPOWERRAWSTATE) ByteArrayExtensions.Get<byte>(Underlying, BytePtr + 5);
			set => ByteArrayExtensions.Set(Underlying, BytePtr + 5, (byte)value);
		}
		public WATCHPOWERRAWSTATE preRawState
		{
			get => (WATCHPOWERRAWSTATE) ByteArrayExtensions.Get<byte>(Underlying, BytePtr + 6);
			set => ByteArrayExtensions.Set(Underlying, BytePtr + 6, (byte)value);
		}
		public WATCHPOWERFILTERSTATE otherCPUFilterState
		{
			get => (WATCHPOWERFILTERSTATE) ByteArrayExtensions.Get<byte>(Underlying, BytePtr + 7);
			set => ByteArrayExtensions.Set(Underlying, BytePtr + 7, (byte)value);
		}
		protected override int SizeBytesLocal { get { return SizeBytes; } }
		#endregion
		#region Constructor
		public WatchPowerCPU1(Memory<byte> underlying, int bitIdx)
			: base(underlying, bitIdx)
		{
		}
		
		/// <summary>
		/// Wraps a zero-filled 8-byte buffer, so all four enum fields start at the enum's zero
		/// value.
		/// </summary>
		public WatchPowerCPU1():
			this(new byte[SizeBytes], 0)
		{
		}
		#endregion
	}
}
