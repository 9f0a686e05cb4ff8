namespace Serial.Data.Dsg
{
	using Util;
	using System.Runtime.CompilerServices;
	using System;
	using System.Diagnostics.CodeAnalysis;
	using System.Diagnostics;

	/// <summary>
	/// Four bytes that hold only the plain answer header.
	/// </summary>
	[Serializable]
	public class CynotoAnswerWriteMem_Data : StructWrapper
	{
		public const int SizeBits = 32;
		public const int SizeBytes = 4;
		protected sealed override int SizeBytesLocal => SizeBytes;
		
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private readonly CynotoHeader _header;
		/// <summary>
		/// The header for this packet
		/// </summary>
		public CynotoHeader header
		{
			[MethodImpl(MethodImplOptions.AggressiveInlining)]
			[return: NotNull]
			get => _header ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.CynotoHeader Serial.Data.Dsg.CynotoAnswerWriteMem_Data::header()' is null.");
		}
		
		/// <summary />
		/// <param name="underlying">The underlying buffer for this object to use for reading and writing.</param>
		/// <param name="bitIdx">The location in the buffer to store reads and writes. This is the bit index.</param>
		public CynotoAnswerWriteMem_Data(Memory<byte> underlying, int bitIdx) : base(underlying, bitIdx)
		{
			// Header reads and writes go straight to the shared buffer from bitIdx.
			_header = new CynotoHeader(underlying, bitIdx);
		}
		/// <summary />
		public CynotoAnswerWriteMem_Data() : this(new Memory<byte>(new byte[SizeBytes]), 0)
		{
		}
	}
}
