namespace Serial.Data.Dsg
{
	using System;
	using Serial.Data.Structs;
	using Util;
	using System.Diagnostics.CodeAnalysis;
	using System.Runtime.CompilerServices;
	using System.Diagnostics;

	/// <summary>
	/// A packet to respond to a WriteMem.
	/// Size in bits: <c>32</c>, Size in bytes: <c>4</c>
	/// </summary>
	[Serializable]
	public class CynotoAnswerWriteMem : CynotoAnsBase
	{
		/// <summary>
		/// The answer ID is 18 while the request uses 19; change both together.
		/// </summary>
		public const string NAME = "WriteMem";
		public const ushort ID = 18;
		
		
		/// <summary>
		/// The constructor fills in the header so the answer can go out without further setup.
		/// </summary>
		public CynotoAnswerWriteMem() : base()
		{
			// Length is 4, because the answer carries only the header.
			Data.header.length = (byte)Data.Size;
			Data.header.cmd = ID;
		}

		/// <summary>
		/// Name of this packet type.
		/// </summary>
		public override string Name
		{
			[MethodImpl(MethodImplOptions.AggressiveInlining)]
			[return: NotNull]
			get => NAME;
		}

		/// <summary>
		/// The ID of this packet type.
		/// </summary>
		public override ushort Id => ID;

		/// <summary>
		/// The data for this packet.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private CynotoAnswerWriteMem_Data _data = new CynotoAnswerWriteMem_Data();
		/// <summary>
		/// Null throws on both get and set.
		/// </summary>
		public CynotoAnswerWriteMem_Data Data
		{
			[MethodImpl(MethodImplOptions.AggressiveInlining)]
			[return: NotNull]
			get => _data ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.CynotoAnswerWriteMem_Data Serial.Data.Dsg.CynotoAnswerWriteMem::Data()' is null.");
			[MethodImpl(MethodImplOptions.AggressiveInlining)]
			set => _data = value ?? throw new ArgumentNullException(nameof(value), "[NullGuard] Cannot set the value of property 'Serial.Data.Dsg.CynotoAnswerWriteMem_Data Serial.Data.Dsg.CynotoAnswerWriteMem::Data()' to null.");
		}

		/// <summary>
		/// The header for this packet.
		/// </summary>
		public override CynotoHeader Header
		{
			[MethodImpl(MethodImplOptions.AggressiveInlining)]
			[return: NotNull]
			get => Data.header ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Serial.Data.Dsg.CynotoHeader Serial.Data.Dsg.CynotoAnswerWriteMem::Header()' is null.");
		}
		/// <summary>
		/// This ties base serialisation to the current Data.
		/// </summary>
		protected sealed override StructWrapper PktData => Data;
	}
}
